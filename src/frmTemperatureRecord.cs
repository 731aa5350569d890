using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UsbLibrary;
using System.Threading;
using ZedGraph;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using ADOX;
using System.Diagnostics;
using System.Timers;

namespace resize
{
    public partial class frmTemperatureRecord : Form
    {
        #region parameter
        /// <summary>
        /// Flag about specified HID device state or not.
        /// True-specified HID device, False-others HID device
        /// </summary>
        bool bHidEnumeration = false;
        /// <summary>
        /// Define HID Packet size.
        /// </summary>
        int iHidPacketSize = 0;
        /// <summary>
        /// Curve paints take it in turn.
        /// </summary>
        static object objPaintLock = new object();
        /// <summary>
        /// Define the source path of original file.
        /// </summary>
        string strRawPath  = Application.StartupPath + "\\src";
        /// <summary>
        /// Define the list receive data.
        /// </summary>
        List<byte> listReceiveData = new List<byte>();
        /// <summary>
        /// Define DataSet.
        /// </summary>
        DataSet dsRecordSet = new DataSet();
        /// <summary>
        /// Flag about connecting command or not.
        /// </summary>
        bool bConnectionCommmand = false;
        /// <summary>
        /// Flag about the correct connection test packet.
        /// </summary>
        bool bConnectionSuccessful = false;
        /// <summary>
        /// Define MDB file name.
        /// </summary>
        string strMdbFileName;
        /// <summary>
        /// Define the main thread and set connecting time out.
        /// </summary>
        System.Timers.Timer tmrConnectionTimeOut;
        /// <summary>
        /// Set the send data buffer offset.
        /// </summary>
        int iPacketOffset = 0;
        /// <summary>
        /// Set the send packet offset.
        /// </summary>
        int iPacketIndex = 0;
        /// <summary>
        /// Set the sheet number.
        /// </summary>
        int iSheetNum;
        /// <summary>
        /// Set the head packet number.
        /// </summary>
        int iHeadNum;
        /// <summary>
        /// Set the record packet number.
        /// </summary>
        int iRecordNum;
        /// <summary>
        /// Set the total packet number.
        /// </summary>
        int iPacketNum;
        /// <summary>
        /// Set the high temperature threshold value.
        /// </summary>
        short sHighThresholdValue;
        /// <summary>
        /// Set the low temperature threshold value.
        /// </summary>
        short sLowThresholdValue;
        /// <summary>
        /// Set the double low temperature threshold value.
        /// </summary>
        double dLowThresholdValue;
        /// <summary>
        /// Set the double high temperature threshold value.
        /// </summary>
        double dHighThresholdValue;
        /// <summary>
        /// Set the end address of every sheet. 
        /// </summary>
        uint uiEndAddress;
        /// <summary>
        /// Set the start address of every sheet.
        /// </summary>
        uint uiStartAddress;
        /// <summary>
        /// Set the stop address of memory.
        /// </summary>
        uint uiStopAddress;
        /// <summary>
        /// Set the send data buffer.
        /// </summary>
        byte[] btSendData;
        /// <summary>
        /// Flag about parse packet0 successfully or not.
        /// True: Indicates the successful parsing, False: Indicates the unsuccessful parsing 
        /// </summary>
        bool bParsePacket0Success = false;
        /// <summary>
        /// Flag about rocord unit.
        /// True: Fahrenheit, False: Celsius. 
        /// </summary>
        bool bRecordUnit = false;
        /// <summary>
        /// Flag about raw unit.
        /// True: Fahrenheit, False: Celsius. 
        /// </summary>
        bool bRawUnit = false;
        /// <summary>
        /// Set current record period.
        /// </summary>
        ushort usCurrentPeriod;
        /// <summary>
        /// Define the DataTable.
        /// </summary>
        DataTable dtRecordGroup;
        /// <summary>
        /// Set current sheet.
        /// </summary>
        int iCurrentSheet = 0;
        /// <summary>
        /// Convert the list into array contain the receive data.
        /// </summary>
        byte[] list2byteReceiveData;
        /// <summary>
        /// Sheet switch flag.
        /// </summary>
        bool bSheetStatus = false;
        /// <summary>
        /// The status thread of the data shown now.
        /// </summary>
        Thread threadChangeStatus;
        /// <summary>
        /// Set the maximum temperature.
        /// </summary>
        double dCurrentMax;
        /// <summary>
        /// Set the minimum temperature
        /// </summary>
        double dCurrentMin;
        /// <summary>
        /// Define the temperature record line.
        /// </summary>
        PointPairList pplTemperature = new PointPairList();
        /// <summary>
        /// Define the Up-limit line.
        /// </summary>
        PointPairList pplUpperLimit = new PointPairList();
        /// <summary>
        /// Define the low-limit line.
        /// </summary>
        PointPairList pplLowerLimit = new PointPairList();
        /// <summary>
        /// Set the current selected row index.
        /// </summary>
        int iSelectedRowIndex = -1;
        /// <summary>
        /// Define the high and low temperature threshold value.
        /// </summary>
        TextObj txbThreshold = new TextObj();
        /// <summary>
        /// Flag about Paint curve process.
        /// </summary>
        bool bPaintProcess = false;
        /// <summary>
        /// The path of database.
        /// </summary>
        string strMdbPath;
        /// <summary>
        /// Flag about MouseOnPoint.
        /// </summary>
        bool bMouseOnPoint = false;
        /// <summary>
        /// Seleted node.
        /// </summary>
        TreeNode tndSelected;
        /// <summary>
        /// Opened data record flag.
        /// </summary>
        bool bDataFileOpened = false;
        /// <summary>
        /// Opened file sheet name.
        /// </summary>
        string strFileOpened;
        /// <summary>
        /// Flag about search successfully.
        /// </summary>
        bool bSearchSuccess = false;
        /// <summary>
        /// Define the temporary of set high temperatue threshold value.
        /// </summary>
        double dSetHighThreshold;
        /// <summary>
        /// Define the temporary of set low temperatue threshold value.
        /// </summary>
        double dSetLowThreshold;
        /// <summary>
        /// Define the temporary of set sample period value.
        /// </summary>
        ushort usSetPeriod;
        /// <summary>
        /// Flag about configuration successfully.
        /// </summary>
        bool bConfigurationSuccess = false;
        #endregion

        #region Initialise 
        /// <summary>
        /// InitializeComponent creates usbHidDevice and every control the handlers below use, so
        /// nothing in this class may touch them before it runs.
        /// </summary>
        public frmTemperatureRecord()
        {
            InitializeComponent();   
        }

        /// <summary>
        /// Let the device say hello
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // After the base handling, the new window handle goes to the HID port; WndProc below
            // then hands the port every message this window receives.
            base.OnHandleCreated(e);
            usbHidDevice.RegisterHandle(Handle);
        }
        /// <summary>
        /// Parse messages from OS
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The port sees each message before the form's own processing, and the message is
            // still passed on to the base handler afterwards.
            usbHidDevice.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Handle "device arrived" event
        /// </summary>
        private void usbHidDevice_OnDeviceArrived(object sender, EventArgs e)
        {
            // Any HID arrival only triggers a presence check on the port; the work for the logger
            // itself is done in the specified-arrival handler below.
            usbHidDevice.CheckDevicePresent();
        }
        /// <summary>
        /// Handle "right device arrived" event
        /// </summary>
        private void usbHidDevice_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // From here until removal the Connect, Configure and Delete buttons can be used; their
            // handlers either check bHidEnumeration or need the packet size set below.
            bHidEnumeration = true;
            tsrlblCurrentStatus.Text = "Ready";

            bHidEnumeration = true;
            tsrlblTotalSheet.Visible = true;
            tsrlblCurrentSheet.Visible = true;
            tsrprgTransmission.Visible = true;
            tsrprgTransmission.Value = 0;

            tsrbtnConnection.Enabled = true;
            tsrbtnConfiguration.Enabled = true;
            tsrbtnDelete.Enabled = true;

            // Every command buffer is sized from the device's output report length: Connect,
            // Delete and Configure build their packets at this size, and btSendData, which keeps
            // the last Configure or Delete command, must match a device echo byte for byte in
            // ParsePacket0.
            iHidPacketSize = usbHidDevice.SpecifiedDevice.OutputReportLength;
            btSendData = new byte[iHidPacketSize];
        }
        /// <summary>
        /// Handle "device removed" event
        /// </summary>
        private void usbHidDevice_OnDeviceRemoved(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Handle "specified device removed" event
        /// </summary>
        private void usbHidDevice_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            //Device Toggle
            bHidEnumeration = false;
            // A download cut short here is not requested again from the device that is gone.
            if (tmrConnectionTimeOut != null)
            {
                tmrConnectionTimeOut.Stop();
            }
            // Data read from a file does not need the device, so its panel stays open; otherwise
            // the side panel closes along with the device.
            if (!bDataFileOpened)
            {
                spcDataAndGraph.Panel1Collapsed = true;
            }
            tsrlblCurrentStatus.Text = "No device detected";

            tsrprgTransmission.Visible = false;
            tsrlblTotalSheet.Visible = false;
            tsrlblCurrentSheet.Visible = false;

            // Disabling these keeps SendData from being called for a device that is gone; Stop can
            // enable Connect again, which is why the Connect handler checks bHidEnumeration as
            // well.
            tsrbtnConnection.Enabled = false;
            tsrbtnConfiguration.Enabled = false;
            tsrbtnDelete.Enabled = false;
        }

        /// <summary>
        /// Deal with send data.
        /// </summary>
        private void usbHidDevice_OnDataSend(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// load form
        /// </summary>
        private void frmTemperatureRecord_Load(object sender, EventArgs e)
        {
            // UI_Initialise runs first so the buttons start disabled; the raw-data folder is then
            // created when absent, because PaintTreeView lists it with GetFiles, which fails on a
            // missing folder.
            UI_Initialise();
            DirectoryInfo dirSource = new DirectoryInfo(strRawPath);
            if (!dirSource.Exists)
            {
                dirSource.Create();
            }
            PaintTreeView(tvwFileList, strRawPath);
            // Nodes[0] is the Data Records root that PaintTreeView has just added.
            tvwFileList.Nodes[0].Expand();//expand first node,from "Data Records"
            // Setting index 0 raises cmbTemperature_SelectedIndexChanged, which shows ºC unit
            // labels and clears the three configuration boxes.
            cmbTemperature.SelectedIndex = 0;
            // The curve event handlers are attached inside ZGC_Initalize; Load runs once per form,
            // so each handler is attached once.
            ZGC_Initalize();
        }

        /// <summary>
        /// Set the UI initial state.
        /// </summary>
        private void UI_Initialise()
        {
            // Called at Load and by Stop. Without the device, the device buttons and transfer
            // labels are disabled or hidden; with it, Configure and Delete stay usable, while
            // Connect is left as the caller set it.
            if (!bHidEnumeration)
            {
                tsrbtnConnection.Enabled = false;
                tsrprgTransmission.Visible = false;
                tsrlblTotalSheet.Visible = false;
                tsrlblCurrentSheet.Visible = false;
                tsrbtnConfiguration.Enabled = false;
                tsrbtnDelete.Enabled = false;
            }
            else
            {
                tsrbtnConfiguration.Enabled = true;
                tsrbtnDelete.Enabled = true;
            }
            // Buttons that need a loaded data set start disabled;
            // tsrprgTransmission_VisibleChanged enables them once groups have been parsed.
            tsrbtnSave.Enabled = false;
            tsrbtnStop.Enabled = false;
            tsrbtnDownload.Enabled = false;
            tsrbtnExport.Enabled = false;
            tsrbtnDataList.Enabled = false;
            tsrbtnThreshold.Enabled = false;
            tsrbtnSearch.Enabled = false;
            tsrbtnSwitch.Enabled = false;
            tsrbtnFileList.Enabled = true;

            // The four views share Panel1 and are docked to fill it, so each toolbar handler shows
            // one of them and hides the other three.
            tvwFileList.Visible = false;
            tlpSearch.Visible = false;
            pnlConfiguration.Visible = false;

            dgvRecordGroup.Visible = false;
            spcDataAndGraph.Panel1Collapsed = true;
            // Clearing bSheetStatus ends the StatusUpdate loop, which then resets the status bar.
            bSheetStatus = false;
        }
        /// <summary>
        /// Initialize ZedGraphControl parameters.
        /// </summary>
        private void ZGC_Initalize()
        {
            // The graph stays hidden behind picBackground, which fills the same panel, until a
            // data set is parsed.
            zgcRecordCurve.Visible = false;
            // Set Title
            GraphPane myPane = zgcRecordCurve.GraphPane;
            myPane.Title.Text = "Temperature Record Curve";
            myPane.XAxis.Title.Text = "Time";
            myPane.XAxis.Title.IsVisible = false;
            myPane.XAxis.Scale.IsUseTenPower = false;
            myPane.Title.FontSpec.FontColor = Color.Green;
            myPane.YAxis.Title.FontSpec.FontColor = Color.Green;
            myPane.Title.FontSpec.Size = 20;
            myPane.YAxis.Title.FontSpec.Size = 17;
            myPane.Margin.All = 10;
            myPane.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 210), -135F);
            myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), -90F);
            myPane.Border.IsVisible = false;
            myPane.IsFontsScaled = false;
            myPane.XAxis.MajorTic.IsOutside = false;
            myPane.XAxis.MinorTic.IsOutside = false;
            myPane.XAxis.MinorTic.IsInside = false;
            myPane.XAxis.MajorTic.IsOpposite = false;
            myPane.XAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorTic.IsOutside = false;
            myPane.YAxis.MinorTic.IsOutside = false;
            myPane.YAxis.MinorTic.IsInside = false;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;

            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.XAxis.MajorGrid.Color = Color.Red;
            myPane.YAxis.MajorGrid.Color = Color.Red;

            // On an ordinal date axis ZedGraph places the k-th point of a curve at position k,
            // counting from 1, and uses its X value only for the label; PaintCurve's scale of 0 to
            // the row count and the tips' use of the grid's No. column as X both depend on this.
            myPane.XAxis.Type = AxisType.DateAsOrdinal;
            // Each tick label shows the time on top and the date below it.
            myPane.XAxis.Scale.Format = "HH:mm:ss\r\nyyyy-MM-dd";

            // The curves keep the three field point lists, and PaintCurve refills those lists
            // rather than adding curves again. The curve labels are also the keys used in
            // CurveList lookups elsewhere, so renaming one needs the same change in those lookups.
            LineItem myLineRecord = 
                myPane.AddCurve("Temperature Records", pplTemperature, Color.Red, SymbolType.Circle);
            LineItem myLineUp = myPane.AddCurve("High Temperature Alarm", pplUpperLimit, Color.Gold,
                SymbolType.None);
            LineItem myLineDown = myPane.AddCurve("Low Temperature Alarm", pplLowerLimit, Color.DarkBlue,
                SymbolType.HDash);
            
            myLineRecord.Line.Width = 3;
            myLineRecord.Symbol.Size = 4;
            myLineRecord.Symbol.Fill = new Fill(Color.Red);
            
            myLineUp.Line.Width = 2;
            myLineDown.Line.Width = 2;
            myLineUp.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            myLineDown.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            myLineRecord.Line.IsAntiAlias = true;
            // The legend stays hidden until a data set is shown; tsrprgTransmission_VisibleChanged
            // turns it on.
            myPane.Legend.IsVisible = false;
            myPane.Legend.FontSpec.Size = 15;

            // The threshold curves start hidden; they are shown with each newly parsed data set
            // and toggled by tsrbtnThreshold_Click.
            myPane.CurveList["Low Temperature Alarm"].IsVisible = false;
            myPane.CurveList["High Temperature Alarm"].IsVisible = false;
            // With point values on, ZedGraph raises PointValueEvent when the pointer rests near a
            // point; zgcRecordCurve_PointValueEvent draws its own tip in reply.
            zgcRecordCurve.IsShowPointValues = true;
            zgcRecordCurve.Refresh();

            #region Event

            zgcRecordCurve.PointValueEvent +=
                new ZedGraphControl.PointValueHandler(zgcRecordCurve_PointValueEvent);
            zgcRecordCurve.ZoomEvent +=
                new ZedGraphControl.ZoomEventHandler(zgcRecordCurve_ZoomEvent);
            zgcRecordCurve.ContextMenuBuilder +=
                new ZedGraphControl.ContextMenuBuilderEventHandler(zgcRecordCurve_ContextMenuBuilder);

            #endregion
        }
        /// <summary>
        /// Remove context menu.
        /// </summary>
        void zgcRecordCurve_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // Set default
            foreach (ToolStripMenuItem myMenu in menuStrip.Items)
            {
                // Each loop removes one item, matched by its Tag, and breaks at once, so the
                // enumeration does not continue over a collection it has just changed; three
                // separate loops remove the three items.
                if (((string)myMenu.Tag == "set_default"))
                {
                    menuStrip.Items.Remove(myMenu);
                    myMenu.Visible = false;
                    break;
                }
            }
            // Unzoom
            foreach (ToolStripMenuItem myMenu in menuStrip.Items)
            {
                if (((string)myMenu.Tag == "unzoom"))
                {
                    menuStrip.Items.Remove(myMenu);
                    myMenu.Visible = false;
                    break;
                }
            }
            // Show point values
            foreach (ToolStripMenuItem myMenu in menuStrip.Items)
            {
                if (((string)myMenu.Tag == "show_val"))
                {
                    menuStrip.Items.Remove(myMenu);
                    myMenu.Visible = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Clearing GraphObjList drops the hover tip and the threshold text alike; the threshold
        /// text comes back with the next paint or with the Show Threshold Line button.
        /// </summary>
        void zgcRecordCurve_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // The nature of this graph is that the scale doesnt change so graph objects need to be cleared on zoom.
            zgcRecordCurve.GraphPane.GraphObjList.Clear();
        }
        /// <summary>
        /// Loop the whole data-record path.
        /// </summary>
        private void PaintTreeView(TreeView tvwNode, string strPath)
        {
            // The tree is rebuilt from scratch on each call, so files saved or deleted since the
            // last call are reflected.
            tvwNode.Nodes.Clear();
            TreeNode ndRootNode = new TreeNode("Data Records");
            // Image 1 of imgTreeNode marks the root; file nodes keep the tree's default images.
            ndRootNode.ImageIndex = 1;
            ndRootNode.SelectedImageIndex = 1;
            tvwNode.Nodes.Add(ndRootNode);

            DirectoryInfo directory = new DirectoryInfo(strPath);

            // Only files with the .bribevik extension are listed, each as one child of the root.
            foreach (FileInfo item in directory.GetFiles("*.bribevik"))
            {
                // Node text is the file name without its last extension; opening and deleting add
                // ".bribevik" back to it.
                string StringName = item.Name.Remove(item.Name.LastIndexOf('.'));
                TreeNode ndNode = new TreeNode(StringName);
                ndRootNode.Nodes.Add(ndNode);
            }
            tvwNode.Nodes[0].Expand();
        }
        /// <summary>
        /// Close the panel.
        /// </summary>
        private void tsrbtnClose_Click(object sender, EventArgs e)
        {
            // Collapsing only hides Panel1; the grid, search and configuration views keep their
            // state for the next time it opens.
            spcDataAndGraph.Panel1Collapsed = true;
        }
        /// <summary>
        /// Open files list.
        /// </summary>
        private void tsrbtnFileList_Click(object sender, EventArgs e)
        {
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }           
           tvwFileList.Visible = true;
           dgvRecordGroup.Visible = false;
           tlpSearch.Visible = false;
           pnlConfiguration.Visible = false;
            tsrlblPanel1Caption.Text = "Files List";
            // The tree is rebuilt so that a file written by Save or Download since the last
            // listing appears.
            PaintTreeView(tvwFileList, strRawPath);
        }
        /// <summary>
        /// Connect the HID device.
        /// </summary>
        private void tsrbtnConnection_Click(object sender, EventArgs e)
        {
            // Stop enables this button even with no device present, so the device is checked here
            // before anything is sent.
            if (bHidEnumeration == false)
            {
                MessageBox.Show("Please insert the device!",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Zeroing the group count keeps the progress bar at 0 until the head packet arrives
            // and sets the real count.
            iSheetNum = 0;
            iCurrentSheet = 0;
            Cursor = Cursors.WaitCursor;
            tsrprgTransmission.Visible = true;
            // Request packet at the device's report length; only byte 1 carries a command, every
            // other byte is zero.
            byte[] tmpdata = new byte[iHidPacketSize];
            tmpdata[1] = 0x52;
            // bConnectionCommmand tells tsrprgTransmission_VisibleChanged that the next visibility
            // change ends a transfer and must be parsed; bConnectionSuccessful makes StatusUpdate
            // lock Open, Files List and Connect while device data is shown.
            bConnectionCommmand = true;
            bConnectionSuccessful = true;
            tmrConnectionTimeOut = new System.Timers.Timer();
            // AutoReset is left at its default, so the request is resent every 5 s until the
            // transfer completes and the timer is stopped. Each report received restarts the
            // count, so only a transfer that stalls for 5 s is requested again.
            tmrConnectionTimeOut.Interval = 5000;
            tmrConnectionTimeOut.Elapsed += new ElapsedEventHandler(tmrConnectionTimeOut_Elapsed);
            // The timer is started before the request goes out, so a request whose reply never
            // comes is sent again.
            tmrConnectionTimeOut.Start();
            usbHidDevice.SpecifiedDevice.SendData(tmpdata);
        }
        /// <summary>
        /// Connecting time out process. 
        /// </summary>
        private void tmrConnectionTimeOut_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread, so the reset and the send are marshalled to the UI
            // thread, where the reports are added to the list.
            byte[] btSendCommand = new byte[iHidPacketSize];
            // The same request that Connect sends.
            btSendCommand[1] = 0x52;
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // Dropping everything received so far restarts the transfer from its head packet,
                // because ParsePacket0 only examines the list while iPacketIndex is 0.
                listReceiveData.Clear();
                iPacketIndex = 0;
                iPacketOffset = 0;
                tsrprgTransmission.Value = 0;
                usbHidDevice.SpecifiedDevice.SendData(btSendCommand);
            }));
        }

        /// <summary>
        /// Handle Receive Data 
        /// </summary>
        private void usbHidDevice_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            // The finally block posts a progress check after each report, whether or not the
            // report was counted.
            try
            {
                // Update UI
                if (this.InvokeRequired)
                {
                    // A report arriving on another thread is raised again on the UI thread through
                    // Invoke, so listReceiveData and the counters are changed only there; if that
                    // call fails, the error goes to the console and the report is dropped.
                    try
                    {
                        Invoke(new DataRecievedEventHandler(usbHidDevice_OnDataRecieved), new object[] { sender, args });
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine(err.ToString());
                    }

                    return;
                }
                // ParsePacket0 copies from the start of the list, so its write offset starts at 0
                // for every report.
                iPacketOffset = 0;
                // Reports are appended in arrival order; ProtocolParse later cuts the list every
                // 65 bytes, so the layout holds only while each report adds 65 bytes.
                foreach (byte data in args.data)
                {
                    listReceiveData.Add(data);
                }
                ParsePacket0();
                // Once the head packet has been parsed, each report counts as one packet and
                // restarts the 5 s timeout. Before that, nothing is counted and the list is
                // examined again as a possible head or echo.
                if (bParsePacket0Success)
                {
                    iPacketIndex++;
                    tmrConnectionTimeOut.Stop();
                    tmrConnectionTimeOut.Start();
                }
            }
            finally
            {
                this.BeginInvoke((EventHandler)((o1, e1) =>
                {
                    // With no groups, the head sets Maximum to 0, so Value 0 equals Maximum on the
                    // first check and the transfer ends at once.
                    if (iSheetNum == 0)
                    {
                        tsrprgTransmission.Value = 0;
                    }
                    else
                    {
                        tsrprgTransmission.Value = iPacketIndex;
                    }
                    // Reaching Maximum means all iPacketNum packets have been counted: for 3
                    // groups and a stop address of 0x2000 + 200 there are 2 head packets and 4
                    // record packets, so the sixth report ends it. Hiding the bar raises
                    // tsrprgTransmission_VisibleChanged, which parses the data, and the timer is
                    // stopped and released so no further request goes out.
                    if (tsrprgTransmission.Value == tsrprgTransmission.Maximum)
                    {
                        bParsePacket0Success = false;
                        tmrConnectionTimeOut.Stop();
                        tmrConnectionTimeOut.Dispose();
                        tsrprgTransmission.Visible = false;
                    }
                }));
            }
        }
        #endregion

        #region Packet Parse
        /// <summary>
        /// Parse the head packet.
        /// </summary>
        private void ParsePacket0()
        {
            // Initialise
            if (iPacketIndex == 0)
            {
                // Only the first 65 bytes of the list are examined, as one packet; iPacketIndex is
                // 0 throughout this block, so it always addresses row 0.
                byte[,] Packet0 = new byte[1 , 65];
                byte[] tempPacket0 = listReceiveData.ToArray();
                foreach (byte data in tempPacket0)
                {
                    if (iPacketOffset >= 65)
                    {
                        break;
                    }
                    Packet0[iPacketIndex, iPacketOffset] = data;
                    iPacketOffset ++;
                }
                // Head layout, multi-byte values little-endian: byte 1 "H", bytes 2-3 group count,
                // 4-5 and 6-7 the high and low thresholds, 8-9 the record period, 16 the unit flag
                // and 24-27 the stop address.
                if (Packet0[iPacketIndex, 1] == 0x48)      //"H"
                {
                    // Bytes 0x00, 0x21, 0x00, 0x00 give 0x2100, which is 0x100 record bytes past
                    // 0x2000.
                    uiStopAddress = Packet0[0, 24] + ((uint)Packet0[0, 25] << 8) + ((uint)Packet0[0, 26] << 16) +
                        ((uint)Packet0[0, 27] << 24);
                    iSheetNum = Packet0[0, 2] + (Packet0[0, 3] << 8);
                    // An empty logger: Maximum 0 makes the first progress check end the transfer,
                    // and bParsePacket0Success stays false, so the thresholds, period and unit
                    // keep their earlier values.
                    if (iSheetNum == 0)
                    {
                        tsrprgTransmission.Maximum = 0;
                        return;
                    }
                    // Thresholds are signed tenths: bytes 0x2C, 0x01 give 300, shown as 30.0;
                    // bytes 0x38, 0xFF give 65336, which the short cast turns into -200, shown as
                    // -20.0.
                    sHighThresholdValue = (short)((Packet0[0, 4] + Packet0[0, 5] * 256));
                    sLowThresholdValue = (short)((Packet0[0, 6] + Packet0[0, 7] * 256));
                    dLowThresholdValue = sLowThresholdValue / 10.0;
                    dHighThresholdValue = sHighThresholdValue / 10.0;
                    // The record period in seconds: bytes 0x0A, 0x00 give 10. Configure shows this
                    // as the current interval.
                    usCurrentPeriod = (ushort)(Packet0[0, 8] + Packet0[0, 9] * 256);
                    // Unit flag 1 means the device records in Fahrenheit; both the raw unit and
                    // the shown unit follow it.
                    if (Packet0[0, 16] == 1)
                    {
                        bRawUnit = true;
                        bRecordUnit = true;
                    }
                    else
                    {
                        bRawUnit = false;
                        bRecordUnit = false;                    
                    }
                    // Group headers are 16 bytes each and start at offset 33 of packet 0, so
                    // packet 0 holds two and each later head packet holds four. The count is 1 +
                    // ceil((groups - 2) / 4): 2 groups need 1 packet, 3 to 6 need 2 and 7 need 3,
                    // while 1 group gives 2 / 4 = 0 and so 1 packet.
                    iHeadNum = (iSheetNum - 2 + 3) / 4 + 1;
                    // Record bytes run from 0x2000 up to the stop address, 62 to a packet, rounded
                    // up: 100 bytes need (100 + 61) / 62 = 2 packets, and a stop address of 0x2000
                    // needs none.
                    iRecordNum = (int)((uiStopAddress - 0x2000 + 61) / 62);
                    iPacketNum = iHeadNum + iRecordNum;
                    tsrprgTransmission.Maximum = iPacketNum;
                    // Setting the flag lets the data handler count this report and each later one.
                    bParsePacket0Success = true;
                    return;
                }
                // Configure's echo: the list as a whole must equal btSendData byte for byte, which
                // also requires the list to hold only that one report.
                if (Packet0[iPacketIndex, 1] == 0x57)       //"W"
                {
                    byte[] tmpMessage = listReceiveData.ToArray();
                    if (tmpMessage.SequenceEqual(btSendData))
                    {  
                        // From now on Configure keeps the typed values instead of reloading them
                        // from the head.
                        bConfigurationSuccess = true;
                        // uiStopAddress comes from the last head parsed, or is 0x2000 after
                        // Delete; at 0x020000 the full-memory message is shown instead of the
                        // recording time.
                        if (uiStopAddress == 0x020000)
                        {
                            listReceiveData.Clear();
                            MessageBox.Show("Memory is full now, please consider to delete the stored data!",
                                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        listReceiveData.Clear();
                        // Remaining time = free bytes from the stop address to 0x020000 / 2 bytes a
                        // reading × the interval just sent (bytes 6-7). Stop 0x010000 with 10 s:
                        // 32768 × 10 = 327680 s = 3 days 19 h 1 min 20 s.
                        ulong stopTime = (ulong)(0x020000 - uiStopAddress) / 2 * (ulong)(btSendData[6] + btSendData[7] * 256);
                        // day holds whole days and time the remaining seconds, below 86400, which
                        // TimeSpan splits into hours, minutes and seconds.
                        int day = (int)(stopTime / 86400);
                        int time = (int)(stopTime % 86400); //Total second data
                        TimeSpan second = new TimeSpan(0, 0, time);
                        string stopinformation = String.Format("Setting successfully, the device is expected to record " +
                            "data for {0}day {1}hour {2}minute {3}second!", day, second.Hours, second.Minutes, second.Seconds);
                        MessageBox.Show(stopinformation,
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // Delete's echo is matched the same way; Delete has already set uiStopAddress back
                // to 0x2000.
                if (Packet0[iPacketIndex, 1] == 0x43)       //"C"
                {
                    byte[] tmpMessage = listReceiveData.ToArray();
                    if (tmpMessage.SequenceEqual(btSendData))
                    {  
                        listReceiveData.Clear();
                        MessageBox.Show("Deleted successfully.",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Change the UI display. 
        /// </summary>
        private void tsrprgTransmission_VisibleChanged(object sender, EventArgs e)
        {
            // Only a visibility change that follows a transfer or a file open, with
            // bConnectionCommmand set, gets past here; changes from Load, device arrival or
            // PaintCurve pass through. The flag is cleared first so the changes PaintCurve makes
            // do not trigger another parse.
            if (bConnectionCommmand)
            {
                bConnectionCommmand = false;
                // The next device report is treated as a head packet again.
                iPacketIndex = 0;
                // After a device transfer the bar has just been hidden; zero groups means nothing
                // to show, so only Stop and Configure are left usable.
                if ((iSheetNum == 0) && (tsrprgTransmission.Visible == false))
                {
                    Cursor = Cursors.Arrow;
                    tsrbtnConnection.Enabled = false;
                    tsrbtnStop.Enabled = true;
                    tsrbtnConfiguration.Enabled = true;
                    listReceiveData.Clear();
                    MessageBox.Show("No data record.",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // ProtocolParse rebuilds dsRecordSet from listReceiveData and then empties the
                // list.
                ProtocolParse();               
                picBackground.Visible = false;
                spcDataAndGraph.Panel1Collapsed = false;
                dgvRecordGroup.Visible = true;
                zgcRecordCurve.Visible = true;
                // The grid shows the first group; GridColumnsInitialise must follow, because
                // binding a new table brings a new set of columns.
                dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
                GridColumnsInitialise();
                // Closing the form can take the window away while the thread still posts to it;
                // the thread then just ends.
                threadChangeStatus = new Thread(() =>
                {
                    try
                    {
                        StatusUpdate();
                    }
                    catch (InvalidOperationException) when (IsDisposed || Disposing)
                    {
                    }
                });
                // As a background thread it does not keep the process alive after the form closes.
                threadChangeStatus.IsBackground = true;
                // The flag is set, and the field already holds this thread, before it starts, so
                // its loop condition holds from the first pass; an older status thread sees the
                // field changed and ends.
                bSheetStatus = true;
                threadChangeStatus.Start();
                Cursor = Cursors.Arrow;            
                tsrbtnSave.Enabled = true;
                tsrbtnStop.Enabled = true;
                tsrbtnDownload.Enabled = true;
                tsrbtnExport.Enabled = true;
                tsrbtnDataList.Enabled = true;
                tsrbtnFileList.Enabled = true;
                tsrbtnThreshold.Enabled = true;
                tsrbtnSearch.Enabled = true;
                // Delete and Configure need the device, while data read from a file can be shown
                // without it.
                if (bHidEnumeration)
                {
                    tsrbtnDelete.Enabled = true;
                    tsrbtnConfiguration.Enabled = true;
                }
                else
                {
                    tsrbtnDelete.Enabled = false;
                    tsrbtnConfiguration.Enabled = false;
                }
                iCurrentSheet = 0;
                tsrbtnConnection.Enabled = false;
                tvwFileList.Visible = false;
                pnlConfiguration.Visible = false;
                tsrlblPanel1Caption.Text = "Data List";
                // A newly shown data set starts with the threshold lines and legend visible, and
                // the button text is set to match, since tsrbtnThreshold_Click uses that text as
                // its state.
                tsrbtnThreshold.Text = "Hide Threshold Line";
                zgcRecordCurve.GraphPane.Legend.IsVisible = true;
                zgcRecordCurve.GraphPane.CurveList["Low Temperature Alarm"].IsVisible = true;
                zgcRecordCurve.GraphPane.CurveList["High Temperature Alarm"].IsVisible = true;
                // PaintCurve takes the Y range from dCurrentMax and dCurrentMin, which the status
                // thread computes for the current group and unit.
                ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve), null);
            }
        }

        /// <summary>
        /// Set up the grid columns of the shown group; a new DataSource may bring new columns.
        /// </summary>
        private void GridColumnsInitialise()
        {
            // Columns follow ProtocolParse's order: 0 No., 1 Date, 2 Time, 3 ºC, 4 ºF. Date and
            // Time are sized to their displayed text, and the rest fill the width.
            dgvRecordGroup.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            dgvRecordGroup.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            // set sotmode to none and set column heads text wrapping to false
            for (byte i = 0; i < dgvRecordGroup.Columns.Count; i++)
            {
                // With sorting off, grid row k stays table row k and curve point k; the tips and
                // the search selection rely on this when they map a row index to No. - 1.
                dgvRecordGroup.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgvRecordGroup.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRecordGroup.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Only the column for the shown unit is visible, though both hold a value for every
            // row.
            if (bRecordUnit == true)
            {
                dgvRecordGroup.Columns[3].Visible = false;
                dgvRecordGroup.Columns[4].Visible = true;
            }
            else
            {
                dgvRecordGroup.Columns[3].Visible = true;
                dgvRecordGroup.Columns[4].Visible = false;
            }
        }

        /// <summary>
        /// Parse the packets.
        /// </summary>
        private void ProtocolParse()
        {

            // Old groups are discarded before the new ones are built.
            dsRecordSet.Tables.Clear();
            byte[] tempMessage = listReceiveData.ToArray();
            // Only whole packets received are used: with 10 expected and 650 bytes all 10 are
            // taken, with 600 bytes only 9; any bytes past the last whole packet are left out.
            iPacketNum = Math.Max(0, Math.Min(iPacketNum, tempMessage.Length / 65));
            // Row k holds packet k: rows 0 to iHeadNum - 1 are head packets and the rest carry
            // record bytes.
            byte[,] Packet = new byte[iPacketNum, 65];

            iPacketIndex = 0;
            while (iPacketIndex < iPacketNum)
            {
                iPacketOffset = 0;
                while (iPacketOffset < 65)
                {
                    Packet[iPacketIndex, iPacketOffset] = tempMessage[iPacketIndex * 65 + iPacketOffset];
                    iPacketOffset++;
                }
                iPacketIndex++;
            }
            // 14 bytes per group: 0-1 group number, 2 years after 2000, 3 month, 4 day, 5 hour, 6
            // minute, 7 second, 8-9 period in seconds, 10-13 start address, with multi-byte values
            // little-endian.
            byte[,] btGroupHeaders = new byte[iSheetNum, 14];

            byte i = 0;
            int j = 0;
            int s = 0;
            iPacketIndex = 0;
            // Headers sit in 16-byte slots, at offsets 33 and 49 of packet 0 and at 1, 17, 33 and
            // 49 of later head packets; each slot starts with "T", and its 14 header bytes begin
            // two bytes in.
            iPacketOffset = 33;
            for (; s < iSheetNum; s++ )
            {
                // Reading stops when the head packets run out.
                if (iPacketIndex >= iPacketNum)
                {
                    break;
                }
                // A slot without "T" leaves the offset unchanged, so the remaining passes test the
                // same slot and read no further headers; their rows stay zero.
                if (Packet[iPacketIndex, iPacketOffset] == 0x54)      //"T"
                {
                    for (; i < 14; i++)
                    {
                        btGroupHeaders[j, i] = Packet[iPacketIndex, iPacketOffset + i + 2];
                    }
                    j++;
                    i = 0;
                    // From offset 49, adding 16 gives 65, which is past the packet, so reading
                    // moves to offset 1 of the next packet.
                    iPacketOffset += 16;
                    if (iPacketOffset == 65)
                    {
                        iPacketOffset = 1;
                        iPacketIndex++;
                    }
                }
            }
            for (s = 0; s < iSheetNum; s++)
            {
                // A group gets a table only when the number stored in its header equals its
                // position.
                if (s == btGroupHeaders[s, 0] + btGroupHeaders[s, 1] * 256)
                {
                    dtRecordGroup = new DataTable();
                    dtRecordGroup.Columns.Add("No.", typeof(System.Int32));
                    dtRecordGroup.Columns.Add("Date", typeof(string));
                    dtRecordGroup.Columns.Add("Time", typeof(string));
                    dtRecordGroup.Columns.Add("Temp(ºC)", typeof(double));
                    dtRecordGroup.Columns.Add("Temp(ºF)", typeof(double));
                    // A header month or day of 0, or any other out-of-range field, makes this
                    // constructor throw.
                    DateTime dtTime = new DateTime(btGroupHeaders[s, 2] + 2000, btGroupHeaders[s, 3], btGroupHeaders[s, 4], btGroupHeaders[s, 5], btGroupHeaders[s, 6], btGroupHeaders[s, 7]);
                    DateTime startTime = dtTime;
                    // Each reading after the first is iPeriod seconds later than the one before
                    // it.
                    int iPeriod = btGroupHeaders[s, 8] + btGroupHeaders[s, 9] * 256;
                    uiStartAddress = btGroupHeaders[s, 10] + ((uint)btGroupHeaders[s, 11] << 8) + ((uint)btGroupHeaders[s, 12] << 16) +
                        ((uint)btGroupHeaders[s, 13] << 24);
                    // A group ends where the next one starts; the last group ends at the stop
                    // address from the head.
                    if (s < (iSheetNum - 1))
                    {
                        uiEndAddress = btGroupHeaders[s + 1, 10] + ((uint)btGroupHeaders[s + 1, 11] << 8) + ((uint)btGroupHeaders[s + 1, 12] << 16) +
                            ((uint)btGroupHeaders[s + 1, 13] << 24);
                    }
                    else
                    {
                        uiEndAddress = uiStopAddress;
                    }
                    int iNo = 0;
                    int iLowByte;
                    int iHighByte;
                    short sTempValue;
                    // Two bytes per reading: the loop's own increment and the one inside together
                    // step the address by 2.
                    for (uint iStart = uiStartAddress; iStart < uiEndAddress; iStart++)
                    {
                        // The record byte at address A sits in packet iHeadNum + (A - 0x2000) /
                        // 62, at byte (A - 0x2000) % 62 + 3; A = 0x2000 + 130 gives packet
                        // iHeadNum + 2, byte 9. The group stops at an address below 0x2000 or when
                        // the reading's high byte lies in a packet that was not received.
                        if ((iStart < 0x2000) ||
                            (iHeadNum + (iStart + 1 - 0x2000) / 62 >= iPacketNum))
                        {
                            break;
                        }
                        iLowByte = Packet[iHeadNum + (int)((iStart - 0x2000) / 62), (int)((iStart - 0x2000) % 62) + 3];
                        iStart++;
                        // The low and high bytes are located separately, so a reading may straddle
                        // packets: offset 61 puts the low byte at byte 64 of one packet and the
                        // high byte at byte 3 of the next.
                        iHighByte = Packet[iHeadNum + (int)((iStart - 0x2000) / 62), (int)((iStart - 0x2000) % 62) + 3];
                        iHighByte *= 256;
                        // Readings are signed little-endian tenths of a degree in the unit the
                        // device records in. Bytes 0xFD, 0x00 give 253, shown as 25.3; bytes 0x83,
                        // 0xFF give -125, shown as -12.5.
                        sTempValue = (short)(iHighByte + iLowByte);
                        double dTempData = Math.Round(sTempValue / 10.0, 1);
                        // The other unit's column is derived from the same raw value: Celsius raw
                        // 253 gives 25.3 and 77.5 (77.54 rounded); Fahrenheit raw 770 gives 25.0
                        // and 77.0.
                        double dTempData2 = Math.Round((sTempValue * 1.8 / 10.0) + 32, 1);
                        // Raw Fahrenheit readings move to the ºF column and the ºC column is
                        // converted back from them, so the conversion computed above is replaced
                        // in this case.
                        if (bRawUnit)
                        {
                            dTempData2 = dTempData;
                            dTempData = Math.Round((dTempData - 32) / (9.0 / 5.0), 1);
                        }
                        // No. counts from 1 within the group, matching the ordinal position of the
                        // reading's point on the curve.
                        iNo++;
                        DataRow dr = dtRecordGroup.NewRow();
                        dr[0] = iNo;
                        dr[1] = dtTime.ToString("yyyy-MM-dd");
                        dr[2] = dtTime.ToString("HH:mm:ss");
                        dr[3] = dTempData;
                        dr[4] = dTempData2;
                        // The time moves on after each row, so after the loop it is one period
                        // past the last reading: start 08:00:00, period 10 and three readings give
                        // rows at 08:00:00, 08:00:10 and 08:00:20 and an end time of 08:00:30.
                        dtTime = dtTime.AddSeconds(iPeriod);
                        dtRecordGroup.Rows.Add(dr);
                    }
                    // Name format is yyyy-MM-dd_HH:mm:ss -- yyyy-MM-dd_HH:mm:ss; the date search
                    // splits it at "--" and the result list matches it exactly. A DataSet refuses
                    // a second table with the same name, so two groups with equal start and end
                    // times make Add throw.
                    string strTableName = String.Format("{0}_{1} -- {2}_{3}",
                        startTime.ToString("yyyy-MM-dd"), startTime.ToString("HH:mm:ss"), 
                        dtTime.ToString("yyyy-MM-dd"), dtTime.ToString("HH:mm:ss"));
                    dtRecordGroup.TableName = strTableName;
                    dsRecordSet.Tables.Add(dtRecordGroup);
                }
            }
            iPacketIndex = 0;
            // The raw bytes are kept for RawDataSave, which runs from Save and at the end of a
            // download; the list is emptied for the next transfer or file.
            list2byteReceiveData = listReceiveData.ToArray();
            listReceiveData.Clear();
        }
        #endregion

        #region Process Method

        /// <summary>
        /// Update the UI status.
        /// </summary>
        private void StatusUpdate()
        {
            // The UI update delegate is built once and reused on each pass.
            MethodInvoker LabelUpdate = null;
            // The shared timer field now holds a 3 s timer for clearing hover tips; with AutoReset
            // left on, once started it fires every 3 s, and tmrConnectionTimeOut_ClearGhpObj acts
            // only while bMouseOnPoint is set.
            tmrConnectionTimeOut = new System.Timers.Timer();
            // Kept here too, since the field may hold another timer by the time the loop ends.
            System.Timers.Timer tmrClearTip = tmrConnectionTimeOut;
            tmrConnectionTimeOut.Interval = 3000;
            tmrConnectionTimeOut.Elapsed += new ElapsedEventHandler(tmrConnectionTimeOut_ClearGhpObj);
            #region MyRegion
            while (bSheetStatus && (threadChangeStatus == Thread.CurrentThread))
            {
                // Start on a running timer leaves it running, so resting on one point after
                // another does not keep pushing the clearing back.
                if (bMouseOnPoint)
                {
                    tmrConnectionTimeOut.Start();
                }
                // A group with no readings has no maximum or minimum; 0 stands in for both.
                if (bRecordUnit == true)
                {
                    // The column names are bracketed in Compute because they contain parentheses.
                    dCurrentMax = dsRecordSet.Tables[iCurrentSheet].Compute("Max([Temp(ºF)])", null) as double? ?? 0;
                    dCurrentMin = dsRecordSet.Tables[iCurrentSheet].Compute("Min([Temp(ºF)])", null) as double? ?? 0;
                }
                else
                {
                    dCurrentMax = dsRecordSet.Tables[iCurrentSheet].Compute("Max([Temp(ºC)])", null) as double? ?? 0;
                    dCurrentMin = dsRecordSet.Tables[iCurrentSheet].Compute("Min([Temp(ºC)])", null) as double? ?? 0;
                }
                if (LabelUpdate == null)
                {
                    LabelUpdate = new MethodInvoker(() =>
                    {
                        if (bRecordUnit == true)
                        {
                            tsrlblCurrentStatus.Text = "Tempearture Unit: Fahrenheit";
                        }
                        else
                        {
                            tsrlblCurrentStatus.Text = "Temperature Unit: Celsius";
                        }
                        tsrlblStatistic.Text = " Maximum: " + dCurrentMax.ToString() +
                            ", Minimum: " + dCurrentMin.ToString();
                        tsrlblTotalSheet.Text = "Total Groups: " + iSheetNum.ToString();
                        tsrlblCurrentSheet.Text = "Current Group: " + (iCurrentSheet + 1).ToString();
                        // Next Group is usable only with the grid shown, no paint running and more
                        // than one group.
                        if (dgvRecordGroup.Visible == true)
                        {
                            if ((bPaintProcess == false) && (iSheetNum > 1))
                            {
                                tsrbtnSwitch.Enabled = true;
                            }
                        }
                        else
                        {
                            tsrbtnSwitch.Enabled = false;
                        }
                        // While a file or device data is shown, Open, Files List and Connect stay
                        // off; with a file, the device buttons are off too.
                        if (bDataFileOpened == true)
                        {
                            tsrbtnOpen.Enabled = false;
                            tsrbtnFileList.Enabled = false;
                            tsrbtnConnection.Enabled = false;
                            tsrbtnDelete.Enabled = false;
                            tsrbtnConfiguration.Enabled = false;
                        }
                        if (bConnectionSuccessful == true)
                        {
                            tsrbtnOpen.Enabled = false;
                            tsrbtnFileList.Enabled = false;
                            tsrbtnConnection.Enabled = false;
                        }
                        // The window title carries the open file's name while a file is shown.
                        if (bDataFileOpened)
                        {
                            this.Text = strFileOpened + " -- Data Logger-T";
                        }
                        else
                        {
                            this.Text = "Data Logger-T";
                        }
                    });
                }
                // Invoke waits for the UI thread, which paces this loop. The loop ends when
                // bSheetStatus turns false (Stop, closing the form) or when opening another file
                // has started a newer status thread.
                this.Invoke(LabelUpdate);
            }
            #endregion
            tmrClearTip.Dispose();

            // Posted to the UI thread: resets the status bar and gives Open and Files List back.
            this.BeginInvoke((MethodInvoker)(() => //UI back to initial
            {
                tsrlblStatistic.Text = "";
                if (bHidEnumeration == false)
                {
                    tsrlblCurrentStatus.Text = "No device detected";
                }
                else
                {
                    tsrlblCurrentStatus.Text = "Ready";
                }
                tsrlblTotalSheet.Text = "Total Groups:";
                tsrlblCurrentSheet.Text = "Current Group:";
                tsrbtnOpen.Enabled = true;
                tsrbtnFileList.Enabled = true;
            }));
        }
        /// <summary>
        /// Maintain constant time out.
        /// </summary>
        private void tmrConnectionTimeOut_ClearGhpObj(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread: the clearing is posted to the UI thread and the flag is
            // cleared, so later ticks do nothing until another tip is drawn. GraphObjList.Clear
            // also removes the threshold text.
            MethodInvoker TipClear = null;
            if (bMouseOnPoint)
            {
                if (TipClear == null)
                {
                    TipClear = new MethodInvoker(() =>
                    {
                        zgcRecordCurve.GraphPane.GraphObjList.Clear();
                        zgcRecordCurve.Refresh();
                    });
                }
                this.BeginInvoke(TipClear);
                bMouseOnPoint = false;
            }
        }
        /// <summary>
        /// Paint the temperature record curve.
        /// </summary>
        private void PaintCurve(Object p)
        {
            // One paint at a time, since all of them fill the same point lists and pane. An
            // exception here ends the program, so the lock needs no finally.
            Monitor.Enter(objPaintLock);
            // Posted, not waited for: the bar is shown and sized on the UI thread while the loop
            // below runs.
            this.BeginInvoke((MethodInvoker)(() =>
                    {
                        tsrprgTransmission.Visible = true;
                        // The loop below sets Value to at most Rows.Count - 1; a group with no
                        // readings leaves Maximum at 0, since it cannot be negative.
                        tsrprgTransmission.Maximum = Math.Max(0, (dsRecordSet.Tables[iCurrentSheet].Rows.Count) - 1);
                        // After a search the selected rows are kept; otherwise the selection is
                        // cleared.
                        if (!bSearchSuccess)
                        {
                            dgvRecordGroup.ClearSelection();
                        }
                    }));
            GraphPane ghpPane = zgcRecordCurve.GraphPane;
            // Group numbers start from 1 in the title, so iCurrentSheet 1 gives "No.2 Group Data".
            string strGroupTitle = "No." + (iCurrentSheet + 1).ToString() + " Group Data";
            ghpPane.Title.Text = "Temperature Record Curve" + "\r\n" + strGroupTitle;
            // The three lists the curves draw from are emptied before being refilled for the
            // current group.
            pplLowerLimit.Clear();
            pplUpperLimit.Clear();
            pplTemperature.Clear();
            DataTable dtbCurrentGroup = dsRecordSet.Tables[iCurrentSheet];
            MethodInvoker ProgressUpdate = null;
            for (int i = 0; i < dtbCurrentGroup.Rows.Count; i++)
            {
                // The Date and Time cells are joined again and parsed, and XDate turns the result
                // into ZedGraph's double date, used for the axis labels.
                string temptime = dtbCurrentGroup.Rows[i][1].ToString() + " " + dtbCurrentGroup.Rows[i][2].ToString();
                DateTime timeOfTemp = Convert.ToDateTime(temptime);
                double XAxis_Time = new XDate(timeOfTemp);
                double YAxis_Temperature;
                if (bRecordUnit == true)
                {
                    // Column 4 holds ºF and column 3 holds ºC.
                    YAxis_Temperature = (double)dtbCurrentGroup.Rows[i][4];
                }
                else
                {
                    YAxis_Temperature = (double)dtbCurrentGroup.Rows[i][3];
                }
                // The delegate is built once yet shows the current i on every call, because a for
                // loop's variable is one variable shared by all passes; Invoke waits, so Value is
                // set before i moves on.
                if (ProgressUpdate == null)
                {
                    ProgressUpdate = new MethodInvoker(() =>
                    {
                        tsrprgTransmission.Value = i;
                    });
                }
                this.Invoke(ProgressUpdate);
                // The threshold lines get one point per reading at the same X, so they span
                // exactly the width of the temperature curve.
                pplUpperLimit.Add(XAxis_Time, dHighThresholdValue);
                pplLowerLimit.Add(XAxis_Time, dLowThresholdValue);
                pplTemperature.Add(XAxis_Time, YAxis_Temperature);
            }

            #region Threshold tip
            // Threshold tip if any.
            txbThreshold.Location.AlignH = AlignH.Right;
            txbThreshold.Location.AlignV = AlignV.Top;
            if (bRecordUnit == true)
            {
                txbThreshold.Text =
                        "High Temperature Alarm: " + dHighThresholdValue.ToString() + "ºF" +
                        "\r\nLow Temperature Alarm: " + dLowThresholdValue.ToString() + "ºF";
            }
            else
            {
                txbThreshold.Text =
                        "High Temperature Alarm: " + dHighThresholdValue.ToString() + "ºC" +
                        "\r\nLow Temperature Alarm: " + dLowThresholdValue.ToString() + "ºC";
            }
            txbThreshold.FontSpec.Size = 14;
            txbThreshold.Location.X = 0.95;
            txbThreshold.Location.Y = 0.06;
            // ChartFraction places the text at 95 % across and 6 % down the chart area, anchored by
            // its top-right corner.
            txbThreshold.Location.CoordinateFrame = CoordType.ChartFraction;
            txbThreshold.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
            // The Y range reaches 5 below the lower of the low threshold and the group minimum,
            // and 5 above the higher of the high threshold and the maximum: low -10, minimum 2,
            // high 30 and maximum 25.4 give -15 to 35.
            ghpPane.YAxis.Scale.Min = (dLowThresholdValue < dCurrentMin) ? 
                (dLowThresholdValue - 5) : (dCurrentMin - 5);
            ghpPane.YAxis.Scale.Max = (dHighThresholdValue > dCurrentMax) ? 
                (dHighThresholdValue + 5) : (dCurrentMax + 5);
            // Ordinal positions run from 1 to the row count, so 0 to the count frames every point,
            // and 250 rows give a major step of 25. Setting these turns off ZedGraph's automatic
            // choice, so the AxisChange call below keeps them.
            ghpPane.XAxis.Scale.Min = 0;
            ghpPane.XAxis.Scale.Max = dtbCurrentGroup.Rows.Count; 
            ghpPane.XAxis.Scale.MajorStep = ghpPane.XAxis.Scale.Max / 10;
            // The threshold text is added on each paint; Next Group and the result list clear
            // GraphObjList before they queue the paint.
            ghpPane.GraphObjList.Add(txbThreshold);

            #endregion

            // AxisChange recomputes the axes from the scale set above and Refresh redraws; hiding
            // the bar here does not start another parse, because bConnectionCommmand is already
            // clear.
            this.BeginInvoke((MethodInvoker)(() =>
                {
                    if (bRecordUnit == true)
                    {
                        ghpPane.YAxis.Title.Text = "Temperature(ºF)";
                    }
                    else
                    {
                        ghpPane.YAxis.Title.Text = "Temperature(ºC)";
                    }
                    zgcRecordCurve.AxisChange();
                    zgcRecordCurve.Refresh();
                    tsrprgTransmission.Visible = false;
                }));
            // Clearing the flag lets StatusUpdate enable Next Group again; the lock is released
            // only after the final UI work has been posted.
            bPaintProcess = false;
            Monitor.Exit(objPaintLock);
        }

        /// <summary>
        /// Moves to the next group, wrapping after the last: with 3 groups, index 2 goes to 3 and
        /// back to 0. Old tips are cleared, the grid rebinds and reapplies its column setup, Next
        /// Group stays off with bPaintProcess set until PaintCurve finishes, and no earlier search
        /// selection is kept.
        /// </summary>
        private void tsrbtnSwitch_Click(object sender, EventArgs e)
        {
            iCurrentSheet++;
            if (iCurrentSheet == iSheetNum)
            {
                iCurrentSheet = 0;
            }
            zgcRecordCurve.GraphPane.GraphObjList.Clear();
            dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
            GridColumnsInitialise();
            tsrbtnSwitch.Enabled = false;
            bPaintProcess = true;
            bSearchSuccess = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve), null);
        }

        /// <summary>
        /// Switch the sheet.
        /// </summary>
        private void DataSourceSwitch()
        {
            this.Invoke((MethodInvoker)(() =>
            {
                dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
            }));
        }

        #endregion

        #region User Selection
        /// <summary>
        /// Display the data list in the scroll panel.
        /// </summary>
        private void tsrbtnDataList_Click(object sender, EventArgs e)
        {
            // Shows the grid view of Panel1, opening the panel first if it is collapsed.
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }
           dgvRecordGroup.Visible = true;
            tvwFileList.Visible = false;
            tlpSearch.Visible = false;
            pnlConfiguration.Visible = false;
           tsrlblPanel1Caption.Text = "Data List";
        }

        /// <summary>
        /// Download the data-record to specific path.
        /// </summary>
        private void tsrbtnDownload_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a folder is picked; the folder is kept in strMdbPath for
            // Export2Access.
            FolderBrowserDialog fbdMdb = new FolderBrowserDialog();
            if (fbdMdb.ShowDialog() == DialogResult.OK)
            {
                strMdbPath = fbdMdb.SelectedPath;
            }
            else
            {
                return;
            }
            // The database is named from the current date and time as yyyyMMdd_HHmmss.mdb.
            strMdbFileName = DateTime.Now.Date.ToString("yyyyMMdd")
           + "_" + DateTime.Now.ToString("HHmmss") + ".mdb";
            // The export runs on its own thread, but Join blocks the UI thread until it ends; an
            // exception thrown there is not caught by this method, and the success message appears
            // only after Join returns.
            Thread threadExport2Access = new Thread(Export2Access);
            threadExport2Access.Start();
            threadExport2Access.Join();
            MessageBox.Show("Download successfully!",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Export to .mdb print the whole record.
        /// </summary>
        private void Export2Access()
        {
            #region Create Database
            // ADOX creates a new Jet 4.0 database file at the chosen path, and the same connection
            // string then opens it for each table.
            ADOX.Catalog catDatabase = new Catalog();
            string strMDB = String.Format(
                 "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\{1};\r\n" +
                 "                                   Jet OLEDB:Engine Type=5",
                 strMdbPath, strMdbFileName);
            catDatabase.Create(strMDB);
            #endregion

            #region Export Sheets
            OleDbCommand cmd = new OleDbCommand();
            OleDbConnection conn = null;
            try
            {
                #region Export to txt
                // Each group is first written as i.txt in the chosen folder: a header line of
                // column names, then one comma-separated line per reading. A file of the same name
                // already there is overwritten.
                for (int i = 0; i < iSheetNum; i++)
                {
                    string strTxtFileName = i.ToString() + ".txt";
                    string strTxtPath = Path.Combine(strMdbPath, strTxtFileName);
                    FileStream fs = new FileStream(strTxtPath, FileMode.Create);

                    StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                    int j = 0;
                    // All columns but the last are written with a trailing comma and the last ends
                    // the line: No.,Date,Time,Temp(ºC),Temp(ºF).
                    for (; j < dsRecordSet.Tables[i].Columns.Count - 1; j++)
                    {
                        sw.Write(dsRecordSet.Tables[i].Columns[j].ColumnName + ",");
                    }
                    sw.WriteLine(dsRecordSet.Tables[i].Columns[j].ColumnName);
                    for (int x = 0; x < dsRecordSet.Tables[i].Rows.Count; x++)
                    {
                        string strLine = dsRecordSet.Tables[i].Rows[x][0].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][1].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][2].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][3].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][4].ToString();
                        sw.WriteLine(strLine);
                    }
                    sw.Close();
                }
                #endregion
                #region Add table
                // For each group, a SELECT INTO through Jet's text driver copies i.txt into a new
                // table named after the group; the name is bracketed because it holds spaces,
                // dashes and colons.
                for (int i = 0; i < iSheetNum; i++)
                {
                    conn = new OleDbConnection(strMDB);
                    conn.Open();
                    cmd.Connection = conn;
                    string strTxtFileNameCode = i.ToString() + ".txt";
                    string strSql = string.Format("select * into [{0}] from " + "[Text;Database={1}].[{2}]",
                        dsRecordSet.Tables[i].TableName, strMdbPath, strTxtFileNameCode);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    conn.Dispose();
                }
                #endregion
                #region Delete Raw data.
                // The temporary text files are removed once every table exists.
                for (int i = 0; i < iSheetNum; i++)
                {
                    string strTxtFileNameCode = i.ToString() + ".txt";
                    string strTxtPath = Path.Combine(strMdbPath, strTxtFileNameCode);
                    FileInfo fileDelete = new FileInfo(strTxtPath);
                    fileDelete.Delete();
                }
                // A download also saves the raw bytes as a new .bribevik file.
                RawDataSave();
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The ADOX catalog and its connection are released here whether or not the export
                // succeeded.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(catDatabase.ActiveConnection);
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(catDatabase);
            }

            #endregion
        }

        /// <summary>
        /// Export the data-record in the .csv flie format.
        /// </summary>
        private void tsrbtnExport_Click(object sender, EventArgs e)
        {
            // Same folder choice as Download; the file is written as .txt and renamed to .csv by
            // Export2Excel.
            FolderBrowserDialog fbdMdb = new FolderBrowserDialog();
            if (fbdMdb.ShowDialog() == DialogResult.OK)
            {
                strMdbPath = fbdMdb.SelectedPath;
            }
            else
            {
                return;
            }
            strMdbFileName = DateTime.Now.Date.ToString("yyyyMMdd")
            + "_" + DateTime.Now.ToString("HHmmss") + ".txt";
            // Run and joined like Download, so the UI waits for the export to end.
            Thread threadExport = new Thread(Export2Excel);
            threadExport.Start();
            threadExport.Join();
            MessageBox.Show("Export successfully!",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
        }
        /// <summary>
        /// Export to .csv for data statistic analysis.
        /// </summary>
        private void Export2Excel()
        {
            try
            {
                string strTxtPath = Path.Combine(strMdbPath, strMdbFileName);
                FileStream fs = new FileStream(strTxtPath, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                int j = 0;
                // One header line, taken from the first group's columns, heads the rows of every
                // group.
                for (; j < dsRecordSet.Tables[0].Columns.Count - 1; j++)
                {
                    sw.Write(dsRecordSet.Tables[0].Columns[j].ColumnName + ",");
                }
                sw.WriteLine(dsRecordSet.Tables[0].Columns[j].ColumnName);
                int iNo = 0;
                for (int i = 0; i < iSheetNum; i++)
                {
                    for (int x = 0; x < dsRecordSet.Tables[i].Rows.Count; x++)
                    {
                        // No. is renumbered across groups: with groups of 100 and 50 readings, the
                        // second group's rows become 101 to 150.
                        string strLine = ((int)(dsRecordSet.Tables[i].Rows[x][0]) + iNo).ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][1].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][2].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][3].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[x][4].ToString();
                        sw.WriteLine(strLine);
                    }
                    iNo = iNo + dsRecordSet.Tables[i].Rows.Count;
                }
                sw.Close();
                // The .txt file is renamed to .csv; File.Move throws if a file of that name
                // already exists.
                string strCsvPath = Path.ChangeExtension(strTxtPath, "csv");
                File.Move(strTxtPath, strCsvPath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Click the DataGirdView row header to determine the time axis.
        /// </summary>
        private void dgvRecordGroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Every earlier tip, and the threshold text, is removed first.
            GraphPane ghpPane = zgcRecordCurve.GraphPane;
            ghpPane.GraphObjList.Clear();

            // Clicking the selected row again clears the selection and leaves no tip; any other
            // row gets a tip.
            if (iSelectedRowIndex != dgvRecordGroup.CurrentRow.Index)
            {
                iSelectedRowIndex = dgvRecordGroup.CurrentRow.Index;
                // The No. value is the reading's ordinal X position on the curve.
                double dXAxis = Convert.ToDouble(dgvRecordGroup.CurrentRow.Cells[0].Value);
                double dYAxis;
                string stryUnit;
                string stryAxis;
                if (bRecordUnit == true)
                {
                    stryUnit = "ºF";
                    dYAxis = Convert.ToDouble((dgvRecordGroup.CurrentRow.Cells[4]).Value);
                    stryAxis = (dgvRecordGroup.CurrentRow.Cells[4]).Value.ToString();
                }
                else
                {
                    stryUnit = "ºC";
                    dYAxis = Convert.ToDouble((dgvRecordGroup.CurrentRow.Cells[3]).Value);
                    stryAxis = (dgvRecordGroup.CurrentRow.Cells[3]).Value.ToString();
                }
                // The tip goes one major Y step above the point unless that reaches the top of the
                // scale, and then one step below: with Max 35 and step 5, a reading of 31 puts the
                // tip's top at 26 with the arrow pointing up to the point.
                if ((dYAxis + ghpPane.YAxis.Scale.MajorStep) < ghpPane.YAxis.Scale.Max)
                {
                    TextObj txt = new TextObj("No:" + dgvRecordGroup.CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + dgvRecordGroup.CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + dgvRecordGroup.CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + stryAxis + stryUnit,
                            dXAxis, dYAxis + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                    txt.Location.AlignH = AlignH.Center;
                    txt.Location.AlignV = AlignV.Bottom;
                    txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                    txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                    ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F,
                        dXAxis, dYAxis + ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                    arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                    arrow.Line.Width = 2.0F;
                    ghpPane.GraphObjList.Add(arrow);
                    ghpPane.GraphObjList.Add(txt);
                }
                else
                {
                    TextObj txt = new TextObj("No:" + dgvRecordGroup.CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + dgvRecordGroup.CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + dgvRecordGroup.CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + stryAxis + stryUnit,
                            dXAxis, dYAxis - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                    txt.Location.AlignH = AlignH.Center;
                    txt.Location.AlignV = AlignV.Top;
                    txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                    txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                    ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F,
                        dXAxis, dYAxis - ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                    arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                    arrow.Line.Width = 2.0F;
                    ghpPane.GraphObjList.Add(arrow);
                    ghpPane.GraphObjList.Add(txt);
                }
            }
            else
            {
                dgvRecordGroup.ClearSelection();
                iSelectedRowIndex = -1;
            }
            zgcRecordCurve.Refresh();
        }
        /// <summary>
        /// Mouse point in the graph.
        /// </summary> 
        private string zgcRecordCurve_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // iPt is the point's index within its curve; grid row iPt is the same reading, because
            // PaintCurve adds points in row order and the grid cannot be sorted.
            PointPair pt = curve[iPt];
            DataGridViewRow CurrentRow = dgvRecordGroup.Rows[iPt];
            GraphPane ghpPane = zgcRecordCurve.GraphPane;
            // Resting on a threshold line's point adds the threshold text back to the graph.
            if (pt.Y == dHighThresholdValue)
            {
                ghpPane.GraphObjList.Add(txbThreshold);
            }
            if (pt.Y == dLowThresholdValue)
            {
                ghpPane.GraphObjList.Add(txbThreshold);
            }
            if (bRecordUnit == true)
            {
                // The Y test picks out the temperature curve, whose points equal the row's value;
                // a threshold point passes only where the reading equals the threshold.
                if (pt.Y == (double)(CurrentRow.Cells[4]).Value)
                {
                    // bMouseOnPoint lets the status thread start the 3 s timer that removes this
                    // tip.
                    bMouseOnPoint = true;
                    ghpPane.GraphObjList.Clear();
                    double dXAxis = Convert.ToDouble(CurrentRow.Cells[0].Value);
                    double dYAxis = Convert.ToDouble(CurrentRow.Cells[4].Value);
                    // Placement follows the same rule as the tip drawn for a grid click.
                    if ((dYAxis + ghpPane.YAxis.Scale.MajorStep) < ghpPane.YAxis.Scale.Max)
                    {
                        TextObj txt = new TextObj("No:" + CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + CurrentRow.Cells[4].Value.ToString() + "ºF",
                            dXAxis, dYAxis + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txt.Location.AlignH = AlignH.Center;
                        txt.Location.AlignV = AlignV.Bottom;
                        txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F, dXAxis,
                            dYAxis + ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2.0F;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txt);
                    }
                    else
                    {
                        TextObj txt = new TextObj("No:" + CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + CurrentRow.Cells[4].Value.ToString() + "ºF",
                            dXAxis, dYAxis - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txt.Location.AlignH = AlignH.Center;
                        txt.Location.AlignV = AlignV.Top;
                        txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F, dXAxis,
                            dYAxis - ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2.0F;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txt);
                    }
                }
            }
            else
            {
                // Same as the Fahrenheit branch, using the ºC column.
                if (pt.Y == (double)(CurrentRow.Cells[3]).Value)
                {
                    bMouseOnPoint = true;
                    ghpPane.GraphObjList.Clear();
                    double dXAxis = Convert.ToDouble(CurrentRow.Cells[0].Value);
                    double dYAxis = Convert.ToDouble(CurrentRow.Cells[3].Value);
                    if ((dYAxis + ghpPane.YAxis.Scale.MajorStep) < ghpPane.YAxis.Scale.Max)
                    {
                        TextObj txt = new TextObj("No:" + CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + CurrentRow.Cells[3].Value.ToString() + "ºC",
                            dXAxis, dYAxis + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txt.Location.AlignH = AlignH.Center;
                        txt.Location.AlignV = AlignV.Bottom;
                        txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F, dXAxis,
                            dYAxis + ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2.0F;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txt);
                    }
                    else
                    {
                        TextObj txt = new TextObj("No:" + CurrentRow.Cells[0].Value.ToString() +
                            "\r\nDate:" + CurrentRow.Cells[1].Value.ToString() +
                            "\r\nTime:" + CurrentRow.Cells[2].Value.ToString() +
                            "\r\nTemp:" + CurrentRow.Cells[3].Value.ToString() + "ºC",
                            dXAxis, dYAxis - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txt.Location.AlignH = AlignH.Center;
                        txt.Location.AlignV = AlignV.Top;
                        txt.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txt.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90F);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15.0F, dXAxis,
                            dYAxis - ghpPane.YAxis.Scale.MajorStep, dXAxis, dYAxis);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2.0F;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txt);
                    }
                }
            }
            zgcRecordCurve.Refresh();
            return null;
        }

        /// <summary>
        /// Save raw data.
        /// </summary>
        private void tsrbtnSave_Click(object sender, EventArgs e)
        {
            // Runs RawDataSave on a thread and waits for it before confirming.
            Thread threadSave = new Thread(RawDataSave);
            threadSave.Start();
            threadSave.Join();
            MessageBox.Show(this, "Save successfully!",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Save the raw data into .bribevik files
        /// </summary>
        private void RawDataSave()
        {
            string strFileName;
            string strFilePath;
            // Named yyyyMMdd_HHmmss.bribevik in the raw-data folder; a second save within the same
            // second replaces the first.
            strFileName = DateTime.Now.Date.ToString("yyyyMMdd") 
                    + "_" + DateTime.Now.ToString("HHmmss") + ".bribevik";
            strFilePath = Path.Combine(strRawPath, strFileName);
            FileStream fsRawFile = new FileStream(strFilePath, FileMode.Create);
            StreamWriter swRawFile =
                new StreamWriter(fsRawFile, System.Text.Encoding.Default);

            // Each byte is written in decimal followed by a comma, so bytes 0, 72, 3 become
            // "0,72,3,"; the trailing comma yields the empty last piece that the open handlers
            // skip.
            foreach (byte data in list2byteReceiveData)
            {
                swRawFile.Write(data.ToString() + ",");
            }
            swRawFile.Close();
        }
        #endregion

        #region ShortCut
        /// <summary>
        /// Mouse click to change seleted node.
        /// </summary>
        private void tvwFileList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The clicked node is kept for the Delete menu and the double-click handler, which
            // read tndSelected rather than the tree's selection.
            tndSelected = e.Node;
            if (e.Node.Level == 0)
            {
                if (e.Button == MouseButtons.Right)
                    return;
            }
            else
            {
                // Only file nodes get the Delete context menu; the root has none.
                e.Node.ContextMenuStrip = cmsShortCut;// bind cmsShortCut to this node
            }
        }
        /// <summary>
        /// Delete the selected node file.
        /// </summary>
        private void 删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The node text is the file name without its extension, so adding .bribevik gives back
            // the file in the raw-data folder.
            string strSelectedFile = Path.Combine(strRawPath, tndSelected.Text + ".bribevik");
            DialogResult result = MessageBox.Show("Determine to delete this record file?", "Warning",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // The file, and then its node, are removed only after the user answers Yes.
                File.Delete(strSelectedFile);
                tndSelected.Remove();
            }
        }

        /// <summary>
        /// Mouse double click the node to display the file-content.
        /// </summary>
        private void tvwFileList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tvwFileList.SelectedNode.Level == 0)//double click "Data Records" node, return
            {
                return;
            }
            // Ends the status thread of the data shown before, so it does not read tables being
            // replaced; should the flag be set again first, it ends when the new thread starts.
            if (bSheetStatus)
            {
                bSheetStatus = false;
            }
            // From here the shown data comes from the file: StatusUpdate locks the device buttons
            // and puts the file name in the title.
            bDataFileOpened = true;
            tsrlblTotalSheet.Visible = true;
            tsrlblCurrentSheet.Visible = true;
            listReceiveData.Clear();
            string strSelectTxtPath = Path.Combine(strRawPath, tndSelected.Text + ".bribevik");
            strFileOpened = tndSelected.Text;
            tsrprgTransmission.Visible = true;
            // The file is read whole in the system's default code page and split at commas.
            StreamReader streamReader = new StreamReader(strSelectTxtPath, System.Text.Encoding.Default);
            string tempReceiveData = streamReader.ReadToEnd();
            streamReader.Close();
            string[] receivedata = tempReceiveData.Split(',');
            tsrprgTransmission.Maximum = receivedata.Length;
            for (int i = 0; i < receivedata.Length; i++)
            {
                // Empty pieces, such as the one after the final comma, are skipped; a piece that
                // is not a number or lies outside 0 to 255 makes byte.Parse throw.
                if (receivedata[i] != "")
                {
                    byte bytedata = byte.Parse(receivedata[i], System.Globalization.NumberStyles.Number);
                    listReceiveData.Add(bytedata);
                }
                tsrprgTransmission.Value = i;
            }
            // bConnectionCommmand is still clear, so this hide does not start a parse.
            tsrprgTransmission.Visible = false;
            // ParseHeader sets the group count, thresholds, unit and packet counts that
            // ProtocolParse needs.
            ParseHeader();
            iCurrentSheet = 0;
            bConnectionCommmand = true;
            // Flipping visibility, whichever way it stands, raises
            // tsrprgTransmission_VisibleChanged with the flag set, which parses the list just as
            // after a device transfer; here the bar turns visible, and PaintCurve hides it later.
            tsrprgTransmission.Visible = !tsrprgTransmission.Visible;
        }

        /// <summary>
        /// Open .bribevik file.
        /// </summary>
        private void tsrbtnOpen_Click(object sender, EventArgs e)
        {
            // Same path as double-clicking a file node, for a file picked from any folder; its
            // base name becomes strFileOpened for the title.
            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "BRIBEVIK Files(*.bribevik)|*.bribevik";
            opendlg.Multiselect = false;
            if (opendlg.ShowDialog() == DialogResult.OK)
            {
                // Ends the previous status thread, as the double-click handler does.
                if (bSheetStatus)
                {
                    bSheetStatus = false;
                }
                bDataFileOpened = true;
                tsrlblTotalSheet.Visible = true;
                tsrlblCurrentSheet.Visible = true;
                listReceiveData.Clear();
                strFileOpened = Path.GetFileNameWithoutExtension(opendlg.FileName);
                StreamReader streamReader = new StreamReader(opendlg.FileName, System.Text.Encoding.Default);
                string tempReceiveData = streamReader.ReadToEnd();
                streamReader.Close();
                string[] strData = tempReceiveData.Split(',');
                tsrprgTransmission.Maximum = strData.Length;
                for (int i = 0; i < strData.Length; i++)
                {
                    if (strData[i] != "")
                    {
                        byte bytedata = byte.Parse(strData[i], System.Globalization.NumberStyles.Number);
                        listReceiveData.Add(bytedata);
                    }
                    tsrprgTransmission.Value = i;
                }
                ParseHeader();
                iCurrentSheet = 0;
                bConnectionCommmand = true;
                // Either direction of the flip raises tsrprgTransmission_VisibleChanged, which
                // parses the file's bytes.
                tsrprgTransmission.Visible = !tsrprgTransmission.Visible;
            }
        }
        /// <summary>
        /// Parse header after opening .bribevik.
        /// </summary>
        private void ParseHeader()
        {
            // A file shorter than 65 bytes leaves the remaining head bytes at zero.
            byte[,] Packet0 = new byte[1, 65];
            for (int i = 0; (i < 65) && (i < listReceiveData.Count); i++)
            {
                Packet0[0, i] = listReceiveData[i];
            }
            // Same head layout as ParsePacket0, except that the record period is not read; a file
            // whose byte 1 is not "H" leaves every field as it was.
            if (Packet0[0, 1] == 0x48)      //"H"
            {
                iSheetNum = Packet0[0, 2] + (Packet0[0, 3] << 8);
                sHighThresholdValue = (short)((Packet0[0, 4] + 
                    Packet0[0, 5] * 256));
                sLowThresholdValue = (short)((Packet0[0, 6] + 
                    Packet0[0, 7] * 256));
                dLowThresholdValue = sLowThresholdValue / 10.0;
                dHighThresholdValue = sHighThresholdValue / 10.0;
                if (Packet0[0, 16] == 1)
                {
                    bRawUnit = true;
                    bRecordUnit = true;
                }
                else
                {
                    bRawUnit = false;
                    bRecordUnit = false;                    
                }
                // Same packet counts as for a device transfer; ProtocolParse still limits them to
                // the packets actually present.
                iHeadNum = (iSheetNum - 2 + 3) / 4 + 1;
                uiStopAddress = Packet0[0, 24] + ((uint)Packet0[0, 25] << 8) + ((uint)Packet0[0, 26] << 16) +
                        ((uint)Packet0[0, 27] << 24);
                iRecordNum = (int)((uiStopAddress - 0x2000 + 61) / 62);
                iPacketNum = iHeadNum + iRecordNum;
            }
        }
        /// <summary>
        /// Change the setting status for high and low threshold and also the displaying of figure.
        /// </summary>
        private void tsrbtnThreshold_Click(object sender, EventArgs e)
        {
            // The button text is the toggle's state, and it is also set when a data set is parsed.
            if (tsrbtnThreshold.Text == "Show Threshold Line")
            {
                tsrbtnThreshold.Text = "Hide Threshold Line";
                zgcRecordCurve.GraphPane.CurveList["High Temperature Alarm"].IsVisible = true;
                zgcRecordCurve.GraphPane.CurveList["Low Temperature Alarm"].IsVisible = true;
                zgcRecordCurve.GraphPane.GraphObjList.Add(txbThreshold);
            }
            else if (tsrbtnThreshold.Text == "Hide Threshold Line")
            {
                tsrbtnThreshold.Text = "Show Threshold Line";
                zgcRecordCurve.GraphPane.CurveList["High Temperature Alarm"].IsVisible = false;
                zgcRecordCurve.GraphPane.CurveList["Low Temperature Alarm"].IsVisible = false;
                // Hiding clears every graph object, hover tips included.
                zgcRecordCurve.GraphPane.GraphObjList.Clear();
            }
            zgcRecordCurve.Refresh();
        }
        /// <summary>
        /// Closing validates the shown boxes only. Mono's close validates every child, so the
        /// boxes of the hidden configuration panel would complain; Windows' validates the focused
        /// box, which is never on a hidden panel.
        /// </summary>
        public override bool ValidateChildren()
        {
            return ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible);
        }
        /// <summary>
        /// Form closing alert.
        /// </summary>
        private void frmTemperatureRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No is the default button, so pressing Enter keeps the form open.
            DialogResult result = MessageBox.Show(
                   "Determine to exit?",
                   "Inquiry",
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Warning,
                   MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // Ends the status thread's loop.
                bSheetStatus = false;
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Pro Function
        /// <summary>
        /// Configure the device.
        /// </summary>
        private void tsrbtnConfiguration_Click(object sender, EventArgs e)
        {
            // Shows the configuration panel and sets the clock picker to the current time each
            // time it opens.
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }       
            pnlConfiguration.Visible = true;
            tvwFileList.Visible = false;
            dgvRecordGroup.Visible = false;
            tlpSearch.Visible = false;
            tsrlblPanel1Caption.Text = "Configuration";
            dtConfiguration.Value = DateTime.Now;
            // Until a configuration echo has been seen, the fields are reloaded from the last
            // head, so thresholds 300 and -200 show as 30 and -20. The unit is set first, since
            // changing it clears the three boxes.
            if (!bConfigurationSuccess)
            {
                if (bRawUnit == true)
                {
                    cmbTemperature.SelectedIndex = 1;
                    lblHighUnit.Text = "ºF";
                    lblLowUnit.Text = "ºF";
                }
                else
                {
                    cmbTemperature.SelectedIndex = 0;
                    lblHighUnit.Text = "ºC";
                    lblLowUnit.Text = "ºC";
                }
                // The dSet fields are filled as well, so Setting can be pressed without retyping
                // anything.
                dSetHighThreshold = sHighThresholdValue / 10.0;
                txtHighAlarm.Text = dSetHighThreshold.ToString();
                dSetLowThreshold = sLowThresholdValue / 10.0;
                txtLowAlarm.Text = dSetLowThreshold.ToString();
                usSetPeriod = usCurrentPeriod;
                txtInterval.Text = usCurrentPeriod.ToString();
            }
        }

        /// <summary>
        /// Search in the record data where includes appointed date. 
        /// </summary>
        private void tsrbtnSearch_Click(object sender, EventArgs e)
        {
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }
            tlpSearch.Visible = true;
            // The designer gives the search table a fixed position; docking it makes it fill the
            // panel.
            tlpSearch.Dock = DockStyle.Fill;
            tvwFileList.Visible = false;
            dgvRecordGroup.Visible = false;
            pnlConfiguration.Visible = false;
            tsrlblPanel1Caption.Text = "Search";
            
        }

        /// <summary>
        /// List all of groups. 
        /// </summary>
        private void btnListTable_Click(object sender, EventArgs e)
        {
            // Lists every group as "n. table name" for double-clicking; bSearchSuccess is cleared
            // so that opening one selects no rows, and the final assignment leaves no item
            // selected.
            lstResult.Items.Clear();
            bSearchSuccess = false;
            for (int i = 0; i < iSheetNum; i++)
            {
                lstResult.Items.Add((i + 1).ToString() + ". " + dsRecordSet.Tables[i].TableName);
                lstResult.SelectedIndex = lstResult.Items.Count - 1;
            }
            lstResult.SelectedIndex = -1;
        }
        /// <summary>
        /// Mouse double click the result list to display the datagridview and curve.
        /// </summary>
        private void lstResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double-click on an item has any effect.
            int index = this.lstResult.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                tlpSearch.Visible = false;
                dgvRecordGroup.Visible = true;
                string strTableName = lstResult.Items[index].ToString();
                // The text after the first space is the table name, since each item begins with
                // "n. ".
                strTableName = strTableName.Substring(strTableName.IndexOf(' ') + 1, 
                    strTableName.Length - strTableName.IndexOf(' ') - 1);
                // If no table has that name, iCurrentSheet keeps its value.
                for (int i = 0; i < iSheetNum; i++)
                {
                    if (dsRecordSet.Tables[i].TableName == strTableName)
                    {
                        iCurrentSheet = i;
                        break;
                    }
                }
                zgcRecordCurve.GraphPane.GraphObjList.Clear();
                dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
                GridColumnsInitialise();
                // After a date search, rows of the picked day are selected and the first of them
                // is scrolled into view; No. - 1 is the row index because No. counts from 1 and
                // the grid is unsorted.
                if (bSearchSuccess)
                {
                    string strTimeIndex = dtpSearch.Value.ToString("yyyy-MM-dd");
                    DataRow[] blocks = dsRecordSet.Tables[iCurrentSheet].Select("Date='" + strTimeIndex + "'");                  
                    dgvRecordGroup.ClearSelection();  
                    // MultiSelect stays on after this.
                    dgvRecordGroup.MultiSelect = true;
                    bool bRowChange = true;
                    foreach (DataRow tmprow in blocks)                   
                    {                        
                        dgvRecordGroup.Rows[(int)tmprow["No."] - 1].Selected = true;
                        if (bRowChange)
                        {
                            bRowChange = false;
                            dgvRecordGroup.FirstDisplayedScrollingRowIndex = (int)tmprow["No."] - 1;
                            dgvRecordGroup.CurrentCell = dgvRecordGroup.Rows[(int)tmprow["No."] - 1].Cells[0];
                        }
                    }                   
                }
                // As with Next Group, the button stays off until PaintCurve ends.
                tsrbtnSwitch.Enabled = false;
                bPaintProcess = true;
                ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve), null);
            }
        }

        /// <summary>
        /// Search by the specific date.
        /// </summary>
        private void btnSearchTable_Click(object sender, EventArgs e)
        {
            // Compares by day: each table name is split at "--", and cutting each half at its last
            // "_" leaves the start and end dates, so a group that runs from one day into the next
            // matches either day.
            string strTimeIndex = dtpSearch.Value.ToString("yyyy-MM-dd");
            int iSearchNum = 0;
            lstResult.Items.Clear();
            for (int i = 0; i < iSheetNum; i++)
            {
                string[] array;
                array = dsRecordSet.Tables[i].TableName.Split(new string[]{"--"},StringSplitOptions.RemoveEmptyEntries);
                DateTime dtStart = Convert.ToDateTime(array[0].Remove(array[0].LastIndexOf('_')));
                DateTime dtEnd = Convert.ToDateTime(array[1].Remove(array[1].LastIndexOf('_')));
                DateTime dtSearch = Convert.ToDateTime(strTimeIndex);
                if ((DateTime.Compare(dtStart, dtSearch) <= 0) && (DateTime.Compare(dtSearch, dtEnd) <= 0))     
                {
                    iSearchNum++;
                    lstResult.Items.Add(iSearchNum.ToString() + ". " + dsRecordSet.Tables[i].TableName);
                    lstResult.SelectedIndex = lstResult.Items.Count - 1;
                }
            }
            // bSearchSuccess is set only when at least one group matched; otherwise the list has
            // already been cleared.
            if (lstResult.Items.Count == 0)
            {
                MessageBox.Show("No record includes the required time, please search again!",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bSearchSuccess = true;
        }
        /// <summary>
        /// Change the unit and set values.
        /// </summary>
        private void cmbTemperature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the unit clears the three boxes, so values typed for one unit are not sent
            // under the other; Setting refuses empty boxes.
            if (cmbTemperature.SelectedIndex == 0)//Celsius
            {
                lblHighUnit.Text = "ºC";
                lblLowUnit.Text = "ºC";
            }
            else if (cmbTemperature.SelectedIndex == 1)//Fahrenheit
            {
                lblHighUnit.Text = "ºF";
                lblLowUnit.Text = "ºF";
            }
            txtHighAlarm.Text = "";
            txtLowAlarm.Text = "";
            txtInterval.Text = "";
        }

        /// <summary>
        /// Delete all record data. 
        /// </summary>
        private void tsrbtnDelete_Click(object sender, EventArgs e)
        {
            // No is the default button.
            DialogResult result = MessageBox.Show("Determine to Delete All stored data?", 
                "Empty Memory",MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // With the stop address back at 0x2000 the memory counts as empty, so a later
                // configuration echo reports the full remaining recording time.
                uiStopAddress = 0x000000 + 0x2000;
                byte[] tmpdata = new byte[iHidPacketSize];
                tmpdata[1] = 0x43; //C
                // The command is copied into btSendData so ParsePacket0 can match the device's
                // echo.
                tmpdata.CopyTo(btSendData, 0);
                usbHidDevice.SpecifiedDevice.SendData(tmpdata);
            }            
        }
        /// <summary>
        /// High threshold value limitiation.
        /// </summary>
        private void txtHighAlarm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, Backspace, Enter, '-' and '.'; any other key is blocked with a
            // message. The range is checked on KeyUp.
            if ((e.KeyChar != '\b') && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != '\r')&&
                (e.KeyChar != '-') && (e.KeyChar != '.'))
            {
                MessageBox.Show("Only numbers can be typed.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Handled = true;
            }
        }

        /// <summary>
        /// High threshold value and accurate to 1.
        /// </summary>
        private void txtHighAlarm_KeyUp(object sender, KeyEventArgs e)
        {
            // A lone "-" is the start of a negative number and is left alone.
            if (txtHighAlarm.Text != "-")
            {
                double dTempValue = 0;
                bool bLimitSuccess = double.TryParse(txtHighAlarm.Text, out dTempValue);
                if (bLimitSuccess)
                {
                    // The two ranges cover the same temperatures: -30 ºC is -22 ºF, and 80 ºC is
                    // 80 × 1.8 + 32 = 176 ºF.
                    if (cmbTemperature.SelectedIndex == 1)
                    {
                        if ((dTempValue > 176) || (dTempValue < (-22)))
                        {
                            MessageBox.Show("Only number from -22~176 can be typed, at most one decimal.",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtHighAlarm.Text = "";
                        }
                        else
                        {
                            // Stored rounded to one decimal, so 25.36 becomes 25.4, while the box
                            // keeps the typed text.
                            dSetHighThreshold = Math.Round(dTempValue, 1);
                        }
                        return;
                    }
                    if (cmbTemperature.SelectedIndex == 0)
                    {
                        if ((dTempValue > 80) || (dTempValue < (-30)))
                        {
                            MessageBox.Show("Only number from -30~80 can be typed, at most one decimal",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtHighAlarm.Text = "";
                        }
                        else
                        {
                            dSetHighThreshold = Math.Round(dTempValue, 1);
                        }
                        return;
                    }
                }
                else
                {
                    // Text that is not a number, such as "1.2.", is cleared.
                    txtHighAlarm.Text = "";
                }
            }
        }

        /// <summary>
        /// Low threshold value limitiation.
        /// </summary>
        private void txtLowAlarm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != '\b') && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != '\r') &&
                (e.KeyChar != '-') && (e.KeyChar != '.'))
            {
                MessageBox.Show("Only numbers can be typed.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Determine which unit should change and judge whether low than high threshold.
        /// </summary>
        private void txtLowAlarm_KeyUp(object sender, KeyEventArgs e)
        {
            // Same checks as for the high box; the comparison with the high value is made in
            // btnConfiguration_Click.
            if (txtLowAlarm.Text != "-")
            {
                double dTempValue = 0;
                bool bLimitSuccess = double.TryParse(txtLowAlarm.Text, out dTempValue);
                if (bLimitSuccess)
                {
                    if (cmbTemperature.SelectedIndex == 1)
                    {
                        if ((dTempValue > 176) || (dTempValue < (-22)))
                        {
                            MessageBox.Show("Only number from -22~176 can be typed, at most one decimal",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtLowAlarm.Text = "";
                        }
                        else
                        {
                            dSetLowThreshold = Math.Round(dTempValue, 1);
                        }
                        return;
                    }
                    if (cmbTemperature.SelectedIndex == 0)
                    {
                        if ((dTempValue > 80) || (dTempValue < (-30)))
                        {
                            MessageBox.Show("Only number from -30~80 can be typed, at most one decimal",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtLowAlarm.Text = "";
                        }
                        else
                        {
                            dSetLowThreshold = Math.Round(dTempValue, 1);
                        }
                        return;
                    }
                }
                else
                {
                    txtLowAlarm.Text = "";
                }
            }
        }
        /// <summary>
        /// Record interval limitiation.
        /// </summary>
        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, Backspace and Enter are allowed.
            if ((e.KeyChar != '\b') && (!char.IsDigit(e.KeyChar))&& (e.KeyChar != '\r'))
            {
                MessageBox.Show("Only positive integer from 2~65535 can be typed.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Make the record interval less than 65535.
        /// </summary>
        private void txtInterval_KeyUp(object sender, KeyEventArgs e)
        {
            int iRecordInterval = 0;
            // Values above 65535 would not fit the two-byte period; the lower bound of 2 is
            // checked when the box loses focus.
            bool bLimitSuccess = int.TryParse(txtInterval.Text, out iRecordInterval);
            if (bLimitSuccess)
            {
                if ((iRecordInterval > 65535)||(iRecordInterval < 0))
                {
                    MessageBox.Show("Only positive integer from 2~65535 can be typed.",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtInterval.Text = "";
                }
                else
                {
                    usSetPeriod = (ushort)(iRecordInterval);
                }
            }
            else
            {
                // An empty box also lands here and stays empty; usSetPeriod then keeps its last
                // value.
                txtInterval.Text = "";
            }
        }

        /// <summary>
        /// Record interval judgement.
        /// </summary>
        private void txtInterval_Validated(object sender, EventArgs e)
        {
            // Tests usSetPeriod, the last accepted value, not the text in the box.
            if (usSetPeriod < 2)
            {
                MessageBox.Show("Only positive integer from 2~65535 can be typed.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtInterval.Text = "";
            }
        }

        /// <summary>
        /// Submit the configuration and sent it to the device.
        /// </summary>
        private void btnConfiguration_Click(object sender, EventArgs e)
        {
            // Empty boxes block sending; the numbers sent come from the dSet fields that the KeyUp
            // handlers keep.
            if ((txtHighAlarm.Text == "") || (txtLowAlarm.Text == "") || (txtInterval.Text == ""))
            {
                MessageBox.Show("Please type all parameters!",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (dSetHighThreshold < dSetLowThreshold)
            {
                MessageBox.Show("The temperature upper limit value can not smaller than the temperature lower limit value, please check and then type again.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtHighAlarm.Text = "";
                txtLowAlarm.Text = "";
                return;
            }
            // Thresholds go out as signed tenths in the machine's byte order, little-endian on the
            // usual machines: 30.5 gives 305, bytes 0x31, 0x01.
            short sTempDataHigh = (short)(dSetHighThreshold * 10);
            byte[] btHigh = BitConverter.GetBytes(sTempDataHigh);
            short sTempDataLow = (short)(dSetLowThreshold * 10);
            byte[] btLow = BitConverter.GetBytes(sTempDataLow);
            byte[] btPeriod = BitConverter.GetBytes(usSetPeriod);
            // Packet layout: 1 "W", 2-3 high, 4-5 low, 6-7 period, 8 years after 2000, 9 month, 10
            // day, 11 day of week (Sunday 0), 12-14 hour, minute and second, 15 unit (0 ºC, 1 ºF).
            byte[] tmpdata = new byte[iHidPacketSize];
            tmpdata[1] = 0x57; //"W"
            tmpdata[2] = btHigh[0];
            tmpdata[3] = btHigh[1];
            tmpdata[4] = btLow[0];
            tmpdata[5] = btLow[1];
            tmpdata[6] = btPeriod[0];
            tmpdata[7] = btPeriod[1];
            tmpdata[8] = (byte)(dtConfiguration.Value.Year - 2000);
            tmpdata[9] = (byte)(dtConfiguration.Value.Month);
            tmpdata[10] = (byte)(dtConfiguration.Value.Day);
            tmpdata[11] = (byte)(dtConfiguration.Value.DayOfWeek);
            tmpdata[12] = (byte)(dtConfiguration.Value.Hour);
            tmpdata[13] = (byte)(dtConfiguration.Value.Minute);
            tmpdata[14] = (byte)(dtConfiguration.Value.Second);
            if (cmbTemperature.SelectedIndex == 0)//Celsius
            {
                tmpdata [15] = 0;
            }
            else if (cmbTemperature.SelectedIndex == 1)//Fahrenheit
            {
                tmpdata[15] = 1;
            }
            // Kept in btSendData so ParsePacket0 recognises the identical echo and reports the
            // expected recording time from bytes 6-7.
            tmpdata.CopyTo(btSendData, 0);
            usbHidDevice.SpecifiedDevice.SendData(tmpdata);
        }
        #endregion

        #region Some buttons
        /// <summary>
        /// Stop to display the current data and return back to the initial UI.
        /// </summary>
        private void tsrbtnStop_Click(object sender, EventArgs e)
        {
            // Connect is enabled whatever the device state, since its handler checks for the
            // device.
            tsrbtnConnection.Enabled = true;
            bDataFileOpened = false;
            bConnectionSuccessful = false;
            UI_Initialise();
            // Ends the status thread, which then resets the status bar and re-enables Open and
            // Files List.
            bSheetStatus = false;
            // With the units cleared, Configure defaults to ºC and the next data set starts in its
            // own unit.
            bRawUnit = false;
            bRecordUnit = false;
            zgcRecordCurve.Visible = false;
            picBackground.Visible = true;
            this.Text = "Data Logger-T";
        }

        /// <summary>
        /// Switches the shown unit while the status label shows a unit; it compares against the
        /// exact texts StatusUpdate writes, so a change to either text needs the same change in
        /// both places.
        /// </summary>
        private void tsrlblCurrentStatus_Click(object sender, EventArgs e)
        {
            if ((tsrlblCurrentStatus.Text != "Tempearture Unit: Fahrenheit") &&
                (tsrlblCurrentStatus.Text != "Temperature Unit: Celsius"))
            {
                return;
            }
            if (tsrlblCurrentStatus.Text == "Tempearture Unit: Fahrenheit")
            {
                tsrlblCurrentStatus.Text = "Temperature Unit: Celsius";
                bRecordUnit = false;
                // Thresholds are held raw in tenths of the device's unit: raw Fahrenheit 860 is
                // 86.0 ºF and becomes (86 - 32) / 1.8 = 30.0 ºC.
                if (bRawUnit)
                {
                    dLowThresholdValue = sLowThresholdValue / 10.0;
                    dLowThresholdValue = (dLowThresholdValue - 32) / (9.0 / 5.0);
                    dLowThresholdValue = Math.Round(dLowThresholdValue, 1);
                    dHighThresholdValue = sHighThresholdValue / 10.0;
                    dHighThresholdValue = (dHighThresholdValue - 32) / (9.0 / 5.0);
                    dHighThresholdValue = Math.Round(dHighThresholdValue, 1);
                }
                else
                {
                    dLowThresholdValue = sLowThresholdValue / 10.0;
                    dHighThresholdValue = sHighThresholdValue / 10.0;
                }
            }
            else
            {
                tsrlblCurrentStatus.Text = "Tempearture Unit: Fahrenheit";
                bRecordUnit = true;
                // Raw Celsius 300 is 30.0 ºC and becomes 30 × 1.8 + 32 = 86.0 ºF.
                if (bRawUnit)
                {
                    dLowThresholdValue = sLowThresholdValue / 10.0;
                    dHighThresholdValue = sHighThresholdValue / 10.0;
                }
                else
                {
                    dLowThresholdValue = sLowThresholdValue / 10.0;
                    dLowThresholdValue = dLowThresholdValue * (9.0 / 5.0) + 32;
                    dLowThresholdValue = Math.Round(dLowThresholdValue, 1);
                    dHighThresholdValue = sHighThresholdValue / 10.0;
                    dHighThresholdValue = dHighThresholdValue * (9.0 / 5.0) + 32;
                    dHighThresholdValue = Math.Round(dHighThresholdValue, 1);
                }
            }
            // Swaps the visible temperature column; the status thread picks up the new unit for
            // its labels and statistics on its next pass.
            if (bRecordUnit == true)
            {
                dgvRecordGroup.Columns[3].Visible = false;
                dgvRecordGroup.Columns[4].Visible = true;
            }
            else
            {
                dgvRecordGroup.Columns[3].Visible = true;
                dgvRecordGroup.Columns[4].Visible = false;
            }
            // Repaints using the other column and the converted thresholds.
            ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve), null);
        }
        #endregion

    }
}
