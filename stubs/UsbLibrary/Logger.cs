// Stand-in for the USB HID temperature data logger behind the USB HID library stand-in. Its memory
// is a file in the program's .bribevik form (decimal bytes, each followed by a comma) named by the
// DATALOGGER_DEVICE setting: head packet(s), then record packets, 65 bytes each. The logger is
// plugged in while that file exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UsbLibrary
{
    internal class Logger
    {
        const int iPacketSize = 65;
        readonly string strMemoryPath;

        Logger(string strMemoryPath)
        {
            this.strMemoryPath = strMemoryPath;
        }

        public int VendorId
        {
            get { return 1046; }
        }

        public int ProductId
        {
            get { return 20512; }
        }

        /// <summary>
        /// The logger whose memory file exists, or null.
        /// </summary>
        public static Logger Plugged()
        {
            string strPath = Environment.GetEnvironmentVariable("DATALOGGER_DEVICE");
            if (String.IsNullOrEmpty(strPath) || !File.Exists(strPath))
            {
                return null;
            }
            return new Logger(strPath);
        }

        /// <summary>
        /// Carries out a command report and returns the input reports it answers with.
        /// </summary>
        public List<byte[]> Answer(byte[] command)
        {
            List<byte[]> listReport = new List<byte[]>();
            if (!File.Exists(strMemoryPath))
            {
                return listReport;
            }
            byte[] memory = File.ReadAllText(strMemoryPath).Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray();
            switch (command[1])
            {
                case 0x52: //"R": the whole memory in order
                    for (int i = 0; i < memory.Length; i += iPacketSize)
                    {
                        byte[] report = new byte[iPacketSize];
                        Array.Copy(memory, i, report, 0, Math.Min(iPacketSize, memory.Length - i));
                        listReport.Add(report);
                    }
                    break;
                case 0x57: //"W": alarms and interval into head bytes 4-9, the unit into byte 16
                    Array.Copy(command, 2, memory, 4, 6);
                    memory[16] = command[15];
                    Write(memory);
                    listReport.Add(command);
                    break;
                case 0x43: //"C": only the head packet stays, with no group and the stop address at 0x2000
                    byte[] head = memory.Take(iPacketSize).ToArray();
                    head[2] = 0;
                    head[3] = 0;
                    BitConverter.GetBytes(0x2000).CopyTo(head, 24);
                    Write(head);
                    listReport.Add(command);
                    break;
            }
            return listReport;
        }

        void Write(byte[] memory)
        {
            File.WriteAllText(strMemoryPath, String.Concat(memory.Select(data => data.ToString() + ",")));
        }
    }
}
