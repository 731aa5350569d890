/*
 * Hosts a real frmTemperatureRecord for the tests. The constructor writes the logger memory to a
 * temporary file, points DATALOGGER_DEVICE at it and starts an answering timer before showing the
 * form. Get, Set and Call reach the form's private fields and handlers by reflection. Pump and
 * WaitFor run the message loop so work the form posts to its own thread can happen. While a
 * handler blocks in a message box or dialog, the timer answers it and records the text in
 * Messages. Dispose ends the status thread before disposing the form and deleting the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace resize.Tests
{
    /// <summary>
    /// The real form as Program starts it, with the stand-in logger's memory in a temporary file.
    /// Message boxes and dialogs are answered from a timer on the form's thread.
    /// </summary>
    class Session : IDisposable
    {
        public readonly frmTemperatureRecord Form;
        public readonly string MemoryPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bribevik");
        /// <summary>Text of every message box shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to a message box by its text; OK where none is given.</summary>
        public readonly Dictionary<string, DialogResult> Replies = new Dictionary<string, DialogResult>();
        /// <summary>The path the next folder or file dialog picks.</summary>
        public string PickedPath;
        /// <summary>
        /// A Windows Forms timer ticks on the form's thread. A modal box's own message loop keeps
        /// it ticking, so boxes opened inside a Call are still answered.
        /// </summary>
        readonly System.Windows.Forms.Timer tmrAnswer = new System.Windows.Forms.Timer();

        public Session(byte[] memory = null)
        {
            if (memory != null)
            {
                WriteMemory(memory);
            }
            // The variable is set before the form is built, so the path is in place from the
            // form's start.
            Environment.SetEnvironmentVariable("DATALOGGER_DEVICE", MemoryPath);
            tmrAnswer.Interval = 50;
            tmrAnswer.Tick += (sender, e) => AnswerOpenBox();
            tmrAnswer.Start();
            Form = new frmTemperatureRecord();
            Form.Show();
            Pump(200);
        }

        public void WriteMemory(byte[] memory)
        {
            File.WriteAllText(MemoryPath, Memory.Raw(memory));
        }

        public byte[] ReadMemory()
        {
            // The memory file holds comma-separated decimal byte values, and empty entries are
            // dropped.
            return File.ReadAllText(MemoryPath).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(byte.Parse).ToArray();
        }

        public T Get<T>(string name)
        {
            return (T)Member(name).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            Member(name).SetValue(Form, value);
        }

        /// <summary>Calls a handler of the form; a null sender and empty args unless given.</summary>
        public object Call(string name, params object[] args)
        {
            // Only non-public instance methods are found, and an unknown name leaves method null.
            MethodInfo method = typeof(frmTemperatureRecord).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (args.Length == 0)
            {
                // The default arguments match the usual (object sender, EventArgs e) handler
                // signature.
                args = new object[] { null, EventArgs.Empty };
            }
            return method.Invoke(Form, args);
        }

        public void Pump(int ms)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                // DoEvents lets posted updates and the answering timer run. The short sleep keeps
                // the loop from spinning at full speed.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void WaitFor(Func<bool> condition, int ms = 10000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                // The deadline is only checked while the condition is false, and an overrun fails
                // the test with "timed out".
                Assert.True(DateTime.Now < until, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Start, and wait until the first group is painted.</summary>
        public void Download()
        {
            Call("tsrbtnConnection_Click");
            WaitShown();
        }

        /// <summary>Waits until the grid, the curve and the status bar show the data.</summary>
        public void WaitShown()
        {
            // All three must hold at once: a group count is shown, the progress bar is hidden and
            // no paint is running.
            WaitFor(() => Get<ToolStripStatusLabel>("tsrlblTotalSheet").Text != "Total Groups:" &&
                !Get<ToolStripProgressBar>("tsrprgTransmission").Visible && !Get<bool>("bPaintProcess"));
            // The extra pump lets updates posted after the paint flag clears reach the controls.
            Pump(100);
        }

        public DataGridView Grid
        {
            get { return Get<DataGridView>("dgvRecordGroup"); }
        }

        public ZedGraph.GraphPane Pane
        {
            get { return Get<ZedGraph.ZedGraphControl>("zgcRecordCurve").GraphPane; }
        }

        public string Status(string label)
        {
            return Get<ToolStripStatusLabel>(label).Text;
        }

        /// <summary>Ends the status thread and waits for its last update.</summary>
        public void EndStatusThread()
        {
            if (Get<bool>("bSheetStatus"))
            {
                // Clearing the flag ends the thread's loop, and its last update resets the label
                // to "Total Groups:".
                Set("bSheetStatus", false);
                WaitFor(() => Status("tsrlblTotalSheet") == "Total Groups:");
            }
        }

        void AnswerOpenBox()
        {
            // A copy is taken because answering a box closes it, which changes OpenForms during
            // the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo owner = box.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                // A message box is recognised by its private text field and a dialog host by its
                // owner field. Forms that have neither, and hidden ones, are skipped.
                if (!box.Visible || ((text == null) && (owner == null)))
                {
                    continue;
                }
                if (text != null)
                {
                    string strText = (string)text.GetValue(box);
                    Messages.Add(strText);
                    // Setting DialogResult on a modal form closes it, and the reply for a text not
                    // in Replies is OK.
                    box.DialogResult = Replies.ContainsKey(strText) ? Replies[strText] : DialogResult.OK;
                    continue;
                }
                object dialog = owner.GetValue(box);
                if (dialog is FolderBrowserDialog)
                {
                    typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(dialog, PickedPath);
                    box.DialogResult = DialogResult.OK;
                    continue;
                }
                // A file dialog: the name is typed and Open pressed.
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(dialog)).Text = PickedPath;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(dialog)).PerformClick();
            }
        }

        /// <summary>
        /// Public fields are matched as well as private ones, and an unknown name gives null.
        /// </summary>
        static FieldInfo Member(string name)
        {
            return typeof(frmTemperatureRecord).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public void Dispose()
        {
            // The status thread is ended first so that it no longer updates the form once it is
            // disposed.
            EndStatusThread();
            Pump(100);
            tmrAnswer.Dispose();
            Form.Dispose();
            File.Delete(MemoryPath);
        }
    }
}
