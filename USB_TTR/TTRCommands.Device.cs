/*
 * Finds an attached HID device by product name and exchanges command frames with it. Send_Frame
 * opens the device and builds a frame with Prepare_frame_part. It appends the XOR checksum and
 * terminator and writes the frame. It then validates the reply with check_Data_Receive_Validate
 * and extracts its data with get_Receive_Data. The command methods wrap Send_Frame or Read_Number,
 * and Read_Voltage parses the first record of a file read with ReadFileBulk. Errors come back in
 * the ref ErrNom argument; when the reply's acknowledge byte is nonzero, its first data byte is
 * the device's error code.
 */
using System;
using System.Windows.Forms;
using HidSharp;

namespace USB_TTR
{
    public partial class TTRCommands
    {
        /*
        #Function Name :  select_Device
        #Call Example :   select_Device("TTR10", ref device, ref device_name, ref P_id, ref V_id);
        #Return        :   the attached HID device whose product name contains DeviceName (null if none), its full product name, product id and vendor id
        */
        public void select_Device(string DeviceName, ref HidDevice device, ref string ProductName, ref int P_id, ref int V_id)
        {
            // Cleared first, so a caller that finds no match gets null and an empty name; P_id and
            // V_id keep their old values.
            device = null;
            ProductName = "";
            foreach (HidDevice dev in DeviceList.Local.GetHidDevices())
            {
                string name = "";
                // A device whose product name cannot be read is skipped rather than ending the
                // search.
                try { name = dev.GetProductName(); }
                catch { continue; }
                // The first device whose name contains DeviceName (case-sensitive) is taken, so a
                // short DeviceName may match a different product listed earlier.
                if (name != null && name.Contains(DeviceName))
                {
                    device = dev;
                    ProductName = name;
                    P_id = dev.ProductID;
                    V_id = dev.VendorID;
                    return;
                }
            }
        }

        public void fillDeviceList(ComboBox cmbDeviceList, string DeviceName)
        {
            cmbDeviceList.Items.Clear();
            foreach (HidDevice dev in DeviceList.Local.GetHidDevices())
            {
                // Each HID device whose product name can be read is listed; one that throws is
                // left out.
                try { cmbDeviceList.Items.Add(dev.GetProductName()); }
                catch { }
            }
        }

        public void Check_Device_Connection(HidDevice device, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            if (device == null) { ErrNom = Error_Response.ERROR_DeviceSelected; return; }
            // Each call opens the device again and keeps the opened stream in the stream field;
            // ErrNom stays ErrNone only when both checks pass.
            if (!device.TryOpen(out stream)) { ErrNom = Error_Response.Err_OpenDevice; return; }
        }

        /*
        #Frame :  Header(1) Length(2) NodeID(2) CommandCode(2) Data(n) CheckSum(1) Terminator(1)
        */
        public byte[] Prepare_frame_part(int FrameLen, int CommandCode)
        {
            byte[] frame = new byte[FrameLen];
            frame[0] = Header_H11;
            // Length and command code are stored low byte first: FrameLen 300 gives 44 then 1, and
            // command 60111 gives 207 then 234. A FrameLen of 65536 or more makes Convert.ToByte
            // throw. Data, checksum and terminator stay zero for the caller to fill.
            frame[frame_length_offset] = Convert.ToByte(FrameLen % 256);
            frame[frame_length_offset + 1] = Convert.ToByte(FrameLen / 256);
            frame[frame_node_id_offset] = Def_NodeID;
            frame[frame_node_id_offset + 1] = 0;
            frame[frame_command_code_offset] = Convert.ToByte(CommandCode % 256);
            frame[frame_command_code_offset + 1] = Convert.ToByte(CommandCode / 256);
            return frame;
        }

        //XOR of the frame up to the checksum
        public byte calculate_checksum(byte[] frame)
        {
            byte CheckSum = 0;
            // The last two bytes (checksum slot and terminator) are left out; for the bytes 01,
            // 02, 04 before them the result is 07.
            for (int i = 0; i < frame.Length - 2; i++)
                CheckSum ^= frame[i];
            return CheckSum;
        }

        /*
        #Response (as Read_Usb_Received returns it) :  ReportID(1) Header(1) Length(2) NodeID(2) CommandCode(2) Acknowledge(1) Data(n) CheckSum(1) Terminator(1)
        */
        public bool check_Data_Receive_Validate(byte[] OutFrame, byte[] inMessage, ref int ErrNom)
        {
            // The reply carries a leading report ID, so every frame offset is read one byte later:
            // the header is at index 1 and the command code at its offset plus one.
            if (inMessage.Length <= constant_response_len) { ErrNom = Error_Response.ErrLen_Format; return false; }
            if (inMessage[1] != Header_H11) { ErrNom = Error_Response.ErrHeader1_Format; return false; }
            if (inMessage[frame_command_code_offset + 1] != OutFrame[frame_command_code_offset]) { ErrNom = Error_Response.ErrCommandCodelow_Format; return false; }
            if (inMessage[frame_command_code_offset + 2] != OutFrame[frame_command_code_offset + 1]) { ErrNom = Error_Response.ErrCommandCodeHigh_Format; return false; }

            // The length field counts the frame without the report ID, so it indexes the
            // terminator directly. For a field of 12, the terminator must sit at index 12 and the
            // checksum at 11, the XOR of indexes 1 to 10. Padding bytes after the terminator are
            // allowed.
            int len = inMessage[2] + inMessage[3] * 256;
            if (len < constant_response_len || len >= inMessage.Length || inMessage[len] != Terminator_H11) { ErrNom = Error_Response.ErrLen_Format; return false; }

            byte CheckSum = 0;
            for (int i = 1; i < len - 1; i++)
                CheckSum ^= inMessage[i];
            if (inMessage[len - 1] != CheckSum) { ErrNom = Error_Response.ErrXORRespond_Format; return false; }
            return true;
        }

        public byte[] get_Receive_Data(byte[] OutFrame, byte[] inMessage)
        {
            int len = inMessage[2] + inMessage[3] * 256;
            // The data count is the length field minus the fixed part, clamped between zero and
            // the bytes after the data start, so a length field larger than the buffer cannot copy
            // past its end.
            int data_len = Math.Max(0, Math.Min(len - constant_response_len, inMessage.Length - response_frame_data_offset - 1));
            byte[] data = new byte[data_len];
            Array.Copy(inMessage, response_frame_data_offset + 1, data, 0, data_len);
            return data;
        }

        //The acknowledge frame of a packet sent after Command_frame
        public void Receive_Ack(byte[] Command_frame, ref int ErrNom)
        {
            int errnom = Error_Response.ErrNone;
            byte[] receive = Read_Usb_Received(ref errnom);
            if (errnom == Error_Response.ErrNone)
            {
                if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                {
                    byte[] bytes = get_Receive_Data(Command_frame, receive);
                    // A nonzero acknowledge byte makes the first data byte the device's error
                    // code; with a zero acknowledge ErrNom is left as the caller set it, not
                    // reset.
                    if (receive[frame_data_offset + 1] != 0) ErrNom = bytes[0];
                }
                else ErrNom = errnom;
            }
            else ErrNom = errnom;
        }

        // Reads a number of NumLen bytes (low byte first) from the device
        private void Read_Number(HidDevice device, int CommandLabel, int NumLen, ref int Number, ref int ErrNom)
        {
            byte[] pass_inputframe = Send_Frame(device, CommandLabel, new byte[0], ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;
            // Data bytes come low byte first: for the two bytes 00 02 the loop gives 2, then
            // 2*256+0 = 512. Number is untouched on an error.
            Number = 0;
            for (int i = NumLen - 1; i >= 0; i--)
                Number = Number * 256 + pass_inputframe[i];
        }

        /*
        #Command Label:   60111
        */
        public void ReadUsb_BufferSize(HidDevice device, ref int BufferSize, ref int ErrNom)
        {
            Read_Number(device, 60111, 2, ref BufferSize, ref ErrNom);
        }

        /*
        #Command Label:   60115
        */
        public void ReadDFlashSize(HidDevice device, ref int DFlashSize, ref int ErrNom)
        {
            Read_Number(device, 60115, 4, ref DFlashSize, ref ErrNom);
        }

        /*
        #Command Label:   60116
        #Parameters    :   five security bytes, checked by the device (ERROR_PARAMETER if wrong)
        #Return        :   Unique ID, Error code
        */
        public void ReadUniqueID(HidDevice device, byte Sec1, byte Sec2, byte Sec3, byte Sec4, byte Sec5, ref string UniqueID, ref int ErrNom)
        {
            byte[] Data = { Sec1, Sec2, Sec3, Sec4, Sec5 };
            // Cleared first, so the caller gets an empty ID on any error; reply bytes outside
            // ASCII decode as '?'.
            UniqueID = "";
            byte[] pass_inputframe = Send_Frame(device, 60116, Data, ref ErrNom);
            if (ErrNom == Error_Response.ErrNone)
                UniqueID = System.Text.Encoding.ASCII.GetString(pass_inputframe);
        }

        /*
        #Command Label:   60120
        #Parameters    :   erase the sector of the ID first, five security bytes, the new Unique ID
        #Return        :   the Unique ID before the change, Error code
        */
        public void WriteUniqueID(HidDevice device, bool EraseSector, byte Sec1, byte Sec2, byte Sec3, byte Sec4, byte Sec5, string UniqueID, ref string UniqueID_Before, ref int ErrNom)
        {
            // Data is the erase flag (1 or 0), the five security bytes, then one byte per ID
            // character, so "AB12" makes 10 bytes. A character above 255 makes Convert.ToByte
            // throw, and UniqueID_Before keeps its old value on an error.
            byte[] Data = new byte[6 + UniqueID.Length];
            Data[0] = Convert.ToByte(EraseSector);
            Data[1] = Sec1; Data[2] = Sec2; Data[3] = Sec3; Data[4] = Sec4; Data[5] = Sec5;
            for (int i = 0; i < UniqueID.Length; i++)
                Data[6 + i] = Convert.ToByte(UniqueID[i]);
            byte[] pass_inputframe = Send_Frame(device, 60120, Data, ref ErrNom);
            if (ErrNom == Error_Response.ErrNone)
                UniqueID_Before = System.Text.Encoding.ASCII.GetString(pass_inputframe);
        }

        // Sends a command with its data; the data of the response, null on an error
        private byte[] Send_Frame(HidDevice device, int CommandLabel, byte[] Data, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return null;

            // The checksum is taken while the checksum and terminator slots are still zero, and
            // only then is the terminator written.
            byte[] OutFrame = Prepare_frame_part(constant_command_frame_len + Data.Length, CommandLabel);
            Array.Copy(Data, 0, OutFrame, frame_data_offset, Data.Length);
            OutFrame[frame_data_offset + Data.Length] = calculate_checksum(OutFrame);
            OutFrame[frame_data_offset + Data.Length + 1] = Terminator_H11;

            if (write_usb(OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);
                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(OutFrame, inMessage, ref ErrLcl))
                    {
                        byte[] pass_inputframe = get_Receive_Data(OutFrame, inMessage);
                        // Only a zero acknowledge byte returns the data; otherwise the first data
                        // byte becomes ErrNom and null is returned, so callers test ErrNom, not
                        // the result.
                        if (inMessage[frame_data_offset + 1] == 0)
                            return pass_inputframe;
                        ErrNom = pass_inputframe[0];                       //LLD Error from LLD
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
            return null;
        }

        /*
        #Function Name :  Read_Voltage
        #Parameters    :   status file name and size; its first record of F_Len characters: hex date (8), hex time (6), battery voltage (5)
        */
        public void Read_Voltage(HidDevice device, string FileName, int fileSize, ref string Voltage, ref int ErrNom)
        {
            string VoltDate = "", VoltTime = "";
            Read_Voltage(device, FileName, fileSize, ref Voltage, ref VoltDate, ref VoltTime, ref ErrNom);
        }

        public void Read_Voltage(HidDevice device, string FileName, int fileSize, ref string Voltage, ref string VoltDate, ref string VoltTime, ref int ErrNom)
        {
            byte[] Response = null;
            ReadFileBulk(device, FileName, fileSize, ref Response, ref ErrNom);
            if (ErrNom == TTRCommands.Error_Response.ErrNone)
            {
                // A status file shorter than one record is reported as end of file.
                if (Response.Length < F_Len)
                {
                    ErrNom = Error_File.ERROR_EOF_OCCURED;
                    return;
                }
                string Record = System.Text.Encoding.ASCII.GetString(Response, 0, F_Len);
                try
                {
                    // Fields are hex text: the year takes 4 digits and is not zero-padded,
                    // followed by month and day. The time is hours, minutes and seconds, so
                    // "0A1E05" gives "10:30:05". A bad field leaves the values set so far, and
                    // Voltage is still taken from the five characters that follow.
                    VoltDate = Convert.ToInt32(Record.Substring(0, 4), 16) + "/" + Convert.ToInt32(Record.Substring(4, 2), 16).ToString("00") + "/" + Convert.ToInt32(Record.Substring(6, 2), 16).ToString("00");
                    VoltTime = Convert.ToInt32(Record.Substring(8, 2), 16).ToString("00") + ":" + Convert.ToInt32(Record.Substring(10, 2), 16).ToString("00") + ":" + Convert.ToInt32(Record.Substring(12, 2), 16).ToString("00");
                }
                catch
                {
                }
                Voltage = Record.Substring(14, 5);
            }
        }
    }
}
