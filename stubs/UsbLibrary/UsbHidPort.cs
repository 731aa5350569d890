// Stand-in for the USB HID library (UsbLibrary) that the form talks to the data logger through,
// which no registry serves. Only the members the form calls are here; behind them stands the
// stand-in logger of Logger.cs. Linux sends no WM_DEVICECHANGE, so once a window handle is
// registered the port looks for the logger about once a second.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    /// <summary>
    /// An input report received from the device.
    /// </summary>
    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// The port to the HID device with the given vendor and product ids.
    /// </summary>
    public class UsbHidPort : Component
    {
        const int WM_DEVICECHANGE = 0x0219;
        System.Windows.Forms.Timer tmrDeviceWatch;
        bool bDevicePlugged = false;

        public UsbHidPort(IContainer container)
        {
            container.Add(this);
        }

        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public HIDDevice SpecifiedDevice { get; private set; }

        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event DataRecievedEventHandler OnDataRecieved;

        /// <summary>
        /// Starts watching for device changes on behalf of the window.
        /// </summary>
        public void RegisterHandle(IntPtr hWnd)
        {
            if (tmrDeviceWatch == null)
            {
                tmrDeviceWatch = new System.Windows.Forms.Timer();
                tmrDeviceWatch.Interval = 1000;
                tmrDeviceWatch.Tick += (sender, e) => LookForDevice();
                tmrDeviceWatch.Start();
            }
            bDevicePlugged = false;
            LookForDevice();
        }

        /// <summary>
        /// Looks for the device when the window is told that devices changed.
        /// </summary>
        public void ParseMessages(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                LookForDevice();
            }
        }

        /// <summary>
        /// Takes the plugged-in device as SpecifiedDevice when its ids are the port's.
        /// </summary>
        public void CheckDevicePresent()
        {
            Logger logger = Logger.Plugged();
            if ((logger != null) && (logger.VendorId == VendorId) && (logger.ProductId == ProductId))
            {
                SpecifiedDevice = new HIDDevice(logger, this);
                OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            }
            else if (SpecifiedDevice != null)
            {
                SpecifiedDevice = null;
                OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void DataRecieved(byte[] data)
        {
            OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(data));
        }

        void LookForDevice()
        {
            bool bPlugged = Logger.Plugged() != null;
            if (bPlugged == bDevicePlugged)
            {
                return;
            }
            bDevicePlugged = bPlugged;
            if (bPlugged)
            {
                OnDeviceArrived?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnDeviceRemoved?.Invoke(this, EventArgs.Empty);
                CheckDevicePresent();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (tmrDeviceWatch != null))
            {
                tmrDeviceWatch.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The opened HID device.
    /// </summary>
    public class HIDDevice
    {
        readonly Logger logger;
        readonly UsbHidPort port;

        internal HIDDevice(Logger logger, UsbHidPort port)
        {
            this.logger = logger;
            this.port = port;
        }

        /// <summary>
        /// Report id byte and 64 data bytes.
        /// </summary>
        public int OutputReportLength
        {
            get { return 65; }
        }

        /// <summary>
        /// Writes the output report to the device; its answers arrive from the port's reader thread.
        /// </summary>
        public void SendData(byte[] data)
        {
            byte[] command = (byte[])data.Clone();
            Thread reader = new Thread(() =>
            {
                lock (port)
                {
                    foreach (byte[] report in logger.Answer(command))
                    {
                        port.DataRecieved(report);
                    }
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }
    }
}
