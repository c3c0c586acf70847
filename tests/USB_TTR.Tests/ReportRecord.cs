/*
 * Writes the given fields, at fixed offsets, into a zeroed array whose size TTRCommands gives for
 * the firmware version, and puts fixed values in the remaining fields. From
 * NewReportFirmwareVersion on, hv and lv are stored as floats, an integer is written at 164 and
 * another at 248, and the tap names, the short value and the ratios sit 4 bytes later.
 */
using System;
using System.Text;

namespace USB_TTR.Tests
{
    // Builds a raw report record in the layout that TTRCommands.getreport_type reads.
    static class ReportRecord
    {
        public static byte[] Build(int firmwareVersion, string name, string location, string serial, byte vector,
            int year, byte month, byte day, float hv, float lv, int ratio0, byte testedTap = 1)
        {
            bool newLayout = firmwareVersion >= TTRCommands.NewReportFirmwareVersion;
            int shift = newLayout ? 4 : 0;
            byte[] d = new byte[TTRCommands.GetReportRecordSize(firmwareVersion)];
            // Bytes 2 to 4 are fixed at 10, 20 and 30. They read back as the time 10:20:30.
            d[0] = month; d[1] = day; d[2] = 10; d[3] = 20; d[4] = 30;
            Text(d, 5, name); Text(d, 26, location); Text(d, 47, "ZENREMEX"); Text(d, 68, serial);
            d[90] = vector; d[93] = 1; d[94] = 0; d[95] = 2; d[97] = 5; d[101] = testedTap; d[103] = 1;
            // The year is a ushort. It must fit in 16 bits, and 2024 and 2025 do.
            BitConverter.GetBytes((ushort)year).CopyTo(d, 106);
            BitConverter.GetBytes((short)1234).CopyTo(d, 108);
            BitConverter.GetBytes(2500).CopyTo(d, 116);
            BitConverter.GetBytes(1000000).CopyTo(d, 128);
            BitConverter.GetBytes(40000).CopyTo(d, 140);
            if (newLayout)
            {
                BitConverter.GetBytes(hv).CopyTo(d, 152);
                BitConverter.GetBytes(lv).CopyTo(d, 156);
                BitConverter.GetBytes(77).CopyTo(d, 164);
                BitConverter.GetBytes(88).CopyTo(d, 248);
            }
            else
            {
                // Under the old layout hv and lv are truncated to integers, so 33.7 would become
                // 33.
                BitConverter.GetBytes((int)hv).CopyTo(d, 152);
                BitConverter.GetBytes((int)lv).CopyTo(d, 156);
            }
            BitConverter.GetBytes(3).CopyTo(d, 160);
            // Six tap names, 8 bytes apart, "H1-H0" to "H1-H5".
            for (int j = 0; j < 6; j++)
                Text(d, 164 + shift + j * 8, "H1-H" + j);
            BitConverter.GetBytes((short)-15).CopyTo(d, 212 + shift);
            // The first ratio comes from the caller. The next one is that value plus 1.
            BitConverter.GetBytes(ratio0).CopyTo(d, 220 + shift);
            BitConverter.GetBytes(ratio0 + 1).CopyTo(d, 232 + shift);
            return d;
        }

        static void Text(byte[] d, int offset, string s)
        {
            // Only the string's bytes are copied, so the array's zeros fill the rest of the field.
            Encoding.ASCII.GetBytes(s).CopyTo(d, offset);
        }
    }
}
