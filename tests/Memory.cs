using System;
using System.Collections.Generic;
using System.Linq;

namespace resize.Tests
{
    /// <summary>
    /// Builds a logger memory as the form reads it: head packet(s) with the settings and a 16-byte
    /// header for each group, then record packets of 62 reading bytes from address 0x2000.
    /// </summary>
    static class Memory
    {
        public static byte[] Build(short high, short low, ushort interval, byte unit,
            params (DateTime start, ushort period, short[] readings)[] groups)
        {
            int iHeadNum = (groups.Length + 1) / 4 + 1;
            List<byte> readings = new List<byte>();
            byte[] memory = new byte[iHeadNum * 65];
            memory[1] = 0x48;
            BitConverter.GetBytes((ushort)groups.Length).CopyTo(memory, 2);
            BitConverter.GetBytes(high).CopyTo(memory, 4);
            BitConverter.GetBytes(low).CopyTo(memory, 6);
            BitConverter.GetBytes(interval).CopyTo(memory, 8);
            memory[16] = unit;
            for (int s = 0; s < groups.Length; s++)
            {
                int slot = s < 2 ? 33 + s * 16 : ((s - 2) / 4 + 1) * 65 + 1 + (s - 2) % 4 * 16;
                DateTime start = groups[s].start;
                memory[slot] = 0x54;
                BitConverter.GetBytes((ushort)s).CopyTo(memory, slot + 2);
                new byte[] { (byte)(start.Year - 2000), (byte)start.Month, (byte)start.Day,
                    (byte)start.Hour, (byte)start.Minute, (byte)start.Second }.CopyTo(memory, slot + 4);
                BitConverter.GetBytes(groups[s].period).CopyTo(memory, slot + 10);
                BitConverter.GetBytes(0x2000 + readings.Count).CopyTo(memory, slot + 12);
                foreach (short reading in groups[s].readings)
                {
                    readings.AddRange(BitConverter.GetBytes(reading));
                }
            }
            BitConverter.GetBytes(0x2000 + readings.Count).CopyTo(memory, 24);
            List<byte> all = new List<byte>(memory);
            for (int i = 0; i < readings.Count; i += 62)
            {
                byte[] packet = new byte[65];
                readings.CopyTo(i, packet, 3, Math.Min(62, readings.Count - i));
                all.AddRange(packet);
            }
            return all.ToArray();
        }

        /// <summary>The memory as a .bribevik file holds it: decimal bytes, each followed by a comma.</summary>
        public static string Raw(byte[] memory)
        {
            return String.Concat(memory.Select(data => data + ","));
        }

        /// <summary>Two groups in Celsius, alarms 30.0 and -5.0; the first spans midnight.</summary>
        public static byte[] Sample()
        {
            return Build(300, -50, 10, 0,
                (new DateTime(2026, 12, 1, 23, 59, 0), 30, new short[] { 215, 220, 228 }),
                (new DateTime(2026, 12, 3, 8, 0, 0), 60, new short[] { -15, 4, 25, 12 }));
        }
    }
}
