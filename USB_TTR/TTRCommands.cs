/*
 * Sends command frames to a USB HID device and decodes its replies. Each public command checks the
 * connection and builds a frame with Prepare_frame_part from a numeric command label. It then
 * fills the data bytes, appends calculate_checksum and the Terminator_H11 byte, and sends the
 * frame through write_usb, which splits it into reports on the shared stream. Replies come back
 * through Read_Usb_Received, and an acknowledge byte decides whether the payload from
 * get_Receive_Data is decoded or turned into an error code. WriteUserProgramData chains several
 * commands: a specification record marked deleted, the data in 256-byte chunks, the valid status,
 * and finally the program number.
 */
using System;
using System.Threading;
using HidSharp;
using System.IO;
using System.Security.Cryptography;


namespace USB_TTR

{
    public partial class TTRCommands
    {
        /// <summary>
        /// Sends Contrast as one data byte under label 11003 and maps the reply to ErrNom.
        /// Convert.ToByte throws OverflowException for a Contrast outside 0 to 255, and nothing
        /// here catches it.
        /// </summary>
        public void Write_LCD_Contrast(HidDevice device, int Contrast, ref int ErrNom)
        {

            ErrNom = Error_Response.ErrNone;

            // Check_Device_Connection reports through ErrNom; any non-zero code ends the command
            // before a frame is built or sent.
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            int CommandLabel = 11003;
            byte DataLen = 1;
            // The frame is the fixed command overhead plus the payload length; with DataLen 1 the
            // contrast byte sits at frame_data_offset, followed by the checksum and then the
            // terminator.
            int FrameLen = constant_command_frame_len + DataLen;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = Convert.ToByte(Contrast);
            // The checksum is computed over the frame after the data byte is in place, so the data
            // must be written first; the terminator goes right after the checksum.
            Pass_OutFrame[frame_data_offset + DataLen] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + DataLen + 1] = Terminator_H11;

            // write_usb returns false on any exception during the packet writes, and that becomes
            // Err_Stream_Write.
            if (write_usb(Pass_OutFrame))
            {
                // ErrLcl gathers read and validation errors apart from ErrNom, so ErrNom is set
                // once the outcome is known.
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {

                        // With DataLen 1 this is frame_data_offset + 1, the same acknowledge
                        // position the other commands read.
                        int cmd_acknowledge_Start = frame_data_offset + DataLen;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // A non-zero acknowledge takes the first payload byte from
                        // get_Receive_Data as the error code; a zero acknowledge copies ErrLcl,
                        // which is ErrNone once validation has passed.
                        if (inMessage[cmd_acknowledge_Start] != 0) //The First Woed in the Input Frame for this command is Acknowledge
                        { ErrNom = pass_inputframe[0]; }       //The Second Word if exist inside the Input Frame is the Error Value
                        else
                            ErrNom = ErrLcl;
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /// <summary>
        /// Sends dflash_no under label 60117 and returns three payload bytes as decimal text, each
        /// followed by a comma, so payload bytes 1, 2 and 3 give "1,2,3,".
        /// </summary>
        public void Read_DflashID(HidDevice device, byte dflash_no, ref string deviceModel, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;

            // deviceModel is cleared first, so every failed call returns an empty string instead
            // of the caller's earlier value.
            deviceModel = "";

            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            int CommandLabel = 60117;                                                //For the Input Frame
            // Number of payload bytes turned into text by the loop below.
            byte datalen_exp = 3;

            // The outgoing frame carries one data byte, dflash_no, so checksum and terminator
            // follow at data offsets 1 and 2.
            int FrameLen = constant_command_frame_len + 1;                                 //For the Output Frame

            byte[] OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            OutFrame[frame_data_offset] = dflash_no;
            OutFrame[frame_data_offset + 1] = calculate_checksum(OutFrame);
            OutFrame[frame_data_offset + 2] = Terminator_H11;

            if (write_usb(OutFrame))
            {
                //Check Input Message
                int ErrLcl = Error_Response.ErrNone;                         //To Pass Values
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;

                        // Here a zero acknowledge means success; any other value is reported as
                        // Err_Execute rather than as a code taken from the reply.
                        if (inMessage[cmd_acknowledge_Start] == 0)                      //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            byte[] pass_inputframe = get_Receive_Data(OutFrame, inMessage);

                            for (int i = 0; i < datalen_exp; i++)
                            {
                                deviceModel += pass_inputframe[i].ToString();
                                deviceModel += ",";
                            }
                        }
                        else
                            ErrNom = Error_Response.Err_Execute;                   //LLD Error from LLD
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Command Label:   10102
        */
        public void Turn_Off(HidDevice device, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;

            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            // Label 10102 carries no payload.
            int CommandLabel = 10102;                                                //For the Input Frame

            // With no data, checksum and terminator go to the fixed offsets frame_checksum_offset
            // and frame_terminator_offset instead of positions counted after data.
            int FrameLen = constant_command_frame_len;                            //For the Output Frame

            byte[] OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            OutFrame[frame_checksum_offset] = calculate_checksum(OutFrame);
            OutFrame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(OutFrame))
            {
                //Check Input Message
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    // For this command only the acknowledge byte at frame_data_offset + 1 decides
                    // the result; zero is success, anything else Err_Execute.
                    int cmd_acknowledge_Start = frame_data_offset + 1;

                    if (inMessage[cmd_acknowledge_Start] == 0)                      //The First Woed in the Input Frame for this command is Acknowledge
                    {
                        ErrNom = Error_Response.ErrNone;
                    }
                    else
                        ErrNom = Error_Response.Err_Execute;                   //LLD Error from LLD
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Writes For TTR Device
        #Call Example :     If (write_usb(bytes))
        #Return        :     bool -> true if all packets were written
        */
        public bool write_usb(byte[] bytes)
        {
            try
            {
                // Splits bytes into HID output reports of packet_Size + 1 bytes: byte 0 is report
                // id 0 and the rest holds the next slice of the frame. For a 100-byte frame and a
                // packet_Size of 64, two reports carry 64 and 36 frame bytes.
                int bytes_left = bytes.Length;
                int bytes_idx = 0;
                // The do-while always sends at least one report, so an empty array still writes
                // one report of zeros.
                do
                {
                    int size_for_this_packet = 0;
                    // A fresh array per packet means the unused tail of the last report is zero,
                    // not bytes left from the previous packet.
                    byte[] msg = new byte[packet_Size + 1];
                    msg[0] = 0;   //No Report Id

                    if (bytes_left > packet_Size)
                    {
                        size_for_this_packet = packet_Size;
                    }
                    else
                    {
                        size_for_this_packet = bytes_left;
                    }
                    for (int i = 0; i < size_for_this_packet; i++)
                    {
                        msg[i + 1] = bytes[bytes_idx + i];
                    }
                    // The timeout is set on the shared stream field before every write.
                    stream.WriteTimeout = WriteTimeOut;
                    stream.Write(msg);
                    bytes_left -= size_for_this_packet;
                    bytes_idx += size_for_this_packet;
                    msg = null;     //To Destroy The Object For GC
                } while (bytes_left > 0);
            }
            catch
            {
                // Any exception, such as a write timeout or a null stream or array, ends the
                // transfer with false; reports already sent stay sent.
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Packs frames into reports the same way as write_usb and reports failure the same way,
        /// with an extra pass that rewrites report bytes before each write.
        /// </summary>
        public bool write_usb_TTR(byte[] bytes)
        {
            try
            {
                // Same chunking state as write_usb: bytes_left counts down while bytes_idx walks
                // through the frame.
                int bytes_left = bytes.Length;
                int bytes_idx = 0;
                do
                {
                    int size_for_this_packet = 0;
                    byte[] msg = new byte[packet_Size + 1];
                    msg[0] = 0;   //No Report Id

                    if (bytes_left > packet_Size)
                    {
                        size_for_this_packet = packet_Size;
                    }
                    else
                    {
                        size_for_this_packet = bytes_left;
                    }
                    for (int i = 0; i < size_for_this_packet; i++)
                    {
                        msg[i + 1] = bytes[bytes_idx + i];
                    }

                    for (int i = 0; i < msg.Length; i++)
                    {
                        if (i > 64 - 50)
                        {
                            msg[i] = Convert.ToByte(i);
                        }
                    }

                    stream.WriteTimeout = WriteTimeOut;
                    stream.Write(msg);
                    bytes_left -= size_for_this_packet;
                    bytes_idx += size_for_this_packet;
                    msg = null;     //To Destroy The Object For GC
                } while (bytes_left > 0);
            }
            catch
            {
                return (false);
            }
            return (true);
        }

        /*
        #Command Label:   10103
        #Function Name :  ReadUserProgramsSpecification
        #Call Example :   ReadUserProgramsSpecification(RTC1.USB_Device,1,ref FNAme,ref FSize,ref Rdate,ref RTime,ref S_sddress,ref status,ref chechsum,ref ErrNo);
        #Parameters    :   No of up
        #Return        :   File Name, File Size , Reserve Date , Reserve Time, Strat Address , File Status , CheckSum , Error code
        */
        public void ReadUserProgramsSpecification(HidDevice device, byte UpNum, ref string FName, ref Int64 FSize, ref string RDate, ref string RTime, ref int StartAdd, ref char Status, ref int CheckSum, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            // Label 10103 reads the stored record of one user program.
            int CommandLabel = 10103;
            int FrameLen = constant_command_frame_len + 1;
            // Resets the shared total_received_packet counter before this exchange.
            total_received_packet = 0;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = UpNum;
            Pass_OutFrame[frame_data_offset + 1] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + 2] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // On success the payload is decoded as a fixed 41-byte record, the same
                        // layout WriteUserProgramsSpecification sends: name 20, size 2, date 8,
                        // time 6, address 3, status 1, checksum 1.
                        if (inMessage[cmd_acknowledge_Start] == 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            // The strings are cleared only on success, so on an error they keep
                            // the caller's values.
                            FName = RDate = RTime = "";
                            for (int i = 0; i < 20; i++)
                            {
                                // Zero bytes are skipped but spaces are kept, so a name written
                                // with space padding comes back with its trailing spaces.
                                if (pass_inputframe[i] != 0x00)
                                {
                                    FName += ((char)(pass_inputframe[i])).ToString();
                                }
                            }
                            // Size is two bytes, low byte first: 0x10 and 0x02 give 16 + 2 * 256 =
                            // 528.
                            FSize = pass_inputframe[20] + pass_inputframe[21] * 256;

                            // Bytes 22 to 29 are eight characters of date text and bytes 30 to 35
                            // six characters of time text, copied as they are.
                            for (int i = 22; i <= 29; i++)
                            {
                                RDate += (char)pass_inputframe[i];
                            }
                            for (int i = 30; i <= 35; i++)
                            {
                                RTime += (char)pass_inputframe[i];
                            }

                            // Start address is three bytes, low byte first: 0x00, 0x80, 0x01 give
                            // 0 + 128 * 256 + 65536 = 98304.
                            StartAdd = pass_inputframe[36] + pass_inputframe[37] * 256 + pass_inputframe[38] * 65536;
                            Status = (char)pass_inputframe[39];
                            // Byte 40 is returned as it is; when written by
                            // WriteUserProgramsSpecification it is the XOR of record bytes 0 to
                            // 39.
                            CheckSum = pass_inputframe[40];
                        }
                        else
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
        }

        /*
        #Command Label:   10130
        */
        public void Read_RTC_time(HidDevice device, int InputPara, ref string CurrentTime, ref string CurrentDate, ref string CurrentDay, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            // InputPara is sent as the single data byte and selects the reply layout: 0 date and
            // weekday, 1 time, 2 weekday, 3 both. Any other value leaves all outputs untouched
            // with ErrNom at ErrNone, and values outside 0 to 255 make Convert.ToByte throw.
            int CommandLabel = 10130;
            int FrameLen = constant_command_frame_len + 1;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = Convert.ToByte(InputPara);
            Pass_OutFrame[frame_data_offset + 1] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + 2] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // CY is the first two digits of the PC clock's four-digit year, prefixed
                        // to the device's year byte; with CY "20" and a year byte of 31 the year
                        // text is "2031".
                        string CY;
                        System.DateTime dt = System.DateTime.Now;
                        CY = null;
                        CY = dt.ToString("yyyy");
                        CY = CY.Substring(0, 2);

                        // A non-zero acknowledge makes the first payload byte ErrNom, and no
                        // output is written.
                        if (inMessage[cmd_acknowledge_Start] == 0)                     //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            string SDate = null;
                            string SMonth = null;
                            string SYear = null;
                            string SHour = null;
                            string SMinute = null;
                            string SSecond = null;
                            string SDay = null;

                            // Mode 3 layout: payload bytes 2, 3 and 4 are second, minute and hour;
                            // bytes 5 to 8 are day of month, weekday, month and year.
                            if (InputPara == (3))
                            {
                                SHour = pass_inputframe[4].ToString();
                                SMinute = pass_inputframe[3].ToString();
                                SSecond = pass_inputframe[2].ToString();

                                SYear = pass_inputframe[8].ToString();
                                SMonth = pass_inputframe[7].ToString();
                                SDate = pass_inputframe[5].ToString();
                                SDay = pass_inputframe[6].ToString();

                                // Padding gives two-digit fields, so hour 7, minute 5 and second 9
                                // become "07:05:09".
                                SHour = SHour.PadLeft(2, '0');
                                SMinute = SMinute.PadLeft(2, '0');
                                SSecond = SSecond.PadLeft(2, '0');

                                SYear = CY + SYear;
                                SMonth = SMonth.PadLeft(2, '0');
                                SDate = SDate.PadLeft(2, '0');

                                // Weekday 0 is Sunday through 6 Saturday; any other value stays as
                                // its decimal text.
                                if (SDay == "0")
                                { SDay = "Sunday"; }
                                else if (SDay == "1")
                                { SDay = "Monday"; }
                                else if (SDay == "2")
                                { SDay = "Tuesday"; }
                                else if (SDay == "3")
                                { SDay = "Wednesday"; }
                                else if (SDay == "4")
                                { SDay = "Thursday"; }
                                else if (SDay == "5")
                                { SDay = "Friday"; }
                                else if (SDay == "6")
                                { SDay = "Saturday"; }

                                // Date text is year, month and day joined by slashes.
                                CurrentDate = SYear + "/" + SMonth + "/" + SDate;
                                CurrentTime = SHour + ":" + SMinute + ":" + SSecond;
                                CurrentDay = SDay;
                            }
                            else if (InputPara == 2)
                            {
                                // Mode 2 carries only the weekday, at payload byte 2.
                                SDay = pass_inputframe[2].ToString();

                                if (SDay == "0")
                                { SDay = "Sunday"; }
                                else if (SDay == "1")
                                { SDay = "Monday"; }
                                else if (SDay == "2")
                                { SDay = "Tuesday"; }
                                else if (SDay == "3")
                                { SDay = "Wednesday"; }
                                else if (SDay == "4")
                                { SDay = "Thursday"; }
                                else if (SDay == "5")
                                { SDay = "Friday"; }
                                else if (SDay == "6")
                                { SDay = "Saturday"; }
                                CurrentDay = SDay;
                            }
                            else if (InputPara == 1)
                            {
                                // Mode 1 carries time only, at bytes 2 to 4 as second, minute and
                                // hour.
                                SHour = pass_inputframe[4].ToString();
                                SMinute = pass_inputframe[3].ToString();
                                SSecond = pass_inputframe[2].ToString();

                                SHour = SHour.PadLeft(2, '0');
                                SMinute = SMinute.PadLeft(2, '0');
                                SSecond = SSecond.PadLeft(2, '0');

                                CurrentTime = SHour + ":" + SMinute + ":" + SSecond;
                            }
                            else if (InputPara == 0)
                            {
                                // Mode 0 carries day of month, weekday, month and year at bytes 2
                                // to 5, a different order from the date part of mode 3.
                                SYear = pass_inputframe[5].ToString();
                                SMonth = pass_inputframe[4].ToString();
                                SDate = pass_inputframe[2].ToString();
                                SDay = pass_inputframe[3].ToString();

                                SYear = CY + SYear;
                                SMonth = SMonth.PadLeft(2, '0');
                                SDate = SDate.PadLeft(2, '0');

                                if (SDay == "0")
                                { SDay = "Sunday"; }
                                else if (SDay == "1")
                                { SDay = "Monday"; }
                                else if (SDay == "2")
                                { SDay = "Tuesday"; }
                                else if (SDay == "3")
                                { SDay = "Wednesday"; }
                                else if (SDay == "4")
                                { SDay = "Thursday"; }
                                else if (SDay == "5")
                                { SDay = "Friday"; }
                                else if (SDay == "6")
                                { SDay = "Saturday"; }

                                CurrentDate = SYear + "/" + SMonth + "/" + SDate;
                                CurrentDay = SDay;
                            }
                        }
                        else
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
        }

        /*
        #Command Label:   60118
        */
        public void Check_RTC_Validity(HidDevice device, ref byte RTCValidity, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            // Label 60118 carries no payload.
            int CommandLabel = 60118;
            // With no data, checksum and terminator go straight to their fixed offsets.
            int FrameLen = constant_command_frame_len;                            //For the Output Frame

            byte[] OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            OutFrame[frame_checksum_offset] = calculate_checksum(OutFrame);
            OutFrame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {

                    int cmd_acknowledge_Start = frame_data_offset + 1;

                    // The acknowledge byte has three outcomes: 0 gives RTCValidity 0, 1 takes
                    // RTCValidity from the next reply byte, and any other value gives Err_Execute
                    // with RTCValidity unchanged.
                    if (inMessage[cmd_acknowledge_Start] == 0)                      //The First Woed in the Input Frame for this command is Acknowledge
                    {
                        ErrNom = Error_Response.ErrNone;
                        RTCValidity = 0;
                    }
                    else if (inMessage[cmd_acknowledge_Start] == 1)                      //The First Woed in the Input Frame for this command is Acknowledge
                    {
                        ErrNom = Error_Response.ErrNone;
                        RTCValidity = inMessage[cmd_acknowledge_Start + 1];
                    }
                    else
                        ErrNom = Error_Response.Err_Execute;                   //LLD Error from LLD
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Command Label:   10131
        #Parameters    :  InputPara,Hour,Minute,Second,DayOfWeek,Year,Month,Day,ErrNo
        #Return        :  ErrNo
        */
        public void Write_RTC_time(HidDevice device, int InputPara, int H, int M, int S, string WD, int Y, int Mo, int D, ref int ErrNom)
        {
            // ErrNom is preset to success because a zero acknowledge below leaves it untouched.
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            int WD_int = 0;
            // The weekday name is only checked when date fields are sent; InputPara 1 sends time
            // only, so WD may then be anything.
            if (InputPara != 1)
            {
                if (WD == "Sunday")
                {
                    WD = "0"; WD_int = 0;
                }
                else if (WD == "Monday")
                {
                    WD = "1"; WD_int = 1;
                }
                else if (WD == "Tuesday")
                {
                    WD = "2"; WD_int = 2;
                }
                else if (WD == "Wednesday")
                {
                    WD = "3"; WD_int = 3;
                }
                else if (WD == "Thursday")
                {
                    WD = "4"; WD_int = 4;
                }
                else if (WD == "Friday")
                {
                    WD = "5"; WD_int = 5;
                }
                else if (WD == "Saturday")
                {
                    WD = "6"; WD_int = 6;
                }
                else
                {
                    // An unknown weekday name ends the call with Err_DayOfWeek before anything is
                    // sent; the match is exact and case-sensitive.
                    ErrNom = Error_Response.Err_DayOfWeek;
                    return;
                }
            }

            // Only the last two year digits are sent, so 2031 becomes 31; Read_RTC_time puts a
            // century back from the PC clock.
            Y = Y % 100;

            int CommandLabel = 10131;
            int FrameLen = constant_command_frame_len + 1;

            // Frame length is one byte for InputPara plus two zero bytes plus the fields:
            // InputPara 0 adds 2 + 4, 1 adds 2 + 3 and 2 adds 2 + 7 bytes.
            if (InputPara == 0)
            {
                FrameLen = FrameLen + 6;
            }
            else if (InputPara == 1)
            {
                FrameLen = FrameLen + 5;
            }
            else if (InputPara == 2)
            {
                FrameLen = FrameLen + 9;
            }

            // Convert.ToByte below throws OverflowException for any field outside 0 to 255, and
            // nothing here catches it.
            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = Convert.ToByte(InputPara);
            // Data bytes 1 and 2 are always zero; fields start at Family_offset 3.
            Pass_OutFrame[frame_data_offset + 1] = 0;
            Pass_OutFrame[frame_data_offset + 2] = 0;

            // Family_offset moves past the fields written, so it ends at the checksum position: 7
            // for date, 6 for time and 10 for both.
            byte Family_offset = 3;
            if (InputPara == 0)
            {
                // Date order is day of month, weekday number, month, year.
                Pass_OutFrame[frame_data_offset + Family_offset] = Convert.ToByte(D);
                Pass_OutFrame[frame_data_offset + Family_offset + 1] = Convert.ToByte(WD_int);
                Pass_OutFrame[frame_data_offset + Family_offset + 2] = Convert.ToByte(Mo);
                Pass_OutFrame[frame_data_offset + Family_offset + 3] = Convert.ToByte(Y);

                Family_offset += 4;
            }
            else if (InputPara == 1)
            {
                // Time order is second, minute, hour.
                Pass_OutFrame[frame_data_offset + Family_offset] = Convert.ToByte(S);
                Pass_OutFrame[frame_data_offset + Family_offset + 1] = Convert.ToByte(M);
                Pass_OutFrame[frame_data_offset + Family_offset + 2] = Convert.ToByte(H);

                Family_offset += 3;
            }
            else if (InputPara == 2)
            {
                // The combined mode sends the time fields followed by the date fields, each in the
                // order of its single mode.
                Pass_OutFrame[frame_data_offset + Family_offset] = Convert.ToByte(S);
                Pass_OutFrame[frame_data_offset + Family_offset + 1] = Convert.ToByte(M);
                Pass_OutFrame[frame_data_offset + Family_offset + 2] = Convert.ToByte(H);
                Pass_OutFrame[frame_data_offset + Family_offset + 3] = Convert.ToByte(D);
                Pass_OutFrame[frame_data_offset + Family_offset + 4] = Convert.ToByte(WD_int);
                Pass_OutFrame[frame_data_offset + Family_offset + 5] = Convert.ToByte(Mo);
                Pass_OutFrame[frame_data_offset + Family_offset + 6] = Convert.ToByte(Y);

                Family_offset += 7;
            }

            Pass_OutFrame[frame_data_offset + Family_offset] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + Family_offset + 1] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);
                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // A non-zero acknowledge returns the first payload byte as the error; a
                        // zero acknowledge leaves ErrNom at ErrNone.
                        if (inMessage[cmd_acknowledge_Start] != 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            ErrNom = pass_inputframe[0];                       //LLD Error from LLD
                        }
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Command Label:   10112
        #Function Name :  WriteUserProgramsSpecification
        #Call Example :   device.WriteUserProgramsSpecification(RTC1.USB_Device, UpNum ,FName, FSize ,RDate ,RTime, S_Address,status, Check_Sum ,ref ErrNo);
        #Parameters    :   "up number", "File Name" ,"File Size" ,"Reserve Date" ,"Reserve Time" ,"Start Address" ,"File Status" ,"Check Sum" ,"Error"
        */
        public void WriteUserProgramsSpecification(HidDevice device, byte UpNum, string FName, Int64 FSize, string RDate, string RTime, int StartAdd, char Status, byte CheckSum, ref int ErrNom)
        {
            byte i;

            int CommandLabel = 10112;
            // Frame length is overhead plus program number 1, name 20, size 2, date 8, time 6,
            // start address 3, status 1 and record checksum 1.
            int FrameLen = constant_command_frame_len + 1 + 20 + 2 + 8 + 6 + 3 + 1 + 1;

            // The CheckSum argument is overwritten; it is rebuilt below as the XOR of every record
            // byte after the program number.
            CheckSum = 0;
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            byte offset = frame_data_offset;
            Pass_OutFrame[offset] = UpNum;
            offset += 1;

            // Name checks run after the frame is prepared but before anything is sent. A blank
            // name, or one over 20 characters, ends the call with an Error_File code, and shorter
            // names are padded with spaces to exactly 20.
            if (String.IsNullOrWhiteSpace(FName) == true)
            {
                ErrNom = Error_File.InvalidFileName_Empty;
                return;
            }
            else if (FName.Length <= 20)
                FName = FName.PadRight(20, ' ');
            else
            {
                ErrNom = Error_File.InvalidFileName_Len;
                return;
            }

            for (i = 0; i < 20; i++)
            {
                // Convert.ToByte throws OverflowException for any character above U+00FF, and this
                // method does not catch it.
                Pass_OutFrame[offset + i] = Convert.ToByte(FName[i]);
                CheckSum ^= Pass_OutFrame[offset + i];
            }
            offset += i;

            // The size field holds 16 bits, so larger sizes are clamped to 65535 instead of
            // wrapping.
            if (FSize > 65535)
                FSize = 65535;
            // Low byte first, so 528 is sent as 16 and then 2.
            Pass_OutFrame[offset] = Convert.ToByte(FSize % 256);
            CheckSum ^= Pass_OutFrame[offset];
            Pass_OutFrame[offset + 1] = Convert.ToByte(FSize / 256);
            CheckSum ^= Pass_OutFrame[offset + 1];
            offset += 2;

            for (i = 0; i < 8; i++)
            {
                // RDate must have at least eight characters and RTime six, or indexing throws;
                // only that many are sent.
                Pass_OutFrame[offset + i] = Convert.ToByte(RDate[i]);
                CheckSum ^= Pass_OutFrame[offset + i];
            }
            offset += i;

            for (i = 0; i < 6; i++)
            {
                Pass_OutFrame[offset + i] = Convert.ToByte(RTime[i]);
                CheckSum ^= Pass_OutFrame[offset + i];
            }
            offset += i;

            // Start address goes out as three bytes, low byte first, so 98304 is sent as 0, 128,
            // 1. Addresses of 16777216 or more overflow Convert.ToByte on the top byte.
            Pass_OutFrame[offset] = Convert.ToByte(StartAdd % 256);
            CheckSum ^= Pass_OutFrame[offset];
            Pass_OutFrame[offset + 1] = Convert.ToByte((StartAdd / 256) % 256);
            CheckSum ^= Pass_OutFrame[offset + 1];
            Pass_OutFrame[offset + 2] = Convert.ToByte(StartAdd / 65536);
            CheckSum ^= Pass_OutFrame[offset + 2];
            offset += 3;

            Pass_OutFrame[offset] = Convert.ToByte(Status);
            CheckSum ^= Pass_OutFrame[offset];
            offset += 1;

            // The record checksum follows the status byte, and calculate_checksum then covers the
            // whole frame including it.
            Pass_OutFrame[offset] = Convert.ToByte(CheckSum);
            offset += 1;

            Pass_OutFrame[offset] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[offset + 1] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        if (inMessage[cmd_acknowledge_Start] != 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            ErrNom = pass_inputframe[0];                       //LLD Error from LLD
                        }
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Command Label:   60110
        #Function Name :  SetUserProgramStatus
        #Parameters    :   UpNo ,Status ,ErrNo
        #Return        :   ErrNo
        */
        public void Set_User_Program_Status(HidDevice device, byte UpNum, char Status, ref int ErrNom)
        {
            int CommandLabel = 60110;
            // Two data bytes go out: the program number, then the status character, which
            // Convert.ToByte rejects above U+00FF.
            int DataLen = 1 + 1;                                         //To contain UpNo Length and Status Length
            int FrameLen = constant_command_frame_len + DataLen;
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = UpNum;
            Pass_OutFrame[frame_data_offset + 1] = Convert.ToByte(Status);
            Pass_OutFrame[frame_data_offset + 2] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + 3] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // A non-zero acknowledge returns the first payload byte as the error; zero
                        // leaves ErrNom at ErrNone.
                        if (inMessage[cmd_acknowledge_Start] != 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            ErrNom = pass_inputframe[0];                       //LLD Error from LLD
                        }
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Command Label:   10104
        #Function Name :  ReadUserProgramsInformation
        #Call Example :   device.ReadUserProgramsInformation(USB_Device, ref upnum, ref ErrNo);
        #Return        :   Number of the User Program - Error Code
        */
        public void ReadUserProgramsInformation(HidDevice device, ref byte UpNum, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            // Label 10104 carries no payload.
            int CommandLabel = 10104;
            int FrameLen = constant_command_frame_len;
            // Resets the shared total_received_packet counter before this exchange.
            total_received_packet = 0;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + 1] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // A non-zero acknowledge gives Err_Execute and leaves UpNum unchanged; on
                        // success the first payload byte is the program number.
                        if (inMessage[cmd_acknowledge_Start] == 0)                      //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            UpNum = pass_inputframe[0];
                        }
                        else
                            ErrNom = Error_Response.Err_Execute;                   //LLD Error from LLD
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /// <summary>
        /// Sends one program number under label 10105; WriteUserProgramData calls it last, after
        /// the program's data is stored and marked valid.
        /// </summary>
        public void WriteUserProgramsInformation(HidDevice device, byte UpNum, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;


            Check_Device_Connection(device, ref ErrNom);
            if (ErrNom != Error_Response.ErrNone)
                return;

            int CommandLabel = 10105;
            int FrameLen = constant_command_frame_len + 1;
            total_received_packet = 0;

            byte[] Pass_OutFrame = Prepare_frame_part(FrameLen, CommandLabel);

            //make frame
            Pass_OutFrame[frame_data_offset] = UpNum;
            Pass_OutFrame[frame_data_offset + 1] = calculate_checksum(Pass_OutFrame);
            Pass_OutFrame[frame_data_offset + 2] = Terminator_H11;

            if (write_usb(Pass_OutFrame))
            {
                int ErrLcl = Error_Response.ErrNone;
                byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                if (ErrLcl == Error_Response.ErrNone)
                {
                    if (check_Data_Receive_Validate(Pass_OutFrame, inMessage, ref ErrLcl))
                    {
                        int cmd_acknowledge_Start = frame_data_offset + 1;
                        byte[] pass_inputframe = get_Receive_Data(Pass_OutFrame, inMessage);

                        // A non-zero acknowledge returns the first payload byte as the error code.
                        if (inMessage[cmd_acknowledge_Start] != 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                        {
                            ErrNom = pass_inputframe[0];                       //LLD Error from LLD
                        }
                    }
                    else
                        ErrNom = ErrLcl;
                }
                else
                    ErrNom = ErrLcl;
            }
            else
                ErrNom = Error_Response.Err_Stream_Write;
        }

        /*
        #Function Name :  WriteUserProgramData
        #Call Example :   WriteUserProgramData(USB_Device, filename, filedata, programno, ref ErrNo) ; registers: 10112 10113 60110 10105
        */
        public void WriteUserProgramData(HidDevice device, string FileName, byte[] filedata, byte programno, ref int ErrNom)
        {
            byte Check_Sum = 0;

            byte MinimumUpNumber = 1;
            byte MaximumUpNumber = 3;
            int ProgramAddressStart = 0;

            int Sector_Start_Pointer = 0;

            // Data is grouped in sectors of 32768 bytes; a chunk that begins a new sector is
            // flagged with tab_index 1.
            int Sector_Size = 32768;
            byte tab_index = 1;

            System.DateTime d = DateTime.Now;
            string D = null;
            string T = null;
            // Timestamp for the specification record: the first eight characters are the date as
            // yyyyMMdd and the last six the time as HHmmss, matching the 8- and 6-character fields
            // WriteUserProgramsSpecification needs.
            string time = d.ToString("yyyyMMddHHmmss");
            D = time.Substring(0, 8);
            T = time.Substring(8, 6);

            // A null filedata throws here, before any check or device contact.
            int len = filedata.Length;

            // Empty data, or a program number outside 1 to 3, returns ERROR_PARAMETER without
            // contacting the device.
            if ((len > 0) && (programno >= 1) && (programno <= MaximumUpNumber))
            {
                // Each program number has its own start address, from up1_start_address to
                // up3_start_address.
                if (programno == 1)
                    ProgramAddressStart = up1_start_address;
                else if (programno == 2)
                    ProgramAddressStart = up2_start_address;
                else if (programno == 3)
                    ProgramAddressStart = up3_start_address;

                // The record goes first with status up_status_Deleted, holding the full length and
                // start address; the status becomes valid only after every chunk is accepted.
                // Lengths over 65535 are stored as 65535 by the specification write.
                this.WriteUserProgramsSpecification(device, programno, FileName, len, D, T, ProgramAddressStart, up_status_Deleted, Check_Sum, ref ErrNom);
                // A 70 ms pause follows each command in this sequence before the next frame is
                // sent.
                Thread.Sleep(70);
                if (ErrNom != Error_Response.ErrNone) return;

                int Remaining_Len = 0;
                int Current_Len = 0;
                int i;

                int Max_Frame_Len = 256;
                int cmd_label = 10113;
                // Chunk frame overhead is three address bytes and one tab_index byte, placed
                // before the chunk data.
                int len_frame = constant_command_frame_len + 3 + 1; //+ packet len

                Sector_Start_Pointer = ProgramAddressStart;
                tab_index = 1;

                // Remaining_Len counts bytes already sent. A 600-byte file goes as chunks of 256,
                // 256 and 88 at the start address, then +256, then +512.
                while (Remaining_Len < len)
                {
                    if ((len - Remaining_Len) > Max_Frame_Len)
                    {
                        Current_Len = Max_Frame_Len;
                    }
                    else
                    {
                        Current_Len = len - Remaining_Len;
                    }

                    byte[] msg = Prepare_frame_part(len_frame + Current_Len, cmd_label);

                    //make frame
                    msg[frame_data_offset] = Convert.ToByte(ProgramAddressStart % 256);
                    msg[frame_data_offset + 1] = Convert.ToByte((ProgramAddressStart / 256) % 256);
                    msg[frame_data_offset + 2] = Convert.ToByte(ProgramAddressStart / 65536);
                    // tab_index is 1 for the first chunk and for each chunk that begins a new
                    // 32768-byte sector, and 0 otherwise.
                    msg[frame_data_offset + 3] = tab_index;

                    int z = 0;
                    for (i = Remaining_Len; i < Remaining_Len + Current_Len; i++)
                    {
                        msg[frame_data_offset + 4 + z] = filedata[i];
                        z += 1;
                    }
                    Remaining_Len += Current_Len;

                    // After the copy loop z equals Current_Len, so checksum and terminator land
                    // right after the chunk data.
                    msg[frame_data_offset + 4 + z] = calculate_checksum(msg);
                    msg[frame_data_offset + 4 + z + 1] = Terminator_H11;

                    // The connection is checked again before each chunk, so an unplugged device
                    // stops the transfer partway.
                    this.Check_Device_Connection(device, ref ErrNom);
                    if (ErrNom != Error_Response.ErrNone)
                        return;

                    if (write_usb(msg))
                    {
                        int ErrLcl = Error_Response.ErrNone;
                        byte[] inMessage = Read_Usb_Received(ref ErrLcl);

                        if (ErrLcl == Error_Response.ErrNone)
                        {
                            int cmd_acknowledge_Start = frame_data_offset + 1;

                            // Here the acknowledge byte itself, not a payload byte, becomes
                            // ErrNom. It ends the transfer with the record still marked deleted.
                            if (inMessage[cmd_acknowledge_Start] != 0)                    //The First Woed in the Input Frame for this command is Acknowledge
                            {
                                ErrNom = inMessage[cmd_acknowledge_Start];                       //LLD Error from LLD
                                return;
                            }
                        }
                        else
                        {
                            ErrNom = ErrLcl;
                            return;
                        }
                    }
                    else
                    {
                        ErrNom = Error_Response.Err_Stream_Write;
                        return;
                    }

                    // The address always advances by Max_Frame_Len. With 256-byte chunks the 128th
                    // chunk brings it 32768 past the sector start, so the 129th chunk is sent with
                    // tab_index 1 and a new sector start.
                    ProgramAddressStart += Max_Frame_Len;
                    if ((ProgramAddressStart - Sector_Start_Pointer) >= Sector_Size)
                    {
                        Sector_Start_Pointer = ProgramAddressStart;
                        tab_index = 1;
                    }
                    else
                    {
                        tab_index = 0;
                    }

                    msg = null;//To Destroy The Object For GC
                    Thread.Sleep(70);
                }

                // The loop only exits normally once all bytes are sent, so this holds here. The
                // status is set to up_status_Valid, and then the program number is written with
                // WriteUserProgramsInformation, each after a pause.
                if (Remaining_Len >= len)
                {
                    Thread.Sleep(70);
                    // A failure here leaves all data written but the program's status not switched
                    // to valid.
                    this.Set_User_Program_Status(device, programno, up_status_Valid, ref ErrNom);
                    if (ErrNom != Error_Response.ErrNone) return;

                    Thread.Sleep(70);
                    this.WriteUserProgramsInformation(device, programno, ref ErrNom);
                }
            }
            else ErrNom = Error_Response.ERROR_PARAMETER;
        }
    }
}
