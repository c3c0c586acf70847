/*
 * Drives a USB HID device through a request-and-reply command set that loads user programs and
 * manages named files on it. Each command asks Prepare_frame_part for a frame tagged with a
 * numeric command label and fills its payload from frame_data_offset. It then appends
 * calculate_checksum and Terminator_H11 as the last two bytes, sends the frame with write_usb and
 * reads one reply. Every outcome comes back through the ref ErrNom argument:
 * Error_Response.ErrNone means success, and a nonzero status byte at frame_data_offset + 1 in the
 * reply means the device refused the command. Loading a user program runs in a fixed order: write
 * the specification with a deleted status, send the data in 256-byte packets, set the status to
 * valid, then write the information. Multi-byte numbers travel low byte first, and Delete_File can
 * raise the shared ReadTimeOut before its reply is read.
 */
using HidSharp;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;


namespace USB_TTR
{
    public partial class TTRCommands
    {
        /// <summary>
        /// Streams filedata into user program slot programno as a run of acknowledged 256-byte
        /// packets, updating two labels and a progress bar as it goes. It differs from
        /// WriteUserProgramData only in how the progress bar maximum is derived. On success ErrNom
        /// holds whatever WriteUserProgramsInformation leaves in it.
        /// </summary>
        public void WriteUserProgramData_old(HidDevice device, string FileName, string file_Path, byte[] filedata, byte programno, ref int ErrNom, ref Label from, ref Label total, ref ProgressBar progbar)
        {
            // The bar starts empty so that the Value + k <= MaximumSR guard in the loop counts
            // from zero.
            progbar.Value = 0;
            byte status = 0;
            // Slots are numbered 1 to 3. Any other number, or an empty filedata, sets
            // ERROR_PARAMETER without sending anything to the device.
            byte maxNoOfUserProgram = 3;
            int start_address = 0;
            // Distance in bytes between packets that carry the erased flag. With 256-byte steps it
            // is crossed once every 128 packets.
            int minErasedZone = 32768;
            byte erased = 1;
            // The last write time of the source file on disk is stored in the specification as
            // separate date and time strings.
            DateTime cTime = System.IO.File.GetLastWriteTime(file_Path);
            string date = null;
            string time = null;

            // The format gives 14 digits with no separators, so Substring(0, 8) is year, month and
            // day and Substring(8, 6) is hour, minute and second.
            var result = cTime.ToString("yyyyMMddHHmmss");
            date = result.Substring(0, 8);
            time = result.Substring(8, 6);

            int NoOfBytes = filedata.Length;

            if (NoOfBytes > 0 && programno >= 1 && programno <= maxNoOfUserProgram)
            {
                //write specification
                if (programno == 1)
                {
                    // Each slot has its own fixed start address. Packets are then placed at
                    // consecutive 256-byte steps from it.
                    start_address = up1_start_address;
                }
                else if (programno == 2)
                {
                    start_address = up2_start_address;
                }
                else if (programno == 3)
                {
                    start_address = up3_start_address;
                }
                // The specification goes out first with up_status_Deleted. If any packet later
                // fails, this method returns before Set_User_Program_Status marks the slot valid.
                WriteUserProgramsSpecification(device, programno, FileName, NoOfBytes, date, time, start_address, up_status_Deleted, status, ref ErrNom);
                if (ErrNom != Error_Response.ErrNone)
                    return;

                int j = 0;
                int k;
                int packet_size = 256;
                // Ceiling of NoOfBytes / maxPacketSize: the integer quotient, plus one when a
                // remainder is left.
                long block_to_sent = NoOfBytes / maxPacketSize;
                if (NoOfBytes % maxPacketSize != 0) block_to_sent++;

                // Rounds NoOfBytes down to a multiple of block_to_sent. With 1000 bytes and 3
                // blocks, 1000 / 3 = 333 and 333 × 3 = 999. The bar maximum can therefore sit a
                // few bytes below the file size. The guard before each increment skips the step
                // that would pass it, and the bar is set to MaximumSR after the loop.
                int MaximumSR = Convert.ToInt32(NoOfBytes / block_to_sent) * Convert.ToInt32(block_to_sent);

                // lastErableAddress holds the address of the last packet sent with the erased
                // flag. Both start at the slot address, so the first packet carries erased = 1.
                UInt32 userProgramAddress = (uint)start_address;
                UInt32 lastErableAddress = userProgramAddress;
                erased = 1;
                progbar.Maximum = MaximumSR;

                // Integer division, so any file under 1024 bytes shows as "0 KB".
                var totalValue = NoOfBytes / 1024;
                total.Text = totalValue.ToString() + " KB";
                // Invalidate followed by Update repaints at once, because this loop keeps the
                // calling thread busy until the whole transfer ends.
                total.Invalidate();
                total.Update();

                while (j < NoOfBytes)
                {
                    // k is this packet's data length: 256 while more than 256 bytes remain,
                    // otherwise the remainder. A 600-byte file gives 256, 256 and then 88.
                    if ((NoOfBytes - j) > packet_size)
                        k = packet_size;
                    else
                        k = NoOfBytes - j;

                    // The frame holds 3 address bytes, one erased flag and k data bytes on top of
                    // the fixed command part, under label 10113.
                    byte[] frame = Prepare_frame_part(k + constant_command_frame_len + 3 + 1, 10113);
                    // The address is sent as three bytes, low first: 74565 becomes 69, 35, 1. Once
                    // the address reaches 16777216, the top byte exceeds 255 and Convert.ToByte
                    // throws OverflowException.
                    frame[frame_data_offset + 0] = Convert.ToByte(userProgramAddress % 256);
                    frame[frame_data_offset + 1] = Convert.ToByte((userProgramAddress / 256) % 256);
                    frame[frame_data_offset + 2] = Convert.ToByte(userProgramAddress / (256 * 256));
                    // The flag is 1 for the first packet and for each packet starting at least
                    // 32768 bytes after the previous flagged one; otherwise it is 0.
                    frame[frame_data_offset + 3] = erased;
                    int m = 0;
                    for (int l = j; l < (j + k); l++)
                    {
                        // Copies filedata[j] through filedata[j + k - 1]. Afterwards m equals k,
                        // which places the checksum right after the data.
                        frame[frame_data_offset + 4 + m] = filedata[l];
                        m++;
                    }
                    // j moves forward before the send, so the "from" label already counts this
                    // packet even if its transfer then fails.
                    j += k;
                    totalValue = j / 1024;
                    from.Text = totalValue.ToString() + "KB";
                    from.Invalidate();
                    from.Update();
                    // ProgressBar.Value throws ArgumentOutOfRangeException above Maximum, so the
                    // step is added only when it still fits.
                    if (progbar.Value + k <= MaximumSR)
                    {
                        progbar.Value += k;
                        progbar.Invalidate();
                        progbar.Update();
                    }

                    // The checksum is computed only after the address, flag and data are in the
                    // frame. Any payload byte set later would not be covered by it.
                    frame[frame_data_offset + 4 + m] = calculate_checksum(frame);
                    frame[frame_data_offset + 4 + m + 1] = Terminator_H11;
                    // The connection is checked before every packet, so an unplugged device stops
                    // the loop with that error before a write is attempted.
                    Check_Device_Connection(device, ref ErrNom);
                    if (ErrNom != Error_Response.ErrNone)
                        return;
                    if (write_usb(frame))
                    {
                        int err_nom = Error_Response.ErrNone;
                        // The reply is judged only by the status byte at frame_data_offset + 1,
                        // without check_Data_Receive_Validate. A nonzero status is itself returned
                        // as ErrNom, whereas the file commands return the first payload byte.
                        byte[] received_data = Read_Usb_Received(ref err_nom);
                        if (err_nom == Error_Response.ErrNone)
                        {
                            int temp = frame_data_offset + 1;
                            if (received_data[temp] != 0)
                            {
                                ErrNom = received_data[temp];
                                return;
                            }
                        }
                        else
                        {
                            ErrNom = err_nom;
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = Error_Response.Err_Stream_Write;
                        return;
                    }

                    // The address always advances by the full 256 bytes, so the erased spacing
                    // counts packets rather than bytes sent.
                    userProgramAddress = userProgramAddress + (uint)packet_size;

                    // The difference first reaches 32768 after 128 packets, so packets 0, 128, 256
                    // and so on carry erased = 1.
                    if ((userProgramAddress - lastErableAddress) >= minErasedZone)
                    {
                        lastErableAddress = userProgramAddress;
                        erased = 1;
                    }
                    else
                        erased = 0;
                    frame = null;
                }

                // Forces the bar full, which also covers a MaximumSR that the guarded increments
                // never reached.
                progbar.Value = MaximumSR;
                progbar.Invalidate();
                progbar.Update();


                // Reached only when the loop runs to completion, because every failure inside it
                // returns. j then equals NoOfBytes, so the test holds.
                if (j >= NoOfBytes)
                {
                    // The slot is marked valid only after every packet has been acknowledged. The
                    // information is written afterwards.
                    Set_User_Program_Status(device, programno, up_status_Valid, ref ErrNom);//validate the User program
                    if (ErrNom != Error_Response.ErrNone)
                        return;
                    WriteUserProgramsInformation(device, programno, ref ErrNom);

                    progbar.Value = MaximumSR;
                    progbar.Invalidate();
                    progbar.Update();
                }

            }
            else ErrNom = Error_Response.ERROR_PARAMETER;
        }


        /// <summary>
        /// Sends filedata into user program slot programno in acknowledged 256-byte packets, after
        /// writing its specification, and then marks the slot valid and writes its information. The
        /// progress bar maximum is the exact byte count, so the bar tracks bytes sent one for one.
        /// </summary>
        public void WriteUserProgramData(HidDevice device, string FileName, string file_Path, byte[] filedata, byte programno, ref int ErrNom, ref Label from, ref Label total, ref ProgressBar progbar)
        {
            progbar.Value = 0;
            byte status = 0;
            byte maxNoOfUserProgram = 3;
            int start_address = 0;
            // Each packet starting at least this many bytes past the last flagged one is sent with
            // erased = 1.
            int minErasedZone = 32768;
            byte erased = 1;
            // The file's last write time on disk becomes the stored date and time, not the time of
            // the transfer.
            DateTime cTime = System.IO.File.GetLastWriteTime(file_Path);
            string date = null;
            string time = null;

            var result = cTime.ToString("yyyyMMddHHmmss");
            date = result.Substring(0, 8);
            time = result.Substring(8, 6);

            int NoOfBytes = filedata.Length;

            // An empty filedata or a slot outside 1 to 3 sets ERROR_PARAMETER and sends nothing.
            if (NoOfBytes > 0 && programno >= 1 && programno <= maxNoOfUserProgram)
            {
                //write specification
                if (programno == 1)
                {
                    start_address = up1_start_address;
                }
                else if (programno == 2)
                {
                    start_address = up2_start_address;
                }
                else if (programno == 3)
                {
                    start_address = up3_start_address;
                }
                // Must succeed before any data is sent. Its status argument is up_status_Deleted,
                // and the slot changes to valid only at the end.
                WriteUserProgramsSpecification(device, programno, FileName, NoOfBytes, date, time, start_address, up_status_Deleted, status, ref ErrNom);
                if (ErrNom != Error_Response.ErrNone)
                    return;

                int j = 0;
                int k;
                int packet_size = 256;

                // The sum of all k values equals NoOfBytes, so the guarded increment below never
                // skips a step here.
                int MaximumSR = NoOfBytes;

                UInt32 userProgramAddress = (uint)start_address;
                UInt32 lastErableAddress = userProgramAddress;
                erased = 1;
                progbar.Maximum = MaximumSR;

                // Whole kilobytes by integer division: 1500 bytes shows as "1 KB".
                var totalValue = NoOfBytes / 1024;
                total.Text = totalValue.ToString() + " KB";
                total.Invalidate();
                total.Update();

                // Each pass sends one packet and waits for its acknowledgement before building the
                // next.
                while (j < NoOfBytes)
                {
                    if ((NoOfBytes - j) > packet_size)
                        k = packet_size;
                    else
                        k = NoOfBytes - j;

                    // Label 10113. The frame length covers the address, the flag and k data bytes
                    // plus the trailing checksum and terminator fields.
                    byte[] frame = Prepare_frame_part(k + constant_command_frame_len + 3 + 1, 10113);
                    frame[frame_data_offset + 0] = Convert.ToByte(userProgramAddress % 256);
                    frame[frame_data_offset + 1] = Convert.ToByte((userProgramAddress / 256) % 256);
                    frame[frame_data_offset + 2] = Convert.ToByte(userProgramAddress / (256 * 256));
                    // The flag sits right after the three address bytes, and the data follows at
                    // offset 4.
                    frame[frame_data_offset + 3] = erased;
                    int m = 0;
                    for (int l = j; l < (j + k); l++)
                    {
                        frame[frame_data_offset + 4 + m] = filedata[l];
                        m++;
                    }
                    j += k;
                    totalValue = j / 1024;
                    from.Text = totalValue.ToString() + "KB";
                    from.Invalidate();
                    from.Update();
                    // Always true here, because MaximumSR equals the file length. The check only
                    // protects against Maximum being passed.
                    if (progbar.Value + k <= MaximumSR)
                    {
                        progbar.Value += k;
                        progbar.Invalidate();
                        progbar.Update();
                    }

                    frame[frame_data_offset + 4 + m] = calculate_checksum(frame);
                    frame[frame_data_offset + 4 + m + 1] = Terminator_H11;
                    // A lost connection ends the transfer with the error from
                    // Check_Device_Connection, leaving the slot in the state the specification
                    // wrote.
                    Check_Device_Connection(device, ref ErrNom);
                    if (ErrNom != Error_Response.ErrNone)
                        return;
                    if (write_usb(frame))
                    {
                        int err_nom = Error_Response.ErrNone;
                        // A read failure returns its own err_nom. A device refusal returns the raw
                        // status byte.
                        byte[] received_data = Read_Usb_Received(ref err_nom);
                        if (err_nom == Error_Response.ErrNone)
                        {
                            int temp = frame_data_offset + 1;
                            if (received_data[temp] != 0)
                            {
                                ErrNom = received_data[temp];
                                return;
                            }
                        }
                        else
                        {
                            ErrNom = err_nom;
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = Error_Response.Err_Stream_Write;
                        return;
                    }

                    // The next packet is written 256 bytes further on, matching the full-size
                    // packets.
                    userProgramAddress = userProgramAddress + (uint)packet_size;

                    // Packets 0, 128, 256 and so on get the erased flag, as the difference reaches
                    // 32768 every 128 steps.
                    if ((userProgramAddress - lastErableAddress) >= minErasedZone)
                    {
                        lastErableAddress = userProgramAddress;
                        erased = 1;
                    }
                    else
                        erased = 0;
                    frame = null;
                }

                // The bar ends full even if validation or writing the information fails after
                // this.
                progbar.Value = MaximumSR;
                progbar.Invalidate();
                progbar.Update();


                if (j >= NoOfBytes)
                {
                    // Runs only after all packets were acknowledged. A failure here skips
                    // WriteUserProgramsInformation.
                    Set_User_Program_Status(device, programno, up_status_Valid, ref ErrNom);//validate the User program
                    if (ErrNom != Error_Response.ErrNone)
                        return;
                    WriteUserProgramsInformation(device, programno, ref ErrNom);

                    progbar.Value = MaximumSR;
                    progbar.Invalidate();
                    progbar.Update();
                }

            }
            else ErrNom = Error_Response.ERROR_PARAMETER;
        }


        /// <summary>
        /// Asks the device to run the user program stored at program_address, using label 10114
        /// with a three-byte address payload.
        /// </summary>
        public void ExecuteUserProgram(HidDevice device, int program_address, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            int CommandLabel = 10114;
            // The payload is the 3 address bytes. The checksum goes at data offset 3 and the
            // terminator at offset 4.
            int Message_field_len = constant_command_frame_len + 3;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);
            Int32 val;

            val = program_address;
            // Low byte first: 74565 becomes 69, 35, 1. A negative address gives a negative
            // remainder, and one of 16777216 or more gives a top byte above 255; Convert.ToByte
            // throws OverflowException in both cases.
            frame[frame_data_offset + 0] = Convert.ToByte(val % 256);
            frame[frame_data_offset + 1] = Convert.ToByte((val / 256) % 256);
            frame[frame_data_offset + 2] = Convert.ToByte(val / (256 * 256));
            frame[frame_data_offset + 3] = calculate_checksum(frame);
            frame[frame_data_offset + 4] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;

                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    // When the reply fails this check, the err_nom set by
                    // check_Data_Receive_Validate is what the caller receives.
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        // A zero status leaves ErrNom at the ErrNone set at the top. A nonzero
                        // status returns the first payload byte as the error code.
                        if (received_data[temp] != 0)
                        {
                            ErrNom = pass_inputframe[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }


        /// <summary>
        /// Handshake that builds its frame by hand rather than through Prepare_frame_part. It sends
        /// a two-byte length followed by five bytes of value 80, and succeeds when reply bytes 3, 4
        /// and 5 each equal 'h'.
        /// </summary>
        public void ConnectToH11(HidDevice device, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            int Frame_index = 2;
            // Split leaves a leading space on every item after the first. Convert.ToByte(string)
            // still parses these, because the parse allows surrounding white space.
            string[] L_Data = "80, 80, 80, 80, 80".Split(',');
            byte[] frame = new byte[L_Data.Length + 2];
            foreach (string dt in L_Data)
            {
                frame[Frame_index] = Convert.ToByte(dt); Frame_index++;
            }
            // The prefix counts only the payload. The frame has 7 bytes, so val is 5, giving
            // frame[0] = 5 and frame[1] = 0.
            Int32 val = frame.Length - 2;

            frame[0] = (byte)(val % (1 << 8)); ;
            frame[1] = (byte)(val >> 8);

            // This frame carries no checksum and no terminator, only the length prefix and the
            // five bytes.
            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;

                // Uses Read_Usb_Received2 with a second argument of 0, not the reader used by the
                // framed commands.
                byte[] received_data = Read_Usb_Received2(ref err_nom, 0);
                if (err_nom == Error_Response.ErrNone)
                {
                    // Any of the three bytes not being 'h' ends with ERROR_PARAMETER. When all
                    // three match, ErrNom stays ErrNone.
                    for (int i = 3; i < 6; i++)
                    {
                        if (received_data[i] != 'h')
                        {
                            ErrNom = Error_Response.ERROR_PARAMETER;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Repeats the handshake up to number times and stops at the first success. After each
        /// failure, including the last, it sleeps 4000 ms, so three failures block for at least 12
        /// seconds. ErrNom keeps the last attempt's error. When number is 0 or less, nothing is
        /// sent and ErrNom keeps the value passed in.
        /// </summary>
        public void ConnectToH11(HidDevice device, int number, ref int ErrNom)
        {
            int i_number = 0;
            while (i_number < number)
            {
                ErrNom = Error_Response.ErrNone;
                ConnectToH11(device, ref ErrNom);
                if (ErrNom == Error_Response.ErrNone)
                    break;
                i_number++;
                Thread.Sleep(4000);
            }
        }

        /// <summary>
        /// Creates a file named FileName with room for FileMaxSize bytes, using label 60100.
        /// </summary>
        public void Create_File(HidDevice device, string FileName, int FileMaxSize, ref int ErrNom)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                // A null or blank name gives InvalidFileName_Empty, and one longer than F_Len
                // gives InvalidFileName_Len. Any other name is right-padded with spaces to exactly
                // F_Len characters, so the device always receives a fixed-width name field.
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            byte i;
            int CommandLabel = 60100;
            // The payload is the F_Len name bytes followed by 3 size bytes.
            int Message_field_len = constant_command_frame_len + F_Len + 3;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);
            Int32 val;

            // When the loop ends, i equals F_Len and serves as the offset of the size bytes.
            // Convert.ToByte(char) throws OverflowException for any character above 255.
            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // The size is sent low byte first: 70000 becomes 112, 17, 1. Sizes of 16777216 or more
            // make the top byte overflow and Convert.ToByte throw.
            val = FileMaxSize;
            frame[frame_data_offset + i] = Convert.ToByte(val % 256);
            frame[frame_data_offset + i + 1] = Convert.ToByte((val / 256) % 256);
            frame[frame_data_offset + i + 2] = Convert.ToByte(val / (256 * 256));
            frame[frame_data_offset + i + 3] = calculate_checksum(frame);
            frame[frame_data_offset + i + 4] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        // A zero status keeps ErrNom at 0. A nonzero status returns the first
                        // payload byte as the error code.
                        if (received_data[temp] != 0)
                        {
                            ErrNom = pass_inputframe[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Reads the device's file-system header with label 60101 and an empty payload. It returns
        /// the file count, a two-byte count and four reserve bytes through the ref arguments.
        /// </summary>
        public void ReadHardProperty(HidDevice device, ref int NOF, ref int NOUC, ref string Reserve, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            int CommandLabel = 60101;
            int Message_field_len = constant_command_frame_len + 0;
            // This shared counter is cleared before the request is sent.
            total_received_packet = 0;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            // With no payload, the checksum takes data offset 0 and the terminator follows it.
            frame[frame_data_offset + 0] = calculate_checksum(frame);
            frame[frame_data_offset + 1] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;

                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom))
                    {
                        int temp = frame_data_offset + 1;
                        byte[] dd = get_Receive_Data(frame, received_data);
                        if (received_data[temp] == 0)
                        {
                            // NOF is one byte. NOUC is two bytes, low first: 44 and 1 give 300.
                            NOF = dd[0];
                            NOUC = dd[1] + (dd[2] * 256);
                            // Bytes dd[3] to dd[6] are joined by commas with none after the last:
                            // 1, 2, 3, 4 give "1,2,3,4". The text is appended to Reserve rather
                            // than replacing it, so pass an empty string to get only these values.
                            for (int i = 3; i <= 6; i++)
                            {
                                if (i != 6)
                                    Reserve = Reserve + Convert.ToString(dd[i]) + ",";
                                else
                                    Reserve = Reserve + Convert.ToString(dd[i]);
                            }
                            return;
                        }
                        else
                        {
                            // On a nonzero status, the first payload byte is the error code, and
                            // the outputs are left untouched.
                            ErrNom = dd[0];
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Writes NOF and NOUC back to the device with label 60102, padding the rest of the 7-byte
        /// payload with 255.
        /// </summary>
        public void WriteHardProperty(HidDevice device, int NOF, int NOUC, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            int CommandLabel = 60102;
            int Message_field_len = constant_command_frame_len + 7;
            total_received_packet = 0;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            // NOF must fit in one byte, or Convert.ToByte throws. NOUC is split low first: 300
            // becomes 44 and 1. Above 65535, NOUC / 256 exceeds 255 and throws.
            frame[frame_data_offset + 0] = Convert.ToByte(NOF);
            frame[frame_data_offset + 1] = Convert.ToByte(NOUC % 256);
            frame[frame_data_offset + 2] = Convert.ToByte(NOUC / 256);
            // Four bytes of 255 fill payload bytes 3 to 6, the same count that ReadHardProperty
            // returns as Reserve.
            frame[frame_data_offset + 3] = Convert.ToByte(255);
            frame[frame_data_offset + 4] = Convert.ToByte(255);
            frame[frame_data_offset + 5] = Convert.ToByte(255);
            frame[frame_data_offset + 6] = Convert.ToByte(255);
            // The checksum follows the 7 payload bytes, and the terminator comes last.
            frame[frame_data_offset + 7] = calculate_checksum(frame);
            frame[frame_data_offset + 8] = Terminator_H11;


            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;

                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int ii = frame_data_offset + 1;
                        byte[] dd = get_Receive_Data(frame, received_data);
                        if (received_data[ii] != 0)
                        {
                            ErrNom = dd[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Lists the files on the device with label 60103. Each entry in the reply becomes one row
        /// of dtResult, and the file count and a second two-byte count are returned.
        /// </summary>
        public void ReadFileProperty(HidDevice device, ref int NOF, ref int NOPF, ref DataTable dtResult, ref int ErrNom)
        {

            // The columns are added before the connection check, so they exist even when the
            // method returns an error. Adding a column name the table already has throws
            // DuplicateNameException, so each call needs a table without these columns.
            dtResult.Columns.Add("No");
            dtResult.Columns.Add("Name");
            dtResult.Columns.Add("MaxFileSize");
            dtResult.Columns.Add("Size");
            dtResult.Columns.Add("Date");
            dtResult.Columns.Add("Time");
            dtResult.Columns.Add("1st Cl");
            dtResult.Columns.Add("Ver");
            dtResult.Columns.Add("File Last Cluster");


            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            int CommandLabel = 60103;
            int Message_field_len = constant_command_frame_len + 0;
            total_received_packet = 0;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            // Named offsets place the checksum and terminator for this empty payload.
            frame[frame_checksum_offset] = calculate_checksum(frame);
            frame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] dd = get_Receive_Data(frame, received_data);
                        if (received_data[temp] == 0)
                        {
                            // dd[0] is the number of records and dd[1], dd[2] form NOPF low first.
                            // The 34-byte records start at dd[3].
                            NOF = dd[0];
                            NOPF = dd[1] + (dd[2] * 256);
                            int j = 0;
                            // j is the offset of the current record. Counting from 3 + j: byte 0
                            // is the number, 1 to 19 the name, 20 to 22 the size, 23 to 25 the
                            // date, 26 to 28 the time, 29 and 30 the first cluster, 31 the
                            // version, 32 and 33 the last cluster.
                            for (int i = 0; i < NOF; i++)
                            {
                                dtResult.Rows.Add();
                                dtResult.Rows[dtResult.Rows.Count - 1]["No"] = dd[3 + j];
                                string fileName = "";
                                // Zero bytes are skipped rather than ending the name, so nonzero
                                // bytes after them are still kept. The space padding from
                                // Create_File stays in the name.
                                for (int k = 4 + j; k < (4 + j + 19); k++)
                                {
                                    if (dd[k] != 0)
                                    {
                                        fileName = fileName + ((char)dd[k]).ToString();
                                    }
                                }
                                dtResult.Rows[dtResult.Rows.Count - 1]["Name"] = fileName;

                                int MST_cluster = dd[32 + j] + dd[33 + j] * 256;
                                int version = dd[34 + j];
                                int Filelast_cluster = dd[35 + j] + dd[36 + j] * 256;
                                // The size is three bytes, low first: 112, 17, 1 give 70000.
                                long filesize = dd[23 + j] + dd[24 + j] * 256 + dd[25 + j] * 65536;
                                // Clusters hold 256 bytes each. A first cluster of 10 and a last
                                // of 13 give (13 - 10 + 1) × 256 = 1024.
                                long Filemaxsize = (Filelast_cluster - MST_cluster + 1) * 256;

                                dtResult.Rows[dtResult.Rows.Count - 1]["MaxFileSize"] = Filemaxsize;
                                dtResult.Rows[dtResult.Rows.Count - 1]["Size"] = filesize;

                                // The year byte gets "20" in front, and every part is padded to
                                // two digits by D2, so 7 becomes "07".
                                string date = "20" + dd[26 + j].ToString("D2") + "/" + dd[27 + j].ToString("D2") + "/" + dd[28 + j].ToString("D2");
                                string ttime = dd[29 + j].ToString("D2") + ":" + dd[30 + j].ToString("D2") + ":" + dd[31 + j].ToString("D2");
                                dtResult.Rows[dtResult.Rows.Count - 1]["Date"] = date;
                                dtResult.Rows[dtResult.Rows.Count - 1]["Time"] = ttime;
                                dtResult.Rows[dtResult.Rows.Count - 1]["1st Cl"] = MST_cluster;
                                dtResult.Rows[dtResult.Rows.Count - 1]["Ver"] = version;
                                dtResult.Rows[dtResult.Rows.Count - 1]["File Last Cluster"] = Filelast_cluster;
                                // Moves to the next record. NOF records need 3 + 34 × NOF payload
                                // bytes.
                                j = j + 34;
                            }
                            return;
                        }
                        else
                        {
                            ErrNom = dd[0];
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Renames FileName to New_FileName with label 60104, after both names pass the same blank
        /// and length checks and are padded to F_Len.
        /// </summary>
        public void Rename_File(HidDevice device, string FileName, string New_FileName, ref int ErrNom)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            //Check New_FileName
            if (!string.IsNullOrWhiteSpace(New_FileName))
            {
                if (New_FileName.Length <= F_Len)
                    New_FileName = New_FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            byte i, j;
            int CommandLabel = 60104;
            // The payload is two fixed-width names with no other fields.
            int Message_field_len = constant_command_frame_len + F_Len + F_Len;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            j = i; // load fileName into frame buffer
            // The new name starts at offset j, which equals F_Len. After this loop i is F_Len
            // again, so the checksum lands at 2 × F_Len.
            for (i = 0; i < F_Len; i++) frame[frame_data_offset + j + i] = Convert.ToByte(New_FileName[i]);
            frame[frame_data_offset + i + j] = calculate_checksum(frame);
            frame[frame_data_offset + i + j + 1] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        if (received_data[temp] != 0)
                        {
                            ErrNom = pass_inputframe[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Deletes FileName with label 60105, sending DeletePhysically as a one-byte flag. FileSize
        /// is used only to size the wait for the reply.
        /// </summary>
        public void Delete_File(HidDevice device, string FileName, bool DeletePhysically, Int32 FileSize, ref int ErrNom)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }
            // The timeout grows by 0.0172 ms per byte, with a floor of 1000 ms: 100000 bytes give
            // 1720 ms, and 10000 bytes give 172, which is raised to 1000. FileSize 0 leaves
            // ReadTimeOut unchanged, and this method does not put back the previous value.
            if (FileSize != 0)
            {
                int ReadTimeOutval = Convert.ToInt32(FileSize * 0.0172);
                if (ReadTimeOutval < 1000) ReadTimeOutval = 1000; //for smaller files,TimeOut value should not less than 1000 ms
                ReadTimeOut = ReadTimeOutval;
            }

            byte i;
            int CommandLabel = 60105;
            // The payload is the padded name plus one flag byte.
            int Message_field_len = constant_command_frame_len + F_Len + 1;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // Convert.ToByte(bool) yields 1 for true and 0 for false.
            frame[frame_data_offset + i] = Convert.ToByte(DeletePhysically);
            frame[frame_data_offset + i + 1] = calculate_checksum(frame);
            frame[frame_data_offset + i + 1 + 1] = Terminator_H11;


            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        if (received_data[temp] != 0)
                        {
                            ErrNom = pass_inputframe[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Clears the contents of FileName with label 60106. The payload is only the padded name.
        /// </summary>
        public void Empty_File(HidDevice device, string FileName, ref int ErrNom)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            byte i;
            int CommandLabel = 60106;
            int Message_field_len = constant_command_frame_len + F_Len;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);

            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // The checksum follows the name directly, at offset F_Len.
            frame[frame_data_offset + i] = calculate_checksum(frame);
            frame[frame_data_offset + i + 1] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        if (received_data[temp] != 0)
                        {
                            ErrNom = pass_inputframe[0];
                        }
                        return;
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Two-phase write. A header frame with label 60107 carries the padded name and the content
        /// length. Only when the device answers with status zero is the content handed to
        /// Send_Packet_WriteFileBulk, together with the header frame, and its errors reach ErrNom
        /// directly.
        /// </summary>
        public void WriteFileBulk(HidDevice device, string FileName, byte[] FileContent, ref int ErrNom)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            byte i;
            int CommandLabel = 60107;
            int Message_field_len = constant_command_frame_len + F_Len + 3;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);
            Int32 val;

            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // The length is sent in three bytes, low first, so FileContent of 16777216 bytes or
            // more makes Convert.ToByte throw.
            val = FileContent.Length;
            frame[frame_data_offset + i] = Convert.ToByte(val % 256);
            frame[frame_data_offset + i + 1] = Convert.ToByte((val / 256) % 256);
            frame[frame_data_offset + i + 2] = Convert.ToByte(val / (256 * 256));
            frame[frame_data_offset + i + 3] = calculate_checksum(frame);
            frame[frame_data_offset + i + 4] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        if (received_data[temp] == 0)
                        {
                            // The start position is 0 and is passed by ref. Its value after the
                            // call is not read here.
                            int From = 0;
                            Send_Packet_WriteFileBulk(device, frame, ref From, FileContent, ref ErrNom);
                            return;
                        }
                        else
                        {
                            // A refused header stops the write before any content is sent,
                            // returning the first payload byte.
                            ErrNom = pass_inputframe[0];
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }

        /// <summary>
        /// Sends the same 60107 header as the overload without from and total, then the content
        /// through Send_Packet_WriteFileBulk starting at position 0.
        /// </summary>
        public void WriteFileBulk(HidDevice device, string FileName, byte[] FileContent, ref int ErrNom, ref long from, ref long total)
        {
            ErrNom = 0;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone) return;

            //Check FileName
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                if (FileName.Length <= F_Len)
                    FileName = FileName.PadRight(F_Len, ' ');
                else
                {
                    ErrNom = Error_File.InvalidFileName_Len;
                    return;
                }
            }
            else
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }

            byte i;
            int CommandLabel = 60107;
            int Message_field_len = constant_command_frame_len + F_Len + 3;
            byte[] frame = Prepare_frame_part(Message_field_len, CommandLabel);
            Int32 val;

            for (i = 0; i < F_Len; i++) frame[frame_data_offset + i] = Convert.ToByte(FileName[i]);
            // The length goes out in three bytes, low first: 70000 becomes 112, 17, 1.
            val = FileContent.Length;
            frame[frame_data_offset + i] = Convert.ToByte(val % 256);
            frame[frame_data_offset + i + 1] = Convert.ToByte((val / 256) % 256);
            frame[frame_data_offset + i + 2] = Convert.ToByte(val / (256 * 256));
            frame[frame_data_offset + i + 3] = calculate_checksum(frame);
            frame[frame_data_offset + i + 4] = Terminator_H11;

            if (write_usb(frame))
            {
                int err_nom = Error_Response.ErrNone;
                byte[] received_data = Read_Usb_Received(ref err_nom);
                if (err_nom == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(frame, received_data, ref err_nom) == true)
                    {
                        int temp = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(frame, received_data);
                        if (received_data[temp] == 0)
                        {
                            int From = 0;
                            // Runs only after the header was accepted. Any error from the packet
                            // transfer is left in ErrNom.
                            Send_Packet_WriteFileBulk(device, frame, ref From, FileContent, ref ErrNom);
                            return;
                        }
                        else
                        {
                            ErrNom = pass_inputframe[0];
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = err_nom;
                        return;
                    }
                }
                else
                {
                    ErrNom = err_nom;
                    return;
                }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }
        }
    }

}
