/*
 * Holds the report record types, byte-layout constants and numeric error codes used by
 * TTRCommands, plus helpers that turn a status file read from a HID device into display text.
 * PowerOffStatus, PowerOffStatus_Old and ErrorsOffStatus each call ReadFileBulk for the whole
 * file. Only when it leaves ErrNom equal to Error_Response.ErrNone do they take characters from
 * fixed byte positions, read them as hexadecimal digits and write year/month/day and
 * hour:minute:second strings back through ref parameters. The two Persian-calendar helpers convert
 * a parsed date string into year/month/day in that calendar.
 */
using System;
using System.Windows.Forms;
using HidSharp;

namespace USB_TTR
{
    public partial class TTRCommands
    {
        /// <summary>
        /// Static and not readonly, so one value is shared by every TTRCommands instance and an
        /// assignment changes it for all of them; 20500 is 20 more than maxPacketSize (20480).
        /// </summary>
        public static  int BufferSize = 20500 ;
        public static  int cluster_data_len = 256;
        /// <summary>
        /// The initialisers give the three indexes 0, 1 and 2; month_StatIndex has none and starts
        /// at the int default 0.
        /// </summary>
        public class report_type_index
        {
            public int month_StatIndex;
            public int day_StatIndex = 1;
            public int hour_StatIndex = 2;
        }

        /// <summary>
        /// Every array is allocated at construction with a fixed length: three entries, or six for
        /// connections. Indexing past that throws IndexOutOfRangeException, and the string array
        /// starts out with null entries.
        /// </summary>
        public class report_type
        {
            public byte month { get; set; }

            public byte day { get; set; }
            
            public byte hour { get; set; }
            public byte minute { get; set; }
            public byte second { get; set; }
            public string name { get; set; }
            public string location { get; set; }
            public string manufacturer { get; set; }
            public string serial { get; set; }
            public byte tc_time { get; set; }
            public byte vector { get; set; }
            public byte test_volt { get; set; }
            public byte mbb_tested { get; set; }
            public byte mbb_set { get; set; }
            public byte taps { get; set; }
            public byte tested_tap { get; set; }
            public byte high_tap { get; set; }
            public byte ratio_type { get; set; }
            public byte tc_type { get; set; }
            public UInt16 year { get; set; }
            public float hv { get; set; }
            public float lv { get; set; }
            public int tap_dev { get; set; }
            public int calib { get; set; }
            public int calib2 { get; set; }

            public byte[] continuity = new byte[3];
            public byte[] nomi_tap = new byte[3];
            public Int16[] angle = new Int16[3];
            public int[] current = new int[3];
            public int[] hv_applied_v = new int[3];
            public int[] lv_measured_v = new int[3];
            public string[] connections = new string[6];
            public Int16[] dev  = new Int16[3];
            public int[] t_ratio = new int[3];
            public int[] v_ratio = new int[3];


        }
        /// <summary>
        /// connections is a 6 by 8 char grid that starts filled with '\0'; all four fields are
        /// private, so only code inside this class can reach them.
        /// </summary>
        public class generated_report_type
        {
            private char[,] connections = new char[6, 8];
            private Int16[] dev = new Int16[3];
            private int [] t_ratio = new int[3];
            private int[] v_ratio= new int[3];

        }
        /// <summary>
        /// Each instance builds one report_type and one generated_report_type up front; both fields
        /// are private by default.
        /// </summary>
        public class complete_report_type
        {
            report_type compressed = new report_type();
            generated_report_type generated = new generated_report_type();
        };

        /// <summary>
        /// Explicit layout places the strct reference at offset 0 and the array reference at offset
        /// 8; each field points to a separately allocated array, so the offsets place the
        /// references, not the array contents.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        public class USB_report_type
        {

          [System.Runtime.InteropServices.FieldOffset(0)]  
            public TTRCommands.complete_report_type[] strct = new complete_report_type[1000];
          [System.Runtime.InteropServices.FieldOffset(8)]  
             public byte[] array = new byte[100000];
        } ;

        /// <summary>
        /// The three start addresses are 0x28000 (163840) apart: 0x10000 + 0x28000 = 0x38000, and
        /// 0x38000 + 0x28000 = 0x60000.
        /// </summary>
        private int up1_start_address = 0x10000;
        private int up2_start_address = 0x38000;
        private int up3_start_address = 0x60000;

        /// <summary>
        /// Single-character status markers, stored as char, so a comparison with a received byte
        /// needs a cast on one side.
        /// </summary>
        private char up_status_Deleted = 'D';
        private char up_status_Valid = 'V';
        private char up_status_Inactive = 'I';
        /// <summary>
        /// Frame marker bytes: 0x11 as header and 0x22 as terminator.
        /// </summary>
        private byte Header_H11 = 0x11;
        private byte Terminator_H11 = 0x22;
        /// <summary>
        /// A 9-byte command frame has indices 0 to 8, so terminator offset 8 is its last byte, and
        /// data and checksum share offset 7, which leaves no room for data bytes at that length.
        /// </summary>
        private byte constant_command_frame_len = 9; 
        /// <summary>
        /// A 10-byte response has indices 0 to 9; its data offset is 8, one past the command
        /// frame's data offset of 7.
        /// </summary>
        private byte constant_response_len = 10;
        private byte response_frame_data_offset = 8; 
        private byte frame_length_offset = 1;
        private byte frame_node_id_offset = 3;
        private byte frame_command_code_offset = 5;
        private byte frame_data_offset = 7;
        private byte frame_checksum_offset = 7;
        private byte frame_terminator_offset = 8;
        private byte F_Len = 19;

         /// <summary>
         /// Each TTRCommands instance creates its own loader when it is constructed.
         /// </summary>
         HidSharp.HidDeviceLoader loader = new HidSharp.HidDeviceLoader();

        /// <summary>
        /// Public instance fields, so callers can change the timeouts on one instance without
        /// affecting others.
        /// </summary>
        public int ReadTimeOut = 5000;
        public int WriteTimeOut = 5000;
        private int maxPacketSize = 20480;
            
        private int packet_Size = 64;

        /// <summary>
        /// ErrNone has no initialiser and so equals 0; the status methods below treat ErrNom equal
        /// to it as success and leave every ref output untouched otherwise.
        /// </summary>
        public class Error_Response
        {
            public static int ErrNone;
            public static int Err_Execute = 31;
            public static int ErrNoRespond = 1;
            public static int ErrXORRespond_Format = 26;
            public static int ErrCommandCodelow_Format = 24;
            public static int ErrCommandCodeHigh_Format = 25;
            public static int ErrLen_Format = 23;
            public static int ErrHeader1_Format = 21;
            public static int ERROR_PARAMETER = 100;
            public static int ERROR_Send_TIMEOUT = 97;
            public static int ERROR_Receive_TIMEOUT = 98;
            public static int ERROR_DeviceSelected = 200;
            public static int ERROR_stream_Null = 201;
            public static int  ERROR_stream_CanWrite = 202;
            public static int Err_Stream_Write = 203;
            public static int Err_Stream_Read = 204;
            public static int Err_OpenDevice = 205;
            public static int Err_DayOfWeek = 206;
            public static int Err_FileSize_IsLess = 207;
            public static int Err_InvalidDeviceModel = 208;
            
        }
        /// <summary>
        /// These codes (20 to 23 and 29) reuse numbers found in the other error classes, so a bare
        /// int cannot be mapped to a meaning without knowing which class it came from.
        /// </summary>
        public class Error_Spi
        {
            public static int ErrNone;

            public static int ERROR_SPI_MODE_FAULT = 20;

            public static int ERROR_SPI_OVERRUN = 21;

            public static int ERROR_SPI_MODE = 22;



            public static int ERROR_SPI_WRITE_COLLISION = 23;

            public static int ERROR_SPI_ABORT = 29;
        }
        /// <summary>
        /// Values overlap other classes: 0x14 to 0x17 equal 20 to 23, as Error_Spi does, 0x15 (21)
        /// equals Error_Response.ErrHeader1_Format, and ERROR_PARAMETER is 100 in both this class
        /// and Error_Response.
        /// </summary>
        public class Error_File
        {
            //File  
            public static int ErrNone;
            public static int ERROR_READ_DFLASH = 0x08; //8
            public static int ERROR_WRITE_DFLASH = 0x09;
            public static int ERROR_FILE_NOT_FOUND = 0x0A;
            public static int ERROR_MAX_NOF = 0x0B;
            public static int ERROR_MAX_NOUC = 0x0C;
            public static int ERROR_REPETITIVE_FILE_NAME = 0x0D;
            public static int ERROR_EMPTY_FILE_PROPERTY_NOT_FOUND = 0x0E;
            public static int ERROR_EMPTY_CLUSTER_NOT_FOUND = 0x0F;
            public static int ERROR_FILE_IS_OPEN = 0x10;
            public static int ERROR_FILE_ISNOT_OPEN = 0x11;
            public static int ERROR_EOF_OCCURED = 0x12;
            public static int ERROR_HARD_FULL = 0x13;
            public static int ERROR_CLUSTER_XOR = 0x14;
            public static int ERROR_DELETE_FILE = 0x15;
            public static int InvalidFileName_Empty = 0x3F8;//1016
            public static int ERROR_FILE_IS_EMPTY = 0x16;
            public static int ERROR_TIME_OUT = 0x17;
            public static int ERROR_FATAL = 0x63;
            public static int ERROR_PARAMETER = 100;
            public static int InvalidFileName_Len = 0x3EE; //1006


            public static int ERROR_DFLASH_TIMEOUT = 0x18; //24
            public static int ERROR_DFLASH_BUSY_TIMEOUT =0x19;
            public static int ERROR_DFLASH_WRITE = 0x1A;
            public static int ERROR_DFLASH_ERASE = 0x1B;

            public static int ERROR_FLASH_WRITE = 0x05;

            public static int ERROR_NORESPONSE = 0x5F;  //95
            public static int ERROR_FRAME = 0x60;
            public static int ERROR_TIMEOUT = 0x61;
            public static int ERROR_START_DOWNLOAD_NOT_RECEIVED = 0x62;
            public static int ERROR_SERIAL_FRAME = 0x65;
            public static int ERROR_SERIAL_CHECKSUM = 0x66;
            public static int ERROR_SERIAL_COMMAND = 0x67;
        }


        /// <summary>
        /// No exception handling: a null response, one shorter than 91 bytes, or a non-hex
        /// character throws to the caller. The date and time strings are appended to, so callers
        /// must pass them empty or null, otherwise the prefix is parsed instead.
        /// </summary>
        public void PowerOffStatus_Old(HidSharp.HidDevice device, string FileName, int fileSize, ref string TypeOfPowerOff, ref string DateUser, ref string TimeUser, ref string DateAPF, ref string TimeAPF, ref string DateLP, ref string TimeLP, ref int ErrNom)
        {
            byte[] Response = null;
            ReadFileBulk(device, FileName, fileSize, ref Response, ref ErrNom);
            if (ErrNom == TTRCommands.Error_Response.ErrNone)
            {
                // Bytes 19 to 26 give eight characters: four hex digits of year, then two of
                // month, then two of day; for example, a month of "0C" parses to 12.
                for (int i = 19; i <= 26; i++)
                {
                    DateUser = DateUser + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }


                int year;
                int month;
                int day;
                

                year = Convert.ToInt32(DateUser.Substring(0, 4), 16);
                month = Convert.ToInt32(DateUser.Substring(4, 2), 16);
                day = Convert.ToInt32(DateUser.Substring(6, 2), 16);
                
                // Month and day are zero-padded to two digits by ToString("00"); the year is not
                // padded.
                DateUser = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));

                // Bytes 27 to 32 give six hex characters: "0A1E05" becomes hour 10, minute 30,
                // second 5, written as "10:30:05".
                for (int i = 27; i <= 32; i++)
                {
                    TimeUser = TimeUser + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }

               
                int Hour;
                int minute;
                int second;
                
                Hour = Convert.ToInt32(TimeUser.Substring(0, 2), 16);
                minute = Convert.ToInt32(TimeUser.Substring(2, 2), 16);
                second = Convert.ToInt32(TimeUser.Substring(4, 2), 16);
                TimeUser = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));

                // The second date and time use the same layout at bytes 38 to 45 and 46 to 51;
                // bytes 33 to 37 are skipped.
                for (int i = 38; i <= 45; i++)
                {
                    DateAPF = DateAPF + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }

                year = Convert.ToInt32(DateAPF.Substring(0, 4), 16);
                month = Convert.ToInt32(DateAPF.Substring(4, 2), 16);
                day = Convert.ToInt32(DateAPF.Substring(6, 2), 16);
                DateAPF = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));

                for (int i = 46; i <= 51; i++)
                {
                    TimeAPF = TimeAPF + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }

                Hour = Convert.ToInt32(TimeAPF.Substring(0, 2), 16);
                minute = Convert.ToInt32(TimeAPF.Substring(2, 2), 16);
                second = Convert.ToInt32(TimeAPF.Substring(4, 2), 16);
                TimeAPF = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));

                // The third pair sits at bytes 57 to 64 and 65 to 70, again skipping the bytes in
                // between.
                for (int i = 57; i <= 64; i++)
                {
                    DateLP = DateLP + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }

                year = Convert.ToInt32(DateLP.Substring(0, 4), 16);
                month = Convert.ToInt32(DateLP.Substring(4, 2), 16);
                day = Convert.ToInt32(DateLP.Substring(6, 2), 16);
                DateLP = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));

                for (int i = 65; i <= 70; i++)
                {
                    TimeLP = TimeLP + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                }

                Hour = Convert.ToInt32(TimeLP.Substring(0, 2), 16);
                minute = Convert.ToInt32(TimeLP.Substring(2, 2), 16);
                second = Convert.ToInt32(TimeLP.Substring(4, 2), 16);
                TimeLP = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));

                // Assigned, not appended, from the single character at byte 90, so the response
                // must hold at least 91 bytes.
                TypeOfPowerOff = Microsoft.VisualBasic.Strings.Chr(Response[90]).ToString();
            }
        }

        /// <summary>
        /// Same byte positions and formatting as PowerOffStatus_Old, but each field is parsed in
        /// its own try block. A bad or missing field is skipped while the rest are still filled in.
        /// ErrNom reports only the ReadFileBulk result, never a parse failure.
        /// </summary>
        public void PowerOffStatus(HidSharp.HidDevice device, string FileName, int fileSize, ref string TypeOfPowerOff, ref string DateUser, ref string TimeUser, ref string DateAPF, ref string TimeAPF, ref string DateLP, ref string TimeLP, ref int ErrNom)
        {
            byte[] Response = null;
            ReadFileBulk(device, FileName, fileSize, ref Response, ref ErrNom);
            if (ErrNom == TTRCommands.Error_Response.ErrNone)
            {


                // On failure the catch swallows the exception and the output keeps whatever was
                // appended so far: the caller's value, some raw characters, or all eight
                // unformatted hex characters.
                try
                {
                    for (int i = 19; i <= 26; i++)
                    {
                        DateUser = DateUser + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }


                    int year;
                    int month;
                    int day;


                    year = Convert.ToInt32(DateUser.Substring(0, 4), 16);
                    month = Convert.ToInt32(DateUser.Substring(4, 2), 16);
                    day = Convert.ToInt32(DateUser.Substring(6, 2), 16);

                    DateUser = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));
                }
                catch
                {
                }
                
                try
                {
                    for (int i = 27; i <= 32; i++)
                    {
                        TimeUser = TimeUser + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int Hour;
                    int minute;
                    int second;

                    Hour = Convert.ToInt32(TimeUser.Substring(0, 2), 16);
                    minute = Convert.ToInt32(TimeUser.Substring(2, 2), 16);
                    second = Convert.ToInt32(TimeUser.Substring(4, 2), 16);
                    TimeUser = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));
                }
                catch
                {
                }

                try
                {
                    for (int i = 38; i <= 45; i++)
                    {
                        DateAPF = DateAPF + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int year;
                    int month;
                    int day;


                    year = Convert.ToInt32(DateAPF.Substring(0, 4), 16);
                    month = Convert.ToInt32(DateAPF.Substring(4, 2), 16);
                    day = Convert.ToInt32(DateAPF.Substring(6, 2), 16);
                    DateAPF = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));
                }
                catch
                {
                }
                
                try
                {
                    for (int i = 46; i <= 51; i++)
                    {
                        TimeAPF = TimeAPF + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int Hour;
                    int minute;
                    int second;
                    Hour = Convert.ToInt32(TimeAPF.Substring(0, 2), 16);
                    minute = Convert.ToInt32(TimeAPF.Substring(2, 2), 16);
                    second = Convert.ToInt32(TimeAPF.Substring(4, 2), 16);
                    TimeAPF = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));
                }
                catch
                {
                }
                
                try
                {
                    for (int i = 57; i <= 64; i++)
                    {
                        DateLP = DateLP + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int year;
                    int month;
                    int day;

                    year = Convert.ToInt32(DateLP.Substring(0, 4), 16);
                    month = Convert.ToInt32(DateLP.Substring(4, 2), 16);
                    day = Convert.ToInt32(DateLP.Substring(6, 2), 16);
                    DateLP = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));
                }
                catch
                {
                }

                try
                {
                    for (int i = 65; i <= 70; i++)
                    {
                        TimeLP = TimeLP + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int Hour;
                    int minute;
                    int second;
                    Hour = Convert.ToInt32(TimeLP.Substring(0, 2), 16);
                    minute = Convert.ToInt32(TimeLP.Substring(2, 2), 16);
                    second = Convert.ToInt32(TimeLP.Substring(4, 2), 16);
                    TimeLP = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));
                }
                catch
                {
                }

                // If the response is shorter than 91 bytes, TypeOfPowerOff keeps the caller's
                // value.
                try
                {
                    TypeOfPowerOff = Microsoft.VisualBasic.Strings.Chr(Response[90]).ToString();
                }
                catch
                {
                }
            }
        }

            /// <summary>
            /// Reads an error timestamp and a three-digit error code from the same kind of file and
            /// splits the code into four 0/1 flags. Each part is guarded separately, so a flag the
            /// code cannot derive keeps the value the caller passed in.
            /// </summary>
            public void ErrorsOffStatus(HidSharp.HidDevice device, string FileName, int fileSize, ref string CharErr, ref string DateErr, ref string TimeErr, ref int ErrNom,  ref int WifiErr, ref int FlashErr, ref int RTCErr, ref int LowPowerLowErr)
        {
            byte[] Response = null;
            ReadFileBulk(device, FileName, fileSize, ref Response, ref ErrNom);

            if (ErrNom == TTRCommands.Error_Response.ErrNone)
            {

                try
                {
                    // Date characters at bytes 95 to 102 and time characters at 103 to 108, in the
                    // same hex layout as the power-off fields, appended to the caller's strings.
                    for (int i = 95; i <= 102; i++)
                    {
                        DateErr = DateErr + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int year;
                    int month;
                    int day;

                    year = Convert.ToInt32(DateErr.Substring(0, 4), 16);
                    month = Convert.ToInt32(DateErr.Substring(4, 2), 16);
                    day = Convert.ToInt32(DateErr.Substring(6, 2), 16);

                    DateErr = Convert.ToString(year) + "/" + Convert.ToString(month.ToString("00")) + "/" + Convert.ToString(day.ToString("00"));
                }
                catch
                {
                }

                try
                {
                    for (int i = 103; i <= 108; i++)
                    {
                        TimeErr = TimeErr + Microsoft.VisualBasic.Strings.Chr(Response[i]);
                    }

                    int Hour;
                    int minute;
                    int second;

                    Hour = Convert.ToInt32(TimeErr.Substring(0, 2), 16);
                    minute = Convert.ToInt32(TimeErr.Substring(2, 2), 16);
                    second = Convert.ToInt32(TimeErr.Substring(4, 2), 16);
                    TimeErr = Convert.ToString(Hour.ToString("00")) + ":" + Convert.ToString(minute.ToString("00")) + ":" + Convert.ToString(second.ToString("00"));
                }
                catch
                {
                }

                try
                {
                    // Three characters at bytes 109 to 111 replace CharErr rather than being
                    // appended to it.
                    CharErr = Microsoft.VisualBasic.Strings.Chr(Response[109]).ToString() + Microsoft.VisualBasic.Strings.Chr(Response[110]).ToString() + Microsoft.VisualBasic.Strings.Chr(Response[111]).ToString();
                }
                catch
                {
                }


                try
                {
                    // CharErr is parsed as decimal, not hex, then written in binary and
                    // left-padded to four digits: "005" gives 5, then "101", then "0101".
                    String strBitError = Convert.ToString(Convert.ToInt32(CharErr), 2).ToString().PadLeft(4, '0');

                    // The last character is bit 0, so "0101" gives WifiErr 1, FlashErr 0, RTCErr 1
                    // and LowPowerLowErr 0; codes of 16 or more produce a longer string and only
                    // the last four bits are read.
                    WifiErr = Convert.ToInt32(strBitError.Substring(strBitError.Length - 1, 1));

                    FlashErr = Convert.ToInt32(strBitError.Substring(strBitError.Length - 2, 1));

                    RTCErr = Convert.ToInt32(strBitError.Substring(strBitError.Length - 3, 1));

                    LowPowerLowErr = Convert.ToInt32(strBitError.Substring(strBitError.Length - 4, 1));
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Returns the Persian-calendar date with month and day padded to two digits, so month 3
        /// and day 7 end in "/03/07".
        /// </summary>
        public string gregorianToShamsi(string input)
        {
            // DateTime.Parse uses the current culture, so the same input can parse differently on
            // another machine; unparsable input throws FormatException to the caller.
            DateTime dateTime = DateTime.Parse(input);
            System.Globalization.PersianCalendar persianCalendar = new System.Globalization.PersianCalendar();
            return string.Format("{0}/{1}/{2}", persianCalendar.GetYear(dateTime), persianCalendar.GetMonth(dateTime).ToString().PadLeft(2, '0'), persianCalendar.GetDayOfMonth(dateTime).ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Returns the picker's value; if reading it throws, shows the message and falls back to
        /// the current local time.
        /// </summary>
        private DateTime getGregorianDate(DateTimePicker mainInput)
        {
            try
            {
                return mainInput.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Same conversion as gregorianToShamsi but without padding, so month 3 and day 7 end in
        /// "/3/7".
        /// </summary>
        public string ToShamsi(string input)
        {
            DateTime dateTime = DateTime.Parse(input);
            System.Globalization.PersianCalendar persianCalendar = new System.Globalization.PersianCalendar();
            return string.Format("{0}/{1}/{2}", persianCalendar.GetYear(dateTime), persianCalendar.GetMonth(dateTime), persianCalendar.GetDayOfMonth(dateTime));
        }
       
    }
}
