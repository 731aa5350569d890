/*
 * Drives the data logger form through its own handlers and checks what each job leaves on the
 * window, in the logger memory file or on disk. A Session holds the form and the memory file, and
 * most tests start from Memory.Sample: two Celsius groups, alarms 30.0 and -5.0, readings stored
 * in tenths, so 215 shows as 21.5. The port looks for the logger on a one-second timer and hands
 * answers to the form from a background reader thread. So tests call WaitFor, WaitShown or Pump
 * after a handler and before asserting on its result.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace resize.Tests
{
    /// <summary>
    /// One test for each job of the program, through the form's own handlers.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartShowsTheIdleWindowAndCreatesTheRecordsFolder()
        {
            // The records folder under the startup path is removed first, so the later Exists
            // check proves that starting the form creates it.
            string records = Path.Combine(Application.StartupPath, "src");
            if (Directory.Exists(records))
            {
                Directory.Delete(records, true);
            }
            using (Session session = new Session())
            {
                Assert.Equal("Data Logger-T", session.Form.Text);
                Assert.Equal("No device detected", session.Status("tsrlblCurrentStatus"));
                Assert.True(Directory.Exists(records));
                Assert.Equal("Data Records", session.Get<TreeView>("tvwFileList").Nodes[0].Text);
            }
        }

        [Fact]
        public void PluggingAndUnpluggingTheLoggerTogglesTheDeviceButtons()
        {
            // No memory is given here, so the logger starts unplugged and the device buttons must
            // start disabled.
            using (Session session = new Session())
            {
                ToolStripButton start = session.Get<ToolStripButton>("tsrbtnConnection");
                Assert.False(start.Enabled);
                // The port's watch timer ticks once a second, so the Ready status appears only
                // after a later tick finds the new memory file; asserting straight after the write
                // could run before that tick.
                session.WriteMemory(Memory.Sample());
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                Assert.True(start.Enabled);
                Assert.True(session.Get<ToolStripButton>("tsrbtnConfiguration").Enabled);
                Assert.True(session.Get<ToolStripButton>("tsrbtnDelete").Enabled);
                // Removing the memory file is what unplugs the logger, because Logger.Plugged
                // returns null once the file is gone.
                File.Delete(session.MemoryPath);
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "No device detected");
                Assert.False(start.Enabled);
                Assert.False(session.Get<ToolStripButton>("tsrbtnDelete").Enabled);
                // With no logger, the start button's handler is called directly, since the
                // disabled button cannot be clicked, and it must only ask for the device.
                session.Call("tsrbtnConnection_Click");
                Assert.Equal(new[] { "Please insert the device!" }, session.Messages);
            }
        }

        [Fact]
        public void UnpluggingDuringADownloadEndsItsRequests()
        {
            // An empty memory file counts as a plugged logger, but its read command loops over
            // zero bytes and answers no reports, so the download stays pending.
            using (Session session = new Session(new byte[0]))
            {
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                session.Call("tsrbtnConnection_Click");
                System.Timers.Timer timeout = session.Get<System.Timers.Timer>("tmrConnectionTimeOut");
                File.Delete(session.MemoryPath);
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "No device detected");
                // A pending request's timeout timer must stop when the logger leaves. If it stayed
                // enabled, it would go on firing for a device that is gone.
                Assert.False(timeout.Enabled);
            }
        }

        [Fact]
        public void DownloadShowsTheFirstGroup()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                session.Download();
                // Group 1 of the sample holds three readings, 215, 220 and 228, shown as 21.5 to
                // 22.8, which gives the Maximum and Minimum in the statistic label.
                Assert.Equal(3, session.Grid.Rows.Count);
                Assert.Equal(21.5, session.Grid.Rows[0].Cells[3].Value);
                Assert.Equal("Temperature Unit: Celsius", session.Status("tsrlblCurrentStatus"));
                Assert.Equal(" Maximum: 22.8, Minimum: 21.5", session.Status("tsrlblStatistic"));
                Assert.Equal("Total Groups: 2", session.Status("tsrlblTotalSheet"));
                Assert.Equal("Current Group: 1", session.Status("tsrlblCurrentSheet"));
                // Each alarm line holds one point per record, so with three records the low line's
                // index 2 is its last point, at -50 tenths, that is -5.0.
                Assert.Equal(3, session.Pane.CurveList["Temperature Records"].Points.Count);
                Assert.True(session.Pane.CurveList["High Temperature Alarm"].IsVisible);
                Assert.Equal(30.0, session.Pane.CurveList["High Temperature Alarm"].Points[0].Y);
                Assert.Equal(-5.0, session.Pane.CurveList["Low Temperature Alarm"].Points[2].Y);
                Assert.Contains("High Temperature Alarm: 30ºC", session.Get<TextObj>("txbThreshold").Text);
                Assert.Empty(session.Messages);
            }
        }

        [Fact]
        public void DownloadLongerThanTheTimeoutIsNotRequestedAgain()
        {
            // The logger itself answers nothing; its three reports are handed in 3 s apart.
            byte[] memory = Memory.Build(300, -50, 10, 0,
                (new DateTime(2026, 12, 1, 8, 0, 0), 30, Enumerable.Range(200, 40).Select(i => (short)i).ToArray()));
            // An empty memory file keeps the logger plugged but silent, so the only data the form
            // sees is what the loop below hands to its receive handler.
            using (Session session = new Session(new byte[0]))
            {
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                session.Call("tsrbtnConnection_Click");
                for (int i = 0; i < memory.Length; i += 65)
                {
                    // No wait before the first report, then 3000 ms of message pumping before each
                    // later one. The download as a whole thus lasts longer than the form's
                    // timeout, and the form must not send its request again.
                    session.Pump(i == 0 ? 0 : 3000);
                    session.Call("usbHidDevice_OnDataRecieved", null, new UsbLibrary.DataRecievedEventArgs(memory.Skip(i).Take(65).ToArray()));
                }
                session.WaitShown();
                Assert.Equal(40, session.Grid.Rows.Count);
                // The last reading is 200 + 39 = 239 tenths, so row 39 must show 23.9.
                Assert.Equal(23.9, session.Grid.Rows[39].Cells[3].Value);
            }
        }

        [Fact]
        public void CloseGoesBackToTheStartScreen()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                // Closing a shown download must bring back the start screen: device buttons on,
                // data buttons off, graph hidden, left panel collapsed and the group count label
                // emptied.
                session.Call("tsrbtnStop_Click");
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                Assert.True(session.Get<ToolStripButton>("tsrbtnConnection").Enabled);
                Assert.False(session.Get<ToolStripButton>("tsrbtnSave").Enabled);
                Assert.False(session.Get<ZedGraphControl>("zgcRecordCurve").Visible);
                Assert.True(session.Get<SplitContainer>("spcDataAndGraph").Panel1Collapsed);
                Assert.Equal("Total Groups:", session.Status("tsrlblTotalSheet"));
            }
        }

        [Fact]
        public void SaveWritesTheRawBytes()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                // One second of slack, so that a file written within the same second as this
                // timestamp still counts as new.
                DateTime before = DateTime.Now.AddSeconds(-1);
                session.Call("tsrbtnSave_Click");
                Assert.Equal(new[] { "Save successfully!" }, session.Messages);
                FileInfo saved = new DirectoryInfo(session.Get<string>("strRawPath")).GetFiles("*.bribevik")
                    .Single(file => file.LastWriteTime >= before);
                // The name is eight date digits, an underscore and six time digits.
                Assert.Matches(@"^\d{8}_\d{6}\.bribevik$", saved.Name);
                // The saved file must match the logger memory file's text byte for byte, both in
                // the decimal-and-comma form.
                Assert.Equal(File.ReadAllText(session.MemoryPath), File.ReadAllText(saved.FullName));
                // Removed so that saved files do not pile up in the records folder across runs.
                saved.Delete();
            }
        }

        [Fact]
        public void OpenShowsAFileFromTheDialogOrTheFilesList()
        {
            using (Session session = new Session())
            {
                string strRawPath = session.Get<string>("strRawPath");
                string opened = Path.Combine(Path.GetTempPath(), "opened.bribevik");
                File.WriteAllText(opened, Memory.Raw(Memory.Sample()));
                // PickedPath supplies the path that the form's file dialog would return.
                session.PickedPath = opened;
                session.Call("tsrbtnOpen_Click");
                session.WaitShown();
                // The title takes the opened file's name without its extension.
                session.WaitFor(() => session.Form.Text == "opened -- Data Logger-T");
                Assert.Equal("Total Groups: 2", session.Status("tsrlblTotalSheet"));
                Assert.Equal(3, session.Grid.Rows.Count);

                session.Call("tsrbtnStop_Click");
                session.EndStatusThread();
                // Moving the file into the records folder makes it appear under the files list
                // root on the next refresh.
                File.Move(opened, Path.Combine(strRawPath, "listed.bribevik"));
                session.Call("tsrbtnFileList_Click");
                TreeView tree = session.Get<TreeView>("tvwFileList");
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(item => item.Text == "listed");
                tree.SelectedNode = node;
                // The single click selects the node first, and the double click then opens the
                // selected record.
                session.Call("tvwFileList_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                session.Call("tvwFileList_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                session.WaitShown();
                session.WaitFor(() => session.Form.Text == "listed -- Data Logger-T");
                Assert.Equal(21.5, session.Grid.Rows[0].Cells[3].Value);

                // Opened again while shown: the new status thread takes over from the old one.
                System.Threading.Thread before = session.Get<System.Threading.Thread>("threadChangeStatus");
                // Opening while a record is shown starts a fresh status thread. The old one must
                // end, not run alongside it.
                session.Call("tvwFileList_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                session.WaitShown();
                session.WaitFor(() => !before.IsAlive);
                Assert.True(session.Get<System.Threading.Thread>("threadChangeStatus").IsAlive);
                File.Delete(Path.Combine(strRawPath, "listed.bribevik"));
            }
        }

        [Fact]
        public void FilesListDeletesTheRightClickedFile()
        {
            using (Session session = new Session())
            {
                string file = Path.Combine(session.Get<string>("strRawPath"), "to_delete.bribevik");
                // The content is never read, since the file is only listed and deleted.
                File.WriteAllText(file, "72,");
                session.Call("tsrbtnFileList_Click");
                TreeView tree = session.Get<TreeView>("tvwFileList");
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(item => item.Text == "to_delete");
                // A right click attaches the node's context menu, and the delete item then acts on
                // that node.
                session.Call("tvwFileList_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
                Assert.NotNull(node.ContextMenuStrip);
                // Replies maps a question's text to the answer its message box returns, and
                // Messages records each text shown, so the assert below sees the question once.
                session.Replies["Determine to delete this record file?"] = DialogResult.Yes;
                session.Call("删除文件ToolStripMenuItem_Click");
                Assert.Equal(new[] { "Determine to delete this record file?" }, session.Messages);
                Assert.False(File.Exists(file));
                // The node must leave the tree as well as the file leaving the disk.
                Assert.DoesNotContain(node, tree.Nodes[0].Nodes.Cast<TreeNode>());
            }
        }

        [Fact]
        public void ExportWritesEveryGroupToCsvNumberingOnAcrossGroups()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
                // The folder dialog's answer is this new empty folder, so exactly one CSV can be
                // found in it.
                session.PickedPath = folder;
                session.Call("tsrbtnExport_Click");
                Assert.Equal(new[] { "Export successfully!" }, session.Messages);
                string[] lines = File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
                Assert.Equal("No.,Date,Time,Temp(ºC),Temp(ºF)", lines[0]);
                // Eight lines: the header, three records of group 1 and four of group 2. Numbering
                // runs on across groups, so group 2 starts at 4.
                Assert.Equal(8, lines.Length);
                // Group 1 starts at 23:59:00 with a 30 s period, so its third record falls at
                // 00:00:00 on the next day. 22.8 ºC × 9 / 5 + 32 = 73.04, written as 73.
                Assert.Equal("3,2026-12-02,00:00:00,22.8,73", lines[3]);
                // Group 2's first reading is -15 tenths: -1.5 ºC, and -1.5 × 9 / 5 + 32 = 29.3 ºF.
                Assert.Equal("4,2026-12-03,08:00:00,-1.5,29.3", lines[4]);
                // The fourth reading of group 2, 12 tenths, comes three 60 s periods after
                // 08:00:00, and 1.2 ºC gives 34.16, written as 34.2.
                Assert.Equal("7,2026-12-03,08:03:00,1.2,34.2", lines[7]);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DeleteClearsTheLoggerMemory()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                session.Replies["Determine to Delete All stored data?"] = DialogResult.Yes;
                session.Call("tsrbtnDelete_Click");
                // The success message comes from the reader thread's answer, so the test waits for
                // a second message rather than asserting at once.
                session.WaitFor(() => session.Messages.Count == 2);
                Assert.Equal(new[] { "Determine to Delete All stored data?", "Deleted successfully." }, session.Messages);
                byte[] memory = session.ReadMemory();
                // The clear command keeps only the head packet, 65 bytes, with the group count
                // zeroed and the stop address set back to 0x2000. The alarm settings stay, so the
                // high alarm is still 300.
                Assert.Equal(65, memory.Length);
                Assert.Equal(0, BitConverter.ToUInt16(memory, 2));
                Assert.Equal(300, BitConverter.ToInt16(memory, 4));
                Assert.Equal(0x2000, BitConverter.ToInt32(memory, 24));
                // Starting a download on the cleared memory must report that nothing is recorded.
                session.Call("tsrbtnConnection_Click");
                session.WaitFor(() => session.Messages.Count == 3);
                Assert.Equal("No data record.", session.Messages[2]);
            }
        }

        [Fact]
        public void ConfigureWritesTheSettingsIntoTheLogger()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                session.Call("tsrbtnStop_Click");
                session.Call("tsrbtnConfiguration_Click");
                // The configuration box shows the settings of the last download, the stored tenths
                // divided by ten: 300 gives 30 and -50 gives -5.
                Assert.Equal("30", session.Get<TextBox>("txtHighAlarm").Text);
                Assert.Equal("-5", session.Get<TextBox>("txtLowAlarm").Text);
                Assert.Equal("10", session.Get<TextBox>("txtInterval").Text);
                Type("txtHighAlarm", "35.5", session);
                Type("txtLowAlarm", "-12.5", session);
                Type("txtInterval", "20", session);
                session.Call("btnConfiguration_Click");
                session.WaitFor(() => session.Messages.Count == 1);
                Assert.StartsWith("Setting successfully, the device is expected to record data for", session.Messages[0]);
                byte[] memory = session.ReadMemory();
                // The write command copies the alarms and interval into head bytes 4 to 9 in
                // tenths, so 35.5 is stored as 355 and -12.5 as -125.
                Assert.Equal(355, BitConverter.ToInt16(memory, 4));
                Assert.Equal(-125, BitConverter.ToInt16(memory, 6));
                Assert.Equal(20, BitConverter.ToUInt16(memory, 8));
                // The status thread of the earlier session is ended before the second download.
                session.EndStatusThread();
                session.Download();
                // Downloading again must draw the alarm lines from the rewritten head.
                Assert.Equal(35.5, session.Pane.CurveList["High Temperature Alarm"].Points[0].Y);
                Assert.Equal(-12.5, session.Pane.CurveList["Low Temperature Alarm"].Points[0].Y);
            }
        }

        /// <summary>Types text into a configuration box as a key release does.</summary>
        internal static void Type(string box, string text, Session session)
        {
            // Setting Text raises no KeyUp, so the box's KeyUp handler is called right after it,
            // as a key release would run it.
            session.Get<TextBox>(box).Text = text;
            // The key passed is a digit key.
            session.Call(box + "_KeyUp", session.Get<TextBox>(box), new KeyEventArgs(Keys.D0));
        }

        [Fact]
        public void NextGroupDataListAndCurveTips()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                // The sample has two groups, so switching from group 1 shows group 2, with its
                // four records, and switching again wraps back to group 1.
                session.Call("tsrbtnSwitch_Click");
                session.WaitShown();
                session.WaitFor(() => session.Status("tsrlblCurrentSheet") == "Current Group: 2");
                Assert.Equal(4, session.Grid.Rows.Count);
                Assert.Contains("No.2 Group Data", session.Pane.Title.Text);
                // Showing another group must keep the column layout that the first display set.
                AssertColumnsAsAfterStart(session);
                session.Call("tsrbtnSwitch_Click");
                session.WaitShown();
                session.WaitFor(() => session.Status("tsrlblCurrentSheet") == "Current Group: 1");

                session.Call("tsrbtnSearch_Click");
                session.Call("tsrbtnDataList_Click");
                Assert.True(session.Grid.Visible);
                Assert.Equal("Data List", session.Get<ToolStripLabel>("tsrlblPanel1Caption").Text);

                // Row 1 holds record No. 2. Clicking the same cell once shows its tip on the
                // graph, and a second click removes it again.
                session.Grid.CurrentCell = session.Grid.Rows[1].Cells[0];
                session.Call("dgvRecordGroup_CellClick", session.Grid, new DataGridViewCellEventArgs(0, 1));
                Assert.Contains(session.Pane.GraphObjList.OfType<TextObj>(), tip => tip.Text.StartsWith("No:2\r\n"));
                session.Call("dgvRecordGroup_CellClick", session.Grid, new DataGridViewCellEventArgs(0, 1));
                Assert.Empty(session.Pane.GraphObjList);

                CurveItem curve = session.Pane.CurveList["Temperature Records"];
                // Point index 2 of the curve is record No. 3.
                session.Call("zgcRecordCurve_PointValueEvent", session.Get<ZedGraphControl>("zgcRecordCurve"), session.Pane, curve, 2);
                Assert.Contains(session.Pane.GraphObjList.OfType<TextObj>(), tip => tip.Text.StartsWith("No:3\r\n"));
                // The tip must go away by itself, so the wait is allowed up to 8000 ms.
                session.WaitFor(() => session.Pane.GraphObjList.Count == 0, 8000);
            }
        }

        /// <summary>Only the Celsius column shown, Date and Time sized to their text, no column sortable.</summary>
        static void AssertColumnsAsAfterStart(Session session)
        {
            // Columns hold No., Date, Time, Celsius and Fahrenheit in that order, so indexes 1 and
            // 2 are Date and Time.
            DataGridViewColumn[] columns = session.Grid.Columns.Cast<DataGridViewColumn>().ToArray();
            Assert.Equal(new[] { "No.", "Date", "Time", "Temp(ºC)" }, columns.Where(column => column.Visible).Select(column => column.HeaderText));
            Assert.Equal(DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader, columns[1].AutoSizeMode);
            Assert.Equal(DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader, columns[2].AutoSizeMode);
            Assert.All(columns, column => Assert.Equal(DataGridViewColumnSortMode.NotSortable, column.SortMode));
        }

        [Fact]
        public void SearchListsGroupsAndShowsThePickedOne()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                session.Call("tsrbtnSearch_Click");
                session.Call("btnListTable_Click");
                ListBox results = session.Get<ListBox>("lstResult");
                // Each group ends one period after its last reading: 00:00:00 plus 30 s gives
                // 00:00:30, and 08:03:00 plus 60 s gives 08:04:00.
                Assert.Equal(new[] { "1. 2026-12-01_23:59:00 -- 2026-12-02_00:00:30", "2. 2026-12-03_08:00:00 -- 2026-12-03_08:04:00" },
                    results.Items.Cast<string>());
                session.Get<DateTimePicker>("dtpSearch").Value = new DateTime(2026, 12, 3);
                // Searching for 2026-12-03 keeps only group 2, numbered 1 within the results list.
                session.Call("btnSearchTable_Click");
                Assert.Equal(new[] { "1. 2026-12-03_08:00:00 -- 2026-12-03_08:04:00" }, results.Items.Cast<string>());
                System.Drawing.Rectangle item = results.GetItemRectangle(0);
                // The click point lies 2 pixels inside the first item's rectangle, so the double
                // click lands on that item.
                session.Call("lstResult_MouseDoubleClick", results, new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0));
                session.WaitShown();
                session.WaitFor(() => session.Status("tsrlblCurrentSheet") == "Current Group: 2");
                // Showing a found group selects all of its rows, four for group 2.
                Assert.Equal(4, session.Grid.SelectedRows.Count);
                AssertColumnsAsAfterStart(session);
                Assert.Equal(4, session.Pane.CurveList["Temperature Records"].Points.Count);
            }
        }

        [Fact]
        public void ThresholdButtonHidesAndShowsTheAlarmLines()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                ToolStripButton threshold = session.Get<ToolStripButton>("tsrbtnThreshold");
                // Hiding the alarm lines also takes the threshold text off the graph. Showing them
                // again puts the same TextObj back.
                session.Call("tsrbtnThreshold_Click");
                Assert.Equal("Show Threshold Line", threshold.Text);
                Assert.False(session.Pane.CurveList["High Temperature Alarm"].IsVisible);
                Assert.False(session.Pane.CurveList["Low Temperature Alarm"].IsVisible);
                Assert.Empty(session.Pane.GraphObjList);
                session.Call("tsrbtnThreshold_Click");
                Assert.Equal("Hide Threshold Line", threshold.Text);
                Assert.True(session.Pane.CurveList["Low Temperature Alarm"].IsVisible);
                Assert.Contains(session.Get<TextObj>("txbThreshold"), session.Pane.GraphObjList);
            }
        }

        [Fact]
        public void UnitLabelSwitchesToFahrenheit()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                // Clicking the unit label switches both the graph and the grid to Fahrenheit.
                session.Call("tsrlblCurrentStatus_Click");
                session.WaitFor(() => session.Pane.YAxis.Title.Text == "Temperature(ºF)");
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Tempearture Unit: Fahrenheit");
                // 21.5 × 9 / 5 + 32 = 70.7. The alarms convert the same way: 30 gives 86 and -5
                // gives 23.
                Assert.Equal(70.7, session.Pane.CurveList["Temperature Records"].Points[0].Y);
                // Only the Fahrenheit column is shown after the switch, the Celsius column is
                // hidden.
                Assert.True(session.Grid.Columns[4].Visible);
                Assert.False(session.Grid.Columns[3].Visible);
                Assert.Equal(86.0, session.Pane.CurveList["High Temperature Alarm"].Points[0].Y);
                Assert.Equal(23.0, session.Pane.CurveList["Low Temperature Alarm"].Points[0].Y);
            }
        }

        [Fact]
        public void ExitAsksFirst()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                // Answering No must cancel the close and leave the window shown.
                session.Replies["Determine to exit?"] = DialogResult.No;
                session.Form.Close();
                Assert.True(session.Form.Visible);
                session.Replies["Determine to exit?"] = DialogResult.Yes;
                session.Form.Close();
                session.WaitFor(() => session.Form.IsDisposed);
                // The status thread's last post, which must not throw once the window is gone.
                session.Pump(500);
                // The question is asked once for each close attempt, twice in all.
                Assert.Equal(new[] { "Determine to exit?", "Determine to exit?" }, session.Messages);
            }
        }
    }
}
