/*
 * Checks the form's rules end to end through a Session. Each test writes logger memory built by
 * Memory.Build or Memory.Sample, drives the form's private handlers by name, and then reads
 * fields, status labels, the grid, the graph pane and the captured message box texts. Readings are
 * signed tenths of a degree, and a download yields one DataTable per group. The Configure tests
 * check the command bytes and each input check. The other tests cover the unit switch, an empty
 * group, the date search and save-then-open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace resize.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the memory layout, the Configure command and its checks, the unit
    /// switch, the date search and the raw save.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds one group tuple of start time, period in seconds and raw readings. The start is
        /// six o'clock on the given day, and the period is always 5 s.
        /// </summary>
        static (DateTime, ushort, short[]) Group(int day, params short[] readings)
        {
            return (new DateTime(2026, 11, day, 6, 0, 0), (ushort)5, readings);
        }

        /// <summary>
        /// Several memory layouts are downloaded in one session, so each pass must stop and end the
        /// status thread before the next one is written.
        /// </summary>
        [Fact]
        public void HeadPacketsHoldTwoGroupsThenFourAPacket()
        {
            using (Session session = new Session())
            {
                // Pairs each group count with its expected number of head packets. The first
                // packet holds two groups and each later one holds four. So 3 groups need 2
                // packets, and 7 groups need 3, because 2 + 4 = 6 is short by one.
                foreach ((int groups, int heads) in new[] { (1, 1), (2, 1), (3, 2), (7, 3) })
                {
                    // Group s holds the readings s*10 and s*10+1, so the table must show s and s +
                    // 0.1 degrees.
                    session.WriteMemory(Memory.Build(300, -50, 10, 0,
                        Enumerable.Range(0, groups).Select(s => Group(s + 1, (short)(s * 10), (short)(s * 10 + 1))).ToArray()));
                    // After the previous pass's Stop, the Start button has to be enabled again
                    // before the new memory can be downloaded.
                    session.WaitFor(() => session.Get<ToolStripButton>("tsrbtnConnection").Enabled);
                    session.Download();
                    Assert.Equal(heads, session.Get<int>("iHeadNum"));
                    DataSet records = session.Get<DataSet>("dsRecordSet");
                    Assert.Equal(groups, records.Tables.Count);
                    for (int s = 0; s < groups; s++)
                    {
                        Assert.Equal(new[] { s * 1.0, s + 0.1 }, records.Tables[s].Rows.Cast<DataRow>().Select(row => (double)row[3]));
                        // Each group gets its own start day, so the date column tells whether the
                        // tables come out in memory order.
                        Assert.Equal(String.Format("2026-11-{0:00}", s + 1), records.Tables[s].Rows[0][1]);
                    }
                    // Stopping and ending the status thread resets the status bar to "Total
                    // Groups:", and WaitShown relies on that reset in the next pass.
                    session.Call("tsrbtnStop_Click");
                    session.EndStatusThread();
                }
            }
        }

        [Fact]
        public void ReadingsCrossPacketsKeepTheirSignAndTakeStartPlusPeriods()
        {
            // Forty readings from -740 to 703 in steps of 37 are enough to span several packets,
            // and they include negative values to test the sign.
            short[] readings = Enumerable.Range(0, 40).Select(i => (short)((i - 20) * 37)).ToArray();
            DateTime start = new DateTime(2026, 12, 31, 23, 50, 0);
            // The start is ten minutes before midnight at a year's end, so the times cross both
            // the day and the year.
            using (Session session = new Session(Memory.Build(300, -50, 10, 0, (start, 45, readings))))
            {
                session.Download();
                DataTable table = session.Get<DataSet>("dsRecordSet").Tables[0];
                Assert.Equal(40, table.Rows.Count);
                for (int i = 0; i < 40; i++)
                {
                    DateTime time = start.AddSeconds(45 * i);
                    // A row holds its 1-based index, the date, the time, Celsius and Fahrenheit.
                    // For example, the raw reading -740 gives -74.0 °C and -74 × 1.8 + 32 = -101.2
                    // °F.
                    Assert.Equal(new object[] { i + 1, time.ToString("yyyy-MM-dd"), time.ToString("HH:mm:ss"),
                        Math.Round(readings[i] / 10.0, 1), Math.Round(readings[i] * 1.8 / 10.0 + 32, 1) }, table.Rows[i].ItemArray);
                }
                // The name ends at the start plus 40 periods rather than 39: 40 × 45 s = 1800 s,
                // which is 30 minutes after the start and one interval past the last row.
                Assert.Equal("2026-12-31_23:50:00 -- 2027-01-01_00:20:00", table.TableName);
            }
        }

        [Fact]
        public void ConfigureSendsTenthsIntervalClockAndUnitAndTellsTheRecordingTime()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                // Configure is only pressed once the status shows Ready.
                session.WaitFor(() => session.Status("tsrlblCurrentStatus") == "Ready");
                session.Call("tsrbtnConfiguration_Click");
                // Index 1 is the Fahrenheit unit, so the alarms typed below are Fahrenheit values.
                session.Get<ComboBox>("cmbTemperature").SelectedIndex = 1;
                JobTests.Type("txtHighAlarm", "95.5", session);
                JobTests.Type("txtLowAlarm", "-4", session);
                JobTests.Type("txtInterval", "10", session);
                session.Get<DateTimePicker>("dtConfiguration").Value = new DateTime(2031, 6, 14, 14, 30, 45);
                // The expected recording time follows from the stop address. (0x020000 − 0x010000)
                // / 2 = 32768 two-byte readings, and 32768 × 10 s = 327680 s, which is 3 days 19 h
                // 1 min 20 s.
                session.Set("uiStopAddress", 0x010000u);
                session.Call("btnConfiguration_Click");
                session.WaitFor(() => session.Messages.Count == 1);
                Assert.Equal("Setting successfully, the device is expected to record data for 3day 19hour 1minute 20second!",
                    session.Messages[0]);
                byte[] command = session.Get<byte[]>("btSendData");
                // The bytes are checked in order. 0xBB,0x03 is 955, which is 95.5 in tenths,
                // stored low byte first. 0xD8,0xFF is -40, meaning -4.0. Next come the interval
                // 10,0, then the year less 2000, the month and the day. The 6 that follows is the
                // picked date's DayOfWeek value, and hour, minute, second and the unit 1 close the
                // command.
                Assert.Equal(new byte[] { 0, 0x57, 0xBB, 0x03, 0xD8, 0xFF, 10, 0, 31, 6, 14, 6, 14, 30, 45, 1 }, command.Take(16));
                // The configured unit must also land in byte 16 of the memory file.
                Assert.Equal(1, session.ReadMemory()[16]);

                // With the stop address at 0x020000 no readings are left, so the form reports full
                // memory instead of a time.
                session.Set("uiStopAddress", 0x020000u);
                session.Call("btnConfiguration_Click");
                session.WaitFor(() => session.Messages.Count == 2);
                Assert.Equal("Memory is full now, please consider to delete the stored data!", session.Messages[1]);
            }
        }

        [Fact]
        public void ConfigurationBoxesCheckKeysRangesAndTheWholeSetting()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Call("tsrbtnConfiguration_Click");
                TextBox high = session.Get<TextBox>("txtHighAlarm");
                // A letter is refused in an alarm box, and a minus sign is refused in the interval
                // box. Each refusal marks the key handled and shows one message.
                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                session.Call("txtHighAlarm_KeyPress", high, letter);
                Assert.True(letter.Handled);
                KeyPressEventArgs minus = new KeyPressEventArgs('-');
                session.Call("txtInterval_KeyPress", session.Get<TextBox>("txtInterval"), minus);
                Assert.True(minus.Handled);
                Assert.Equal(new[] { "Only numbers can be typed.", "Only positive integer from 2~65535 can be typed." }, session.Messages);

                // In Celsius the limits are -30 to 80, so 80.1 is cleared. Switched to Fahrenheit
                // they become -22 to 176, which are 80 °C and -30 °C converted, so 176 passes and
                // -22.1 is cleared.
                JobTests.Type("txtHighAlarm", "80.1", session);
                Assert.Equal("", high.Text);
                session.Get<ComboBox>("cmbTemperature").SelectedIndex = 1;
                JobTests.Type("txtHighAlarm", "176", session);
                Assert.Equal("176", high.Text);
                JobTests.Type("txtLowAlarm", "-22.1", session);
                Assert.Equal("", session.Get<TextBox>("txtLowAlarm").Text);
                Assert.Equal(new[] { "Only number from -30~80 can be typed, at most one decimal",
                    "Only number from -22~176 can be typed, at most one decimal" }, session.Messages.Skip(2));

                // The interval is only range-checked on validation, and 1 is below the minimum of
                // 2.
                JobTests.Type("txtInterval", "1", session);
                session.Call("txtInterval_Validated");
                Assert.Equal("", session.Get<TextBox>("txtInterval").Text);
                Assert.Equal("Only positive integer from 2~65535 can be typed.", session.Messages[4]);

                // Pressing Configure with every box empty only asks for all parameters.
                session.Call("btnConfiguration_Click");
                Assert.Equal("Please type all parameters!", session.Messages[5]);
                // A high alarm of 50 below a low alarm of 60 is refused.
                JobTests.Type("txtHighAlarm", "50", session);
                JobTests.Type("txtLowAlarm", "60", session);
                JobTests.Type("txtInterval", "30", session);
                session.Call("btnConfiguration_Click");
                Assert.StartsWith("The temperature upper limit value can not smaller", session.Messages[6]);
                Assert.Equal("", high.Text);
                // Seven messages means no success message was added. The stored high alarm of 300
                // tenths is unchanged, so nothing was written to memory.
                Assert.Equal(7, session.Messages.Count);
                Assert.Equal(300, BitConverter.ToInt16(session.ReadMemory(), 4));
            }
        }

        [Fact]
        public void UnitSwitchConvertsTheAlarmsOfAFahrenheitLogger()
        {
            // A logger set to Fahrenheit has alarms of 77.0 and 14.0 and readings of 70.0 and 75.2
            // °F.
            using (Session session = new Session(Memory.Build(770, 140, 10, 1, Group(1, 700, 752))))
            {
                session.Download();
                Assert.Equal("Tempearture Unit: Fahrenheit", session.Status("tsrlblCurrentStatus"));
                Assert.True(session.Grid.Columns[4].Visible);
                // The second reading, 75.2 °F, is shown as (75.2 − 32) / 1.8 = 24.0 °C next to its
                // raw value.
                Assert.Equal(new object[] { 24.0, 75.2 }, session.Get<DataSet>("dsRecordSet").Tables[0].Rows[1].ItemArray.Skip(3));
                session.Call("tsrlblCurrentStatus_Click");
                // The first click converts the alarms to Celsius: 77 °F becomes 25 °C and 14 °F
                // becomes -10 °C. A second click must bring back the exact Fahrenheit values.
                Assert.Equal(25.0, session.Get<double>("dHighThresholdValue"));
                Assert.Equal(-10.0, session.Get<double>("dLowThresholdValue"));
                Assert.True(session.Grid.Columns[3].Visible);
                session.WaitFor(() => session.Pane.YAxis.Title.Text == "Temperature(ºC)");
                Assert.Equal(24.0, session.Pane.CurveList["Temperature Records"].Points[1].Y);
                session.Call("tsrlblCurrentStatus_Click");
                Assert.Equal(77.0, session.Get<double>("dHighThresholdValue"));
                Assert.Equal(14.0, session.Get<double>("dLowThresholdValue"));
                session.WaitFor(() => session.Pane.YAxis.Title.Text == "Temperature(ºF)");
            }
        }

        [Fact]
        public void UnitSwitchedTwiceWhilePaintingLeavesOneCurve()
        {
            // With one hundred readings the repaint lasts long enough for the second click to
            // arrive while the first is still painting.
            short[] readings = Enumerable.Range(0, 100).Select(i => (short)(i * 3)).ToArray();
            using (Session session = new Session(Memory.Build(300, -50, 10, 0, (new DateTime(2026, 12, 1), 30, readings))))
            {
                session.Download();
                ToolStripProgressBar progress = session.Get<ToolStripProgressBar>("tsrprgTransmission");
                session.Call("tsrlblCurrentStatus_Click");
                session.Call("tsrlblCurrentStatus_Click");
                session.WaitFor(() => progress.Visible);
                session.WaitFor(() => !progress.Visible);
                // The second paint waits for the first and then runs as long.
                session.Pump(2000);
                session.WaitFor(() => !progress.Visible);
                // After two switches the one curve list must hold each reading once, in Celsius,
                // with no points left from the in-between Fahrenheit paint.
                Assert.Equal(readings.Select(reading => reading / 10.0),
                    session.Get<ZedGraph.PointPairList>("pplTemperature").Select(point => point.Y));
                Assert.Equal("Temperature(ºC)", session.Pane.YAxis.Title.Text);
            }
        }

        [Fact]
        public void AGroupWithNoReadingsIsShownEmpty()
        {
            // The first group has no readings, and the second holds 21.5 and 22.0.
            using (Session session = new Session(Memory.Build(300, -50, 10, 0, Group(1), Group(2, 215, 220))))
            {
                session.Download();
                Assert.Equal("Total Groups: 2", session.Status("tsrlblTotalSheet"));
                Assert.Equal(0, session.Grid.Rows.Count);
                Assert.Equal(0, session.Pane.CurveList["Temperature Records"].Points.Count);
                // Switching to the second group paints its two points, and the statistics show
                // their maximum and minimum.
                session.Call("tsrbtnSwitch_Click");
                session.WaitShown();
                session.WaitFor(() => session.Status("tsrlblStatistic") == " Maximum: 22, Minimum: 21.5");
                Assert.Equal(2, session.Pane.CurveList["Temperature Records"].Points.Count);
            }
        }

        [Fact]
        public void SearchIsInclusiveAtBothEndsAndSaysWhenNothingMatches()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                DateTimePicker date = session.Get<DateTimePicker>("dtpSearch");
                ListBox results = session.Get<ListBox>("lstResult");
                // The sample group runs from one minute before midnight into the next day, so a
                // search on either day must find it. This shows both ends of the range are
                // included.
                foreach (int day in new[] { 1, 2 })
                {
                    date.Value = new DateTime(2026, 12, day);
                    session.Call("btnSearchTable_Click");
                    Assert.Equal(new[] { "1. 2026-12-01_23:59:00 -- 2026-12-02_00:00:30" }, results.Items.Cast<string>());
                }
                Assert.True(session.Get<bool>("bSearchSuccess"));
                // A day no group touches empties the list and gives one message.
                date.Value = new DateTime(2026, 12, 4);
                session.Call("btnSearchTable_Click");
                Assert.Empty(results.Items);
                Assert.Equal(new[] { "No record includes the required time, please search again!" }, session.Messages);
            }
        }

        [Fact]
        public void SaveThenOpenGivesTheSameGroups()
        {
            using (Session session = new Session(Memory.Sample()))
            {
                session.Download();
                DataSet downloaded = session.Get<DataSet>("dsRecordSet").Copy();
                // The saved file is found by its write time. Single fails unless exactly one file
                // in the raw folder was written from one second before the save onward.
                DateTime before = DateTime.Now.AddSeconds(-1);
                session.Call("tsrbtnSave_Click");
                System.IO.FileInfo saved = new System.IO.DirectoryInfo(session.Get<string>("strRawPath")).GetFiles("*.bribevik")
                    .Single(file => file.LastWriteTime >= before);
                // The download is stopped before opening the file, so the opened data replaces the
                // downloaded data rather than mixing with it.
                session.Call("tsrbtnStop_Click");
                session.EndStatusThread();
                session.PickedPath = saved.FullName;
                session.Call("tsrbtnOpen_Click");
                session.WaitShown();
                DataSet opened = session.Get<DataSet>("dsRecordSet");
                saved.Delete();
                Assert.Equal(downloaded.Tables.Count, opened.Tables.Count);
                for (int s = 0; s < opened.Tables.Count; s++)
                {
                    Assert.Equal(downloaded.Tables[s].TableName, opened.Tables[s].TableName);
                    // The rows are compared cell by cell in order, so a save and open that round
                    // off or reorder values fails.
                    Assert.Equal(downloaded.Tables[s].Rows.Cast<DataRow>().SelectMany(row => row.ItemArray),
                        opened.Tables[s].Rows.Cast<DataRow>().SelectMany(row => row.ItemArray));
                }
            }
        }
    }
}
