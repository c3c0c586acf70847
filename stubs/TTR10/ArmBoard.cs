// STAND-IN for the TTR10's ARM board (README): the ConnectToH11 handshake, USB buffer size,
// D-flash size and ID, the RTC (running on from what was set), LCD contrast, unique ID, turn off.
using System;
using System.Linq;

namespace TTR10Stub
{
    public partial class ArmBoard : StubDevice
    {
        public int BufferSize = 20500;
        public int DFlashSize = 0x800000;
        public byte Contrast = 40;
        public string UniqueID = "ZRX-TTR10-000001";
        public bool TurnedOff;
        TimeSpan clockOffset = TimeSpan.Zero;
        int weekdayOffset;
        static readonly byte[] ReadIDKey = { 26, 12, 200, 89, 18 }, WriteIDKey = { 26, 12, 200, 89, 19 };

        DateTime Clock { get { return DateTime.Now + clockOffset; } }

        // ConnectToH11: a two-byte length and five 'P', answered by 'h's.
        protected override bool TakeOther()
        {
            if (incoming[0] != 5 || incoming[1] != 0 || incoming.Count < 7 || incoming.Skip(2).Take(5).Any(b => b != 'P'))
                return false;
            incoming.Clear();
            Send(Bytes("hhhhh"));
            return true;
        }

        protected override void Answer(byte[] frame, int code, byte[] data)
        {
            switch (code)
            {
                case 60111:
                    Ok(frame, (byte)(BufferSize % 256), (byte)(BufferSize / 256));
                    break;
                case 60115:
                    Ok(frame, BitConverter.GetBytes(DFlashSize));
                    break;
                case 60117:
                    if (data[0] == 1 || data[0] == 2) Ok(frame, 0x1F, 0x27, data[0]);
                    else Fail(frame, ERROR_PARAMETER);
                    break;
                case 10130:
                    ReadClock(frame, data[0]);
                    break;
                case 10131:
                    WriteClock(frame, data);
                    break;
                case 60118:
                    Ok(frame);
                    break;
                case 11002:
                    Ok(frame, Contrast);
                    break;
                case 11003:
                    Contrast = data[0];
                    Ok(frame);
                    break;
                case 60116:
                    if (!data.Take(5).SequenceEqual(ReadIDKey)) Fail(frame, ERROR_PARAMETER);
                    else Ok(frame, Bytes(UniqueID));
                    break;
                case 60120:
                    if (!data.Skip(1).Take(5).SequenceEqual(WriteIDKey)) { Fail(frame, ERROR_PARAMETER); break; }
                    Ok(frame, Bytes(UniqueID));
                    UniqueID = Text(data, 6, data.Length - 6);
                    break;
                case 10102:
                    TurnedOff = true;
                    Ok(frame);
                    break;
                default:
                    AnswerStorage(frame, code, data);     //files, D-flash pages and user programs
                    break;
            }
        }

        byte Weekday(DateTime t)
        {
            return (byte)(((int)t.DayOfWeek + weekdayOffset) % 7);
        }

        void ReadClock(byte[] frame, byte mode)
        {
            DateTime t = Clock;
            byte yy = (byte)(t.Year % 100);
            if (mode == 3) Ok(frame, mode, 0, (byte)t.Second, (byte)t.Minute, (byte)t.Hour, (byte)t.Day, Weekday(t), (byte)t.Month, yy);
            else if (mode == 0) Ok(frame, mode, 0, (byte)t.Day, Weekday(t), (byte)t.Month, yy);
            else if (mode == 1) Ok(frame, mode, 0, (byte)t.Second, (byte)t.Minute, (byte)t.Hour);
            else if (mode == 2) Ok(frame, mode, 0, Weekday(t));
            else Fail(frame, ERROR_PARAMETER);
        }

        // Modes: 0 date and weekday, 1 time, 2 date, time and weekday.
        void WriteClock(byte[] frame, byte[] data)
        {
            DateTime t = Clock;
            int mode = data[0], weekday;
            if (mode == 0)
            {
                t = new DateTime(2000 + data[6], data[5], data[3], t.Hour, t.Minute, t.Second);
                weekday = data[4];
            }
            else if (mode == 1)
            {
                t = new DateTime(t.Year, t.Month, t.Day, data[5], data[4], data[3]);
                weekday = Weekday(t);
            }
            else if (mode == 2)
            {
                t = new DateTime(2000 + data[9], data[8], data[6], data[5], data[4], data[3]);
                weekday = data[7];
            }
            else
            {
                Fail(frame, ERROR_PARAMETER);
                return;
            }
            if (weekday > 6)
            {
                Fail(frame, ERROR_PARAMETER);
                return;
            }
            clockOffset = t - DateTime.Now;
            weekdayOffset = (weekday - (int)t.DayOfWeek + 7) % 7;
            Ok(frame);
        }
    }
}
