// STAND-IN for the TTR10's USB side (README): gathers the frames that TTRCommands.write_usb sends
// in 65-byte reports, hands each whole frame to Answer, and queues the answer in 64-byte reports
// led by report id 0. A frame with a bad checksum or terminator is answered with an error.
using System;
using System.Collections.Generic;
using System.Threading;

namespace TTR10Stub
{
    public abstract class StubDevice
    {
        public const int ReportLength = 65;
        public const byte Header = 0x11, Terminator = 0x22;
        public const byte ERROR_PARAMETER = 100, ERROR_FRAME = 0x60, ERROR_SERIAL_CHECKSUM = 0x66, ERROR_SERIAL_COMMAND = 0x67;

        readonly Queue<byte[]> outgoing = new Queue<byte[]>();
        protected readonly List<byte> incoming = new List<byte>();

        public void Receive(byte[] report)
        {
            lock (outgoing)
            {
                for (int i = 1; i < report.Length; i++)
                    incoming.Add(report[i]);
                TakeIncoming();
            }
        }

        // Takes what has come in: by default whole frames, led by the header and their length.
        protected virtual void TakeIncoming()
        {
            if (incoming.Count < 3 || incoming[0] != Header)
            {
                if (incoming.Count >= 3 && !TakeOther())
                    incoming.Clear();
                return;
            }
            int len = incoming[1] + incoming[2] * 256;
            if (len < 9)
                incoming.Clear();   //no frame is that short
            if (len < 9 || incoming.Count < len)
                return;
            byte[] frame = incoming.GetRange(0, len).ToArray();
            incoming.Clear();   //the rest of the last report is padding

            byte checksum = 0;
            for (int i = 0; i < len - 2; i++)
                checksum ^= frame[i];
            if (frame[len - 1] != Terminator)
                Fail(frame, ERROR_FRAME);
            else if (frame[len - 2] != checksum)
                Fail(frame, ERROR_SERIAL_CHECKSUM);
            else
            {
                try { Answer(frame, Code(frame), Data(frame)); }
                catch (Exception) { Fail(frame, ERROR_PARAMETER); }     //data the command can't take
            }
        }

        // Bytes that are not a frame; false drops them.
        protected virtual bool TakeOther()
        {
            return false;
        }

        protected abstract void Answer(byte[] frame, int code, byte[] data);

        public static int Code(byte[] frame)
        {
            return frame[5] + frame[6] * 256;
        }

        public static byte[] Data(byte[] frame)
        {
            byte[] data = new byte[frame.Length - 9];
            Array.Copy(frame, 7, data, 0, data.Length);
            return data;
        }

        protected void Ok(byte[] frame, params byte[] data)
        {
            Send(Response(frame, 0, data));
        }

        protected void Fail(byte[] frame, byte error)
        {
            Send(Response(frame, 1, new[] { error }));
        }

        // Header, length, node id and command code of the frame, acknowledge, data, checksum, terminator.
        public static byte[] Response(byte[] frame, byte acknowledge, byte[] data)
        {
            int len = 10 + data.Length;
            byte[] response = new byte[len];
            response[0] = Header;
            response[1] = (byte)(len % 256);
            response[2] = (byte)(len / 256);
            Array.Copy(frame, 3, response, 3, 4);
            response[7] = acknowledge;
            data.CopyTo(response, 8);
            for (int i = 0; i < len - 2; i++)
                response[len - 2] ^= response[i];
            response[len - 1] = Terminator;
            return response;
        }

        // Sends bytes in 64-byte reports led by report id 0.
        protected void Send(byte[] bytes)
        {
            for (int i = 0; i < bytes.Length || i == 0; i += ReportLength - 1)
            {
                byte[] report = new byte[ReportLength];
                Array.Copy(bytes, i, report, 1, Math.Min(ReportLength - 1, bytes.Length - i));
                outgoing.Enqueue(report);
            }
            Monitor.PulseAll(outgoing);
        }

        public byte[] NextReport(int timeout)
        {
            lock (outgoing)
            {
                if (outgoing.Count == 0)
                    Monitor.Wait(outgoing, Math.Max(timeout, 1));
                return outgoing.Count > 0 ? outgoing.Dequeue() : null;
            }
        }

        protected static string Text(byte[] data, int offset, int count)
        {
            return System.Text.Encoding.ASCII.GetString(data, offset, count);
        }

        protected static byte[] Bytes(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text);
        }
    }
}
