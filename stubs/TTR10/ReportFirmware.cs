// STAND-IN for the TTR10's report firmware (README): model, report count, reports from..to,
// date/time, deleting reports, LCD contrast. Its reports are the raw records it is given.
using System;
using System.Collections.Generic;

namespace TTR10Stub
{
    public class ReportFirmware : StubDevice
    {
        public string Model = "TTR10F204HD1";
        public const int RecordSize = 252;     //the record of firmware 204 and later
        public readonly List<byte[]> Reports = new List<byte[]>();
        public DateTime Clock = DateTime.Now;
        public byte Contrast = 40;

        public ReportFirmware(IList<byte[]> reports)
        {
            if (reports != null)
                Reports.AddRange(reports);
        }

        // Splits a file of raw records into reports.
        public static List<byte[]> ReadRecords(string path)
        {
            byte[] bytes = System.IO.File.ReadAllBytes(path);
            List<byte[]> records = new List<byte[]>();
            for (int i = 0; i + RecordSize <= bytes.Length; i += RecordSize)
            {
                byte[] record = new byte[RecordSize];
                Array.Copy(bytes, i, record, 0, RecordSize);
                records.Add(record);
            }
            return records;
        }

        protected override void Answer(byte[] frame, int code, byte[] data)
        {
            switch (code)
            {
                case 10100:
                    Ok(frame, Bytes(Model));
                    break;
                case 10101:
                    Ok(frame, (byte)(Reports.Count / 256), (byte)(Reports.Count % 256));
                    break;
                case 10102:
                case 10104:
                    int from = data[0] * 256 + data[1], to = data[2] * 256 + data[3];
                    if (from < 1 || to < from || to > Reports.Count)
                    {
                        Fail(frame, ERROR_PARAMETER);
                    }
                    else if (code == 10102)
                    {
                        List<byte> records = new List<byte>();
                        for (int i = from; i <= to; i++)
                            records.AddRange(Reports[i - 1]);
                        Ok(frame, records.ToArray());
                    }
                    else
                    {
                        Reports.RemoveRange(from - 1, to - from + 1);
                        Ok(frame);
                    }
                    break;
                case 10103:
                    Clock = new DateTime(data[0] * 256 + data[1], data[2], data[3], data[4], data[5], data[6]);
                    Ok(frame);
                    break;
                case 10105:
                    Reports.Clear();
                    Ok(frame);
                    break;
                case 11002:
                    Ok(frame, Contrast);
                    break;
                default:
                    Fail(frame, ERROR_SERIAL_COMMAND);
                    break;
            }
        }
    }
}
