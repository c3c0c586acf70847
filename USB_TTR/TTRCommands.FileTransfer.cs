/*
 * Sends file and data-flash commands to a HID device and interprets its replies: chunked file
 * writes, whole-file and ranged reads, data-flash page read, write, erase and format, opening and
 * closing files, and querying the first empty sector. Each public method follows the same path:
 * check the connection, validate and space-pad the file name, build a frame with
 * Prepare_frame_part and a command id, fill its data bytes least significant byte first, then add
 * calculate_checksum and Terminator_H11, send it with write_usb and read the reply. Results come
 * back through ref parameters. ErrNom carries either a local Error_Response/Error_File code or the
 * device's own error byte. A bulk write must send its header frame and get a zero flag back before
 * the content packets go out, each packet followed by Receive_Ack.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HidSharp;

namespace USB_TTR
{
    public partial class TTRCommands
    {
        /// <summary>
        /// Sends a write-file header (cid 60107) holding the padded name and a 3-byte content
        /// length, then waits for the reply. Only when the reply flag is zero does it stream
        /// FileContent through the progress-reporting Send_Packet_WriteFileBulk overload, which
        /// updates from, total and progbar. ErrNom ends as 0 on success, as a local code from the
        /// connection, name, read or validation steps, or as the device's error number.
        /// </summary>
        public void WriteFileBulk(HidDevice device, string FileName, byte[] FileContent, ref int  ErrNom,ref Label from, ref Label total, ref ProgressBar progbar)
        {
             // Progress restarts at zero because the packet sender adds prog_length to
             // progbar.Value before it first sets the value outright.
             progbar.Value = 0;
            ErrNom = 0;

            // All later steps need a connected device. Check_Device_Connection writes its result
            // into ErrNom, and anything but ErrNone ends the method right here.
            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            // i is declared outside the loop because its final value, F_Len, is where the first
            // field after the name goes. By now the name is exactly F_Len characters, padded with
            // trailing spaces. An empty, blank or too-long name has already returned with an
            // Error_File code.
            byte i; 
            int cid = 60107;
            // command code construction
            int num_of_bytes = constant_command_frame_len + F_Len + 3;
            // The frame size is constant_command_frame_len plus the data bytes: F_Len name bytes
            // and 3 length bytes. The checksum and terminator are written right after the data.
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            // Convert.ToByte on a char throws OverflowException for any character above 255, so
            // only single-byte characters can appear in a name.
            for (i = 0; i < F_Len; i++)
                Command_frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // The content length goes out least significant byte first in 3 bytes. For example,
            // 70000 is encoded as 112, 17, 1. A length of 16,777,216 or more makes the third
            // Convert.ToByte throw OverflowException.
            int Num = FileContent.Length;
            Command_frame[frame_data_offset + i] = Convert.ToByte(Num % 256);
            Command_frame[frame_data_offset + i + 1] = Convert.ToByte((Num / 256) % 256);
            Command_frame[frame_data_offset + i + 2] = Convert.ToByte(Num / 65536);
            // The checksum is computed over the frame after every data byte is in place, so it has
            // to be written after the fields it covers. The terminator is the last byte.
            Command_frame[frame_data_offset + i + 3] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + i + 4] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                // Read and validation errors are collected in this local first and copied into
                // ErrNom only on the failure branches.
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    // check_Data_Receive_Validate compares the reply with the frame that was sent.
                    // When it returns false, its error code is in errnom.
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        // The reply byte at frame_data_offset + 1 is the flag tested below. Zero
                        // means the command was accepted. Any other value means the first byte
                        // from get_Receive_Data is the device's error number.
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] == 0)// OpCode field is FALSE
                        {
                            int num_of_sent_packet = 0;
                            // The same Command_frame is passed so each packet's acknowledgement is
                            // checked against this command. ErrNom and the UI references pass
                            // straight through, so packet errors reach the caller unchanged.
                            Send_Packet_WriteFileBulk(device, Command_frame, ref num_of_sent_packet, FileContent,ref ErrNom,ref from,ref total,ref progbar);
                            return;
                        }
                        // Minimum Data len is 1 in Response Command
                        else
                        {
                            // Device error numbers and local Error_Response codes share ErrNom, so
                            // callers read both from one variable.
                            ErrNom = bytes[0];
                            return;
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Requests a whole file (cid 60108) by padded name and reads the reply with
        /// Read_Usb_Received2, passing fileSize. On a zero flag, RValue receives the received
        /// buffer minus its first packet_Size + 1 bytes. On any failure RValue stays null and
        /// ErrNom holds the code.
        /// </summary>
        public void ReadFileBulk(HidDevice device, string FileName,long fileSize, ref byte[] RValue, ref int ErrNom)
        {
            // Clearing RValue first means every early return leaves it null, so callers can test
            // it alongside ErrNom.
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            byte i;
            int cid = 60108;
            // command code construction
            int num_of_bytes = constant_command_frame_len + F_Len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            for (i = 0; i < F_Len; i++)
                Command_frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            Command_frame[frame_data_offset + i] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + i + 1] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received2(ref errnom,fileSize);
                if (errnom == Error_Response.ErrNone)
                {
                    int length_data_offset = frame_data_offset + 1;
                    byte[] bytes = get_Receive_Data(Command_frame, receive);

                    // Zero flag means success. Otherwise the first reply data byte becomes ErrNom
                    // and RValue stays null.
                    if (receive[length_data_offset] == 0)// OpCode field is FALSE
                    {
                        // The connection is checked again after the transfer. If that check fails,
                        // the method returns with its code and RValue stays null even though data
                        // arrived.
                        Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

                        // Skip drops the first packet_Size + 1 bytes and ToArray copies the rest.
                        // For example, a 1000-byte buffer with a packet_Size of 64 leaves 935
                        // bytes of file data.
                        RValue = receive.Skip(packet_Size + 1).ToArray();
                        return;
                    }
                    // Minimum Data len is 1 in Response Command
                    else
                    {
                        ErrNom = bytes[0];
                        
                        return;
                    }
                }
                else
                {
                    ErrNom = errnom;
                    return;
                }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Same request and result as the plain ReadFileBulk, but from, total and progbar are
        /// handed to Read_Usb_Received2 so the transfer can be shown while it runs.
        /// </summary>
        public void ReadFileBulk(HidDevice device, string FileName,long fileSize, ref byte[] RValue, ref int ErrNom,ref Label from,ref Label total,ref ProgressBar progbar)
        {
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            byte i;
            int cid = 60108;
            // command code construction
            int num_of_bytes = constant_command_frame_len + F_Len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            for (i = 0; i < F_Len; i++)
                Command_frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            Command_frame[frame_data_offset + i] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + i + 1] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                // This is the only difference from the plain overload: the labels and progress bar
                // go to the reader along with fileSize.
                byte[] receive = Read_Usb_Received2(ref errnom,fileSize,ref from, ref total, ref progbar);
                if (errnom == Error_Response.ErrNone)
                {
                    int length_data_offset = frame_data_offset + 1;
                    byte[] bytes = get_Receive_Data(Command_frame, receive);

                    if (receive[length_data_offset] == 0)// OpCode field is FALSE
                    {
                        Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

                        // The same packet_Size + 1 leading bytes are dropped as in the other
                        // overloads.
                        RValue = receive.Skip(packet_Size + 1).ToArray();
                        return;
                    }
                    // Minimum Data len is 1 in Response Command
                    else
                    {
                        ErrNom = bytes[0];
  
                        return;
                    }
                }
                else
                {
                    ErrNom = errnom;
                    return;
                }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Same request and result as the other ReadFileBulk overloads, reporting progress through
        /// a progress bar only.
        /// </summary>
        public void ReadFileBulk(HidDevice device, string FileName,long fileSize, ref byte[] RValue, ref int ErrNom,ref ProgressBar progbar)
        {
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            byte i;
            int cid = 60108;
            // command code construction
            int num_of_bytes = constant_command_frame_len + F_Len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            for (i = 0; i < F_Len; i++)
                Command_frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            Command_frame[frame_data_offset + i] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + i + 1] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                // Only the progress bar is passed to Read_Usb_Received2 here.
                byte[] receive = Read_Usb_Received2(ref errnom,fileSize,ref progbar);
                if (errnom == Error_Response.ErrNone)
                {
                    int length_data_offset = frame_data_offset + 1;
                    byte[] bytes = get_Receive_Data(Command_frame, receive);

                    if (receive[length_data_offset] == 0)// OpCode field is FALSE
                    {
                        Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

                        RValue = receive.Skip(packet_Size + 1).ToArray();
                        return;
                    }
                    // Minimum Data len is 1 in Response Command
                    else
                    {
                        ErrNom = bytes[0];
        
                        return;
                    }
                }
                else
                {
                    ErrNom = errnom;
                    return;
                }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Reads num_of_bytes bytes starting at start_offset from file number FileNo (cid 60112),
        /// showing progress through both labels and the bar. On a zero flag, RValue is the reply's
        /// data portion. Otherwise ErrNom holds the device error byte or a local code.
        /// </summary>
        public void ReadFile(HidDevice device, string FileName, int FileNo, int start_offset, int num_of_bytes, ref byte[] RValue, ref int ErrNom,ref Label txtfrom,ref Label txttottal,ref ProgressBar progbar)
        {
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            // Like the bulk commands, the name is checked and padded first, so an empty or
            // too-long name returns before anything is sent.
            int cid = 60112;
            // command code construction
            int len = constant_command_frame_len + 6;
            byte[] Command_frame = Prepare_frame_part(len, cid);
            // FileNo must be 0 to 255, or Convert.ToByte throws OverflowException.
            Command_frame[frame_data_offset] = Convert.ToByte(FileNo);
            int V = start_offset;
            // For example, an offset of 300000 is sent as 224, 147, 4. Negative offsets and
            // offsets of 16,777,216 or more throw in Convert.ToByte.
            Command_frame[frame_data_offset + 1] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 2] = Convert.ToByte((V / 256) % 256);
            Command_frame[frame_data_offset + 3] = Convert.ToByte(V / 65536);
            V = num_of_bytes;
            // The count has only two bytes. For example, 1000 is sent as 232, 3. Any count of
            // 65536 or more throws, because V / 256 exceeds 255.
            Command_frame[frame_data_offset + 4] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 5] = Convert.ToByte(V / 256);
            Command_frame[frame_data_offset + 6] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + 7] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                // The reader is given num_of_bytes along with the progress controls.
                byte[] receive = Read_Usb_Received(ref errnom, num_of_bytes, ref txtfrom, ref txttottal, ref progbar);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] == 0)// OpCode field is FALSE
                        {
                            // RValue is the data portion returned by get_Receive_Data, not the raw
                            // reply buffer.
                            RValue = bytes;
                            return;
                        }
                        // Minimum Data len is 1 in Response Command
                        else
                        {
                            ErrNom = bytes[0];
                            return;
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Same frame and result as the label-reporting ReadFile, with progress shown only on the
        /// bar.
        /// </summary>
        public void ReadFile(HidDevice device, string FileName, int FileNo, int start_offset, int num_of_bytes, ref byte[] RValue, ref int ErrNom, ref ProgressBar progbar)
        {
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            int cid = 60112;
            // command code construction
            int len = constant_command_frame_len + 6;
            byte[] Command_frame = Prepare_frame_part(len, cid);
            Command_frame[frame_data_offset] = Convert.ToByte(FileNo);
            int V = start_offset;
            Command_frame[frame_data_offset + 1] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 2] = Convert.ToByte((V / 256) % 256);
            Command_frame[frame_data_offset + 3] = Convert.ToByte(V / 65536);
            V = num_of_bytes;
            Command_frame[frame_data_offset + 4] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 5] = Convert.ToByte(V / 256);
            Command_frame[frame_data_offset + 6] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + 7] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                // The reader gets the requested count and the bar.
                byte[] receive = Read_Usb_Received(ref errnom, num_of_bytes, ref progbar);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] == 0)// OpCode field is FALSE
                        {
                            RValue = bytes;
                            return;
                        }
                        // Minimum Data len is 1 in Response Command
                        else
                        {
                            ErrNom = bytes[0];
                            return;
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Same frame and result as the other ReadFile overloads, without any UI updates.
        /// </summary>
        public void ReadFile(HidDevice device, string FileName, int FileNo, int start_offset, int num_of_bytes, ref byte[] RValue, ref int ErrNom)
        {
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            int cid = 60112;
            // command code construction
            int len = constant_command_frame_len + 6;
            byte[] Command_frame = Prepare_frame_part(len, cid);
            Command_frame[frame_data_offset] = Convert.ToByte(FileNo);
            int V = start_offset;
            Command_frame[frame_data_offset + 1] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 2] = Convert.ToByte((V / 256) % 256);
            Command_frame[frame_data_offset + 3] = Convert.ToByte(V / 65536);
            V = num_of_bytes;
            Command_frame[frame_data_offset + 4] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 5] = Convert.ToByte(V / 256);
            Command_frame[frame_data_offset + 6] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + 7] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                // The expected byte count is the only extra argument for the reader here.
                byte[] receive = Read_Usb_Received(ref errnom, num_of_bytes);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] == 0)// OpCode field is FALSE
                        {
                            RValue = bytes;
                            return;
                        }
                        // Minimum Data len is 1 in Response Command
                        else
                        {
                            ErrNom = bytes[0];
                            return;
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /**********Start Functions for Dflash***************/
        public void ReadDFlashPage(HidDevice device, int PageNum, int RdOffset, int RdNumOfBytes, ref byte[] RValue, ref int ErrNom)
        {
            // Reads RdNumOfBytes bytes at RdOffset within data-flash page PageNum (cid 10120).
            // Each parameter is sent as two bytes, least significant first. On a zero flag, RValue
            // gets the reply data.
            RValue = null;
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            int cid = 10120;
            // command code construction
            int len = constant_command_frame_len + 6;
            byte[] Command_frame = Prepare_frame_part(len, cid);
            // Convert.ToInt16 throws OverflowException outside −32768 to 32767. A negative value
            // then fails in Convert.ToByte because V % 256 is negative. So each parameter must be
            // 0 to 32767; for example, page 300 is sent as 44, 1.
            int V = System.Convert.ToInt16(PageNum);
            Command_frame[frame_data_offset] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 1] = Convert.ToByte(V / 256);
            V = System.Convert.ToInt16(RdOffset);
            Command_frame[frame_data_offset + 2] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 3] = Convert.ToByte(V / 256);
            V = System.Convert.ToInt16(RdNumOfBytes);
            Command_frame[frame_data_offset + 4] = Convert.ToByte(V % 256);
            Command_frame[frame_data_offset + 5] = Convert.ToByte(V / 256);
            Command_frame[frame_data_offset + 6] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + 7] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    int length_data_offset = frame_data_offset + 1;
                    byte[] bytes = get_Receive_Data(Command_frame, receive);

                    // Zero flag: RValue becomes the page data. Otherwise ErrNom gets the first
                    // data byte.
                    if (receive[length_data_offset] == 0)// OpCode field is FALSE
                    {
                        RValue = bytes;
                        return;
                    }
                    // Minimum Data len is 1 in Response Command
                    else
                    {
                        ErrNom = bytes[0];
                        return;
                    }
                }
                else
                {
                    ErrNom = errnom;
                    return;
                }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        public void Erase_Dflash(HidDevice device, int erase_type, int Number, ref int ErrNom)
        {
            // Erases data flash (cid 10122) using an erase_type byte and a 2-byte parameter.
            // Success leaves ErrNom at 0, because only a nonzero reply flag writes the device
            // error into it.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            int cid = 10122;
            // command code construction
            int len = constant_command_frame_len + 3;
            byte Param_low, Param_high;
            byte[] command = Prepare_frame_part(len, cid);
            command[frame_data_offset] = Convert.ToByte(erase_type);
            // For erase_type 2, the low byte is 0 and the high byte is Number % 63; for example,
            // 100 gives 0, 37. For any other type, Number is sent least significant byte first;
            // for example, 1000 gives 232, 3, and 65536 or more throws. erase_type itself must fit
            // in a byte.
            if (erase_type == 2)
            {

                Param_low = 0;
                Param_high = Convert.ToByte(Number % 63);
            }

            else
            {
                Param_low = Convert.ToByte(Number % 256);
                Param_high = Convert.ToByte(Number / 256);
            }
            command[frame_data_offset + 1] = Param_low;
            command[frame_data_offset + 2] = Param_high;
            // The checksum follows the three data bytes: type, low, high.
            command[frame_data_offset + 3] = calculate_checksum(command);
            command[frame_data_offset + 4] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(command))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(command, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(command, receive);

                        if (receive[length_data_offset] != 0)// OpCode field is TRUE
                        {
                            ErrNom = bytes[0];// Error Number          
                            return;
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        public void Format_Dflash(HidDevice device, ref int ErrNom)
        {
            // Formats the data flash (cid 60119). ErrNom stays 0 unless a step fails or the reply
            // flag is nonzero.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            int cid = 60119;
            // There are no data bytes, so the checksum goes directly at frame_data_offset and the
            // terminator right after it.
            int len = constant_command_frame_len;
            byte[] command = Prepare_frame_part(len, cid);
            command[frame_data_offset] = calculate_checksum(command);
            command[frame_data_offset + 1] = Terminator_H11;
            // The shared ReadTimeOut field is raised to 180000 before the reply is awaited. It is
            // not reset in this method, so it stays in effect for later reads on the same
            // instance.
            ReadTimeOut = 180000;
            // Sent Command and Receive Ack
            if (write_usb(command))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(command, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(command, receive);

                        if (receive[length_data_offset] != 0)// OpCode field is TRUE
                            ErrNom = bytes[0];// Error Number          
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        public void WriteDFlashPage(HidDevice device, int PageNum, int RdOffset, int RdNumOfBytes, byte[] FileContent, ref int ErrNom)
        {
            // Writes RdNumOfBytes bytes from FileContent into data-flash page PageNum at RdOffset
            // (cid 10121). The header fields use the same two-byte encoding and 0 to 32767 range
            // as ReadDFlashPage.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;
            // Asking for more bytes than FileContent holds is refused before any frame is built.
            // Bytes beyond RdNumOfBytes are not sent.
            if (RdNumOfBytes > FileContent.Length) { ErrNom = Error_Response.Err_FileSize_IsLess; return; }
            int i;
            int cid = 10121;
            // command code construction
            int num_of_bytes = constant_command_frame_len + 6 + RdNumOfBytes;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            int V = System.Convert.ToInt16(PageNum);
            Command_frame[frame_data_offset] = Convert.ToByte((V % 256));
            Command_frame[frame_data_offset + 1] = Convert.ToByte((V / 256));
            V = System.Convert.ToInt16(RdOffset);
            Command_frame[frame_data_offset + 2] = Convert.ToByte((V % 256));
            Command_frame[frame_data_offset + 3] = Convert.ToByte((V / 256));
            V = System.Convert.ToInt16(RdNumOfBytes);
            Command_frame[frame_data_offset + 4] = Convert.ToByte((V % 256));
            Command_frame[frame_data_offset + 5] = Convert.ToByte((V / 256));
            // When the loop ends, i equals RdNumOfBytes, so the checksum and terminator land
            // directly after the payload.
            for (i = 0; i < RdNumOfBytes; i++)
                Command_frame[frame_data_offset + 6 + i] = FileContent[i];
            Command_frame[frame_data_offset + 6 + i] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + 7 + i] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    int length_data_offset = frame_data_offset + 1;
                    byte[] bytes = get_Receive_Data(Command_frame, receive);

                    // Success leaves ErrNom at 0. A nonzero flag copies the device error number.
                    if (receive[length_data_offset] != 0)// OpCode field is TRUE
                    {
                        ErrNom = bytes[0];// Error Number          
                        return;
                    }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /**********End Functions for Dflash***************/
        public void Open_File(HidDevice device, string FileName, ref int ErrNom)
        {
            // Sends the padded file name with cid 60113. No data comes back, only success or an
            // error in ErrNom.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            // file name
            if (String.IsNullOrWhiteSpace(FileName)) { ErrNom = Error_File.InvalidFileName_Empty; return; }
            else if (FileName.Length <= F_Len) FileName = FileName.PadRight(F_Len, ' ');
            else { ErrNom = Error_File.InvalidFileName_Len; return; }

            byte i;
            int cid = 60113;
            // command code construction
            int num_of_bytes = constant_command_frame_len + F_Len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            // As in the bulk commands, i ends at F_Len, which places the checksum just past the
            // name.
            for (i = 0; i < F_Len; i++)
                Command_frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            Command_frame[frame_data_offset + i] = calculate_checksum(Command_frame);
            Command_frame[frame_data_offset + i + 1] = Terminator_H11;
            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] != 0)// OpCode field is TRUE
                        {
                            ErrNom = bytes[0];// Error Number          
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        public void Close_All_Files(HidDevice device, ref int ErrNom)
        {
            // Sends cid 60114 with no data bytes. The reply only reports success or a device
            // error.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            int cid = 60114;
            int num_of_bytes = constant_command_frame_len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            // This frame has no data bytes, so frame_checksum_offset and frame_terminator_offset
            // are used directly for the checksum and terminator.
            Command_frame[frame_checksum_offset] = calculate_checksum(Command_frame);
            Command_frame[frame_terminator_offset] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] != 0)// OpCode field is TRUE
                        {
                            ErrNom = bytes[0];// Error Number          
                        }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        public void Read_First_Empty_Sector(HidDevice device, ref int Num_empty_Sec, ref int Sec_Address, ref int ErrNom)
        {
            // Queries the device (cid 60109) for the number of empty sectors and the address of
            // the first one. Both ref outputs are written only when the reply flag is zero.
            ErrNom = 0;

            Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

            int cid = 60109;
            int num_of_bytes = constant_command_frame_len;
            byte[] Command_frame = Prepare_frame_part(num_of_bytes, cid);
            Command_frame[frame_checksum_offset] = calculate_checksum(Command_frame);
            Command_frame[frame_terminator_offset] = Terminator_H11;

            // Sent Command and Receive Ack
            if (write_usb(Command_frame))
            {
                int errnom = Error_Response.ErrNone;
                byte[] receive = Read_Usb_Received(ref errnom);
                if (errnom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Command_frame, receive, ref errnom))
                    {
                        int length_data_offset = frame_data_offset + 1;
                        byte[] bytes = get_Receive_Data(Command_frame, receive);

                        if (receive[length_data_offset] == 0)// OpCode field is FALSE
                        {
                            // The reply data holds a 1-byte count followed by a 3-byte address,
                            // least significant byte first.
                            Num_empty_Sec = bytes[0];
                            // For example, the bytes 16, 32, 1 give 16 + 32·256 + 65536 = 73744.
                            Sec_Address = bytes[1] + bytes[2] * 256 + bytes[3] * 65536;
                        }
                        // Minimum Data len is 1 in Response Command
                        else { ErrNom = bytes[0]; return; }
                    }
                    else { ErrNom = errnom; return; }
                }
                else { ErrNom = errnom; return; }
            }
            else ErrNom = Error_Response.Err_Stream_Write;
        }
        /// <summary>
        /// Streams FileContent in chunks after an accepted write header. For each chunk it copies
        /// the bytes into packet_data, checks the connection, writes with write_usb and waits for
        /// Receive_Ack against Command_frame. The first error stops the loop and leaves its code in
        /// ErrNom.
        /// </summary>
        public void Send_Packet_WriteFileBulk(HidDevice device, byte[] Command_frame, ref int num_of_sent_packet, byte[] FileContent, ref int ErrNom)
        {

            long size = 0;
            long Num = FileContent.Length;
            long numberPacket = Num / packet_Size;
            if (Num % packet_Size != 0) numberPacket++;
            long packetsize = 0;
            long num_of_sent_data = 0;
            // A file no larger than maxPacketSize goes out in one chunk. Otherwise the chunk size
            // is the largest multiple of cluster_data_len that fits in BufferSize; for example, a
            // BufferSize of 1000 with a cluster_data_len of 96 gives 960.
            if (Num <= maxPacketSize) packetsize = Num;
            else packetsize = (BufferSize / cluster_data_len) * cluster_data_len;
            byte[] packet_data = new byte[packetsize];
            while (true)
            {
                // The last chunk is cut to whatever remains. For example, 2000 bytes in 960-byte
                // chunks go out as 960, 960 and 80.
                if (num_of_sent_data + packetsize > Num) size = Num - num_of_sent_data;
                else size = packetsize;
                for (int i = 0; i < size; i++)
                {
                        packet_data[i] = FileContent[num_of_sent_data + i];
                }

                // The connection is rechecked before every chunk, so a device removed mid-transfer
                // stops the loop with that code.
                Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;
                if (!write_usb(packet_data)) { ErrNom = Error_Response.Err_Stream_Write; return; }
                // Each chunk must be acknowledged before the next one is prepared, so only one
                // chunk is in flight at a time.
                Receive_Ack(Command_frame, ref ErrNom);  if (ErrNom != Error_Response.ErrNone) return;

                num_of_sent_data += size;
                // Exact equality ends the loop, which works because the last chunk is cut to the
                // remainder.
                if (num_of_sent_data == Num) break;


            }
        }
        /// <summary>
        /// Same chunked transfer as the plain overload, plus progress display. txttottal shows the
        /// total size, txtfrom shows the amount sent after each chunk, and progbar advances by a
        /// fixed step per chunk and is set to its maximum after the last one.
        /// </summary>
        public void Send_Packet_WriteFileBulk(HidDevice device, byte[] Command_frame, ref int num_of_sent_packet, byte[] FileContent, ref int ErrNom,ref Label txtfrom,ref Label txttottal,ref ProgressBar progbar)
        {

            long size = 0;
            long Num = FileContent.Length;
            // This is the number of maxPacketSize-sized pieces, rounded up, and it sets the
            // progress step below.
            long numberPacket_Emuration = Num / maxPacketSize;
            if (Num % maxPacketSize != 0) numberPacket_Emuration++;
            long numberPacket = Num / packet_Size;
            if (Num % packet_Size != 0) numberPacket++;
            long packetsize = 0;
            long num_of_sent_data = 0;
            double value;
            // Num / 1024 is long division before the result becomes a double, so the labels show
            // whole kilobytes; for example, 1536 bytes shows as "1 KB".
            value = Num / 1024; 
            txttottal.Text = value.ToString() + " KB";
            // Invalidate followed by Update repaints the control at once, so changes show while
            // this loop runs on the calling thread.
            txttottal.Invalidate();
            txttottal.Update();
            value = num_of_sent_data / 1024;
            txtfrom.Text = value.ToString() + "KB";
            txtfrom.Text = num_of_sent_data.ToString();
            txtfrom.Invalidate();
            txtfrom.Update();
            // An empty file returns once the labels are set. Going on would divide by
            // numberPacket_Emuration, which is 0 here.
            if (Num == 0) return;
            // For example, Num = 10 with a maxPacketSize of 4 gives 3 pieces, a step of 3 and a
            // maximum of 9. The bar is set to that maximum after the last chunk.
            int prog_length = Convert.ToInt32(Num / numberPacket_Emuration);
            int full_prog = prog_length * Convert.ToInt32(numberPacket_Emuration);
            progbar.Maximum = full_prog; 
            // One step is added before the first chunk goes out. WriteFileBulk has already reset
            // the bar to 0.
            progbar.Value += prog_length;
            progbar.Invalidate();
            progbar.Update();
            // The chunk size is chosen the same way as in the plain overload.
            if (Num <= maxPacketSize ) packetsize = Num;
            else packetsize = (BufferSize / cluster_data_len) * cluster_data_len;
            byte[] packet_data = new byte[packetsize];
            while (true)
            {
                // Last-chunk sizing works as in the other overload.
                if (num_of_sent_data + packetsize > Num) size = Num - num_of_sent_data;
                else size = packetsize;
                for (int i = 0; i < size; i++)
                {
                        packet_data[i] = FileContent[num_of_sent_data + i];
                }

                // The connection check and acknowledgement wait per chunk match the plain
                // overload.
                Check_Device_Connection(device, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;
                if (!write_usb(packet_data)) { ErrNom = Error_Response.Err_Stream_Write; return; }
                Receive_Ack(Command_frame, ref ErrNom); if (ErrNom != Error_Response.ErrNone) return;

                num_of_sent_data += size;
                // Uses the same whole-kilobyte division as the total label.
                value = num_of_sent_data / 1024;
                txtfrom.Text = value.ToString()+" KB"; 
                txtfrom.Invalidate();
                txtfrom.Update();
                // Completion sets the bar to full_prog exactly, whatever the steps have added so
                // far, then leaves the loop.
                if (num_of_sent_data == Num) { progbar.Value = full_prog; progbar.Invalidate(); progbar.Update(); break;}
                progbar.Value += prog_length;
                progbar.Invalidate();
                progbar.Update();

            }
        }
    }
}
