/*
 * Sends framed commands to a USB HID device and reads its replies: the device model, the stored
 * report count, a range of stored reports, the clock setting, report deletion and the LCD
 * contrast. It also turns decoded report_type records into DataTables for display. Each device
 * method follows the same sequence: reset ErrNom, call Check_Device_Connection, build a frame with
 * Prepare_frame_part and a command code, fill the data bytes, write the checksum and then the
 * terminator, send with write_usb, read the reply and test its status byte. Failures come back as
 * Error_Response codes in the ref ErrNom argument rather than as a return value.
 */
using System;
using System.Threading;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using HidSharp;

namespace USB_TTR
{
    public partial class TTRCommands
    {
        /// <summary>
        /// Sends command 10100 and reads a reply of constant_response_len bytes with the bulk
        /// reader. When the status byte is zero, the payload from get_Receive_Data becomes
        /// deviceModel. ErrNom ends as ErrNone on success, as the connection error, as Err_Execute
        /// for a non-zero status, as the read's own error code, or as Err_Stream_Write when the
        /// write fails.
        /// </summary>
        public void  Read_Device_Model2(HidDevice device,ref String deviceModel,ref int  ErrNom)
        {
            // Both outputs are reset first, so every early return leaves an empty model next to
            // the error code.
            ErrNom = Error_Response.ErrNone;
            deviceModel = "";
            Check_Device_Connection(device,ref ErrNom);
            // The pause is taken even when the connection check has failed, because the error test
            // comes after it.
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;
            
            int commandCode = 10100;
           
            int FrameLen = constant_command_frame_len;
            // A command with no data uses the base frame length, so checksum and terminator go to
            // the fixed offsets frame_checksum_offset and frame_terminator_offset.
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
            
            // The checksum is computed from the frame as built so far, so any data bytes must be
            // in place before this line; the terminator is written only afterwards.
            commandFrame[frame_checksum_offset] = calculate_checksum(commandFrame);
            commandFrame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(commandFrame))
            {
               
                // The read method overwrites this value with an error code when the reply does not
                // arrive; it stays ErrNone otherwise.
                int ResponseTimeout = Error_Response.ErrNone;
                byte[] received_buffer = Read_Usb_Received_Bulk(ref ResponseTimeout, constant_response_len);

                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    // The byte just after frame_data_offset is the device's status for the
                    // command, and zero means it was carried out.
                    if (received_buffer[indexno] == 0)
                    {
                        byte[] ReceivedData = get_Receive_Data(commandFrame, received_buffer);
                          for (var i = 0; i < ReceivedData.Length; i++)
                          {
                                // Each byte becomes one char by its numeric value, so a payload
                                // byte 65 gives 'A'; no text encoding is applied.
                                deviceModel = deviceModel + Convert.ToChar(ReceivedData[i]);
                          }
                    }
                    else {ErrNom = Error_Response.Err_Execute; }
                }
                else { ErrNom = ResponseTimeout; }
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
                 // Only this method disposes the shared stream field when the write fails; the
                 // other commands here just set the error code.
                 if (stream != null) stream.Dispose();
            }
               

        }

        /// <summary>
        /// Sends command 10101 and reads the number of stored reports from the first two payload
        /// bytes. Report_count stays 0 on any failure, and ErrNom carries the reason, as in
        /// Read_Device_Model2.
        /// </summary>
        public void Read_Report_count(HidDevice device, ref int Report_count, ref int ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            Report_count = 0;      
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            int commandCode = 10101;
            int FrameLen = constant_command_frame_len;
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
                 
            commandFrame[frame_checksum_offset] = calculate_checksum(commandFrame);
            commandFrame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(commandFrame))
            {
                int ResponseTimeout = Error_Response.ErrNone;
                // This command uses the plain reader with no length argument, unlike the bulk read
                // used for the model string.
                byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);
                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    if (received_buffer[indexno] == 0)
                    {
                        byte[] ReceivedData = get_Receive_Data(commandFrame, received_buffer);
                        
                         // The count is big-endian: payload bytes 0x01 and 0x2C give 1*256 + 44 =
                         // 300.
                         Report_count = ReceivedData[0]*256 + ReceivedData[1];//2bytes count                    
                    }
                    else {ErrNom = Error_Response.Err_Execute;}
                }
                else {ErrNom = ResponseTimeout;}
            }
            else { ErrNom = Error_Response.Err_Stream_Write; }
        }

        /// <summary>
        /// Reads stored reports fromNumber through toNumber inclusive. It first reads the device
        /// model to learn the firmware version, which fixes the size of one record. It then sends
        /// command 10102 with the range, checks that the reply has exactly the expected length, and
        /// cuts the payload into records for getreport_type. rep stays null whenever ErrNom is not
        /// ErrNone.
        /// </summary>
        public void Read_Report_number(HidDevice device,ref int ErrNom,int fromNumber, int toNumber, ref report_type[] rep)
        {
            rep = null;
            ErrNom = Error_Response.ErrNone;

            // A start below 1 is raised to 1 rather than rejected, so a request for 0 to 5 reads
            // records 1 to 5.
            if (fromNumber < 1) fromNumber = 1;
            // Both ends travel as two-byte fields, so toNumber above 65535 is refused, and so is
            // an empty or reversed range.
            if (toNumber < fromNumber || toNumber > 65535)
            {
                ErrNom = Error_Response.ERROR_PARAMETER;
                return;
            }

            string deviceModel = "";
            System.Threading.Thread.Sleep(50);
            // The model is read before the range command because the record layout depends on the
            // firmware version parsed from it. An ArgumentException thrown during that read is
            // reported as ErrLen_Format.
            try { Read_Device_Model2(device, ref deviceModel, ref ErrNom); }
            catch (ArgumentException) { ErrNom = Error_Response.ErrLen_Format; return; }
            if (ErrNom != Error_Response.ErrNone) return;

            int firmwareVersion;
            if (!TryGetReportFirmwareVersion(deviceModel, out firmwareVersion))
            {
                ErrNom = Error_Response.Err_InvalidDeviceModel;
                return;
            }
            // Worked example: for records 3 to 5, requestedCount is 3; if GetReportRecordSize
            // returned 100, the reply would need 300 + constant_response_len bytes.
            int recordSize = GetReportRecordSize(firmwareVersion);
            int requestedCount = toNumber - fromNumber + 1;
            int responseLength = recordSize * requestedCount + constant_response_len;
            // The total has to fit the 16-bit length field that the reply carries and that is
            // checked further down.
            if (responseLength > 65535)
            {
                ErrNom = Error_Response.ErrLen_Format;
                return;
            }

            // The connection is checked again, with its pause, after the model exchange and before
            // the range command is built.
            Check_Device_Connection(device, ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            // The frame is four bytes longer than the base length to carry the two range numbers.
            byte[] commandFrame = Prepare_frame_part(constant_command_frame_len + 4, 10102);

            // Each number is sent high byte first: 300 becomes 300/256 = 1 and 300%256 = 44.
            commandFrame[frame_data_offset+0] = (byte)(fromNumber/256);
            commandFrame[frame_data_offset+1] = (byte)(fromNumber%256);
            commandFrame[frame_data_offset+2] = (byte)(toNumber/256);
            commandFrame[frame_data_offset+3] = (byte)(toNumber%256);
            // With four data bytes, the checksum and terminator sit right after them instead of at
            // the fixed base-frame offsets.
            commandFrame[frame_data_offset+4] = calculate_checksum(commandFrame);
            commandFrame[frame_data_offset+5] = Terminator_H11;

            if (!write_usb(commandFrame))
            {
                ErrNom = Error_Response.Err_Stream_Write;
                return;
            }

            int ResponseTimeout = Error_Response.ErrNone;
            // The bulk read asks for exactly the computed reply length.
            byte[] received_buffer = Read_Usb_Received_Bulk(ref ResponseTimeout, responseLength);
            if (ResponseTimeout != Error_Response.ErrNone) { ErrNom = ResponseTimeout; return; }

            // A false result returns with whatever code the validator stored in ErrNom; the next
            // line also stops when the validator passed but set an error.
            if (!check_Data_Receive_Validate(commandFrame, received_buffer, ref ErrNom)) return;
            if (ErrNom != Error_Response.ErrNone) return;

            int indexno = frame_data_offset + 1;
            // A non-zero status byte means the device refused the range, reported as Err_Execute.
            if (received_buffer[indexno] != 0) { ErrNom = Error_Response.Err_Execute; return; }

            // The reply length is little-endian in bytes 2 and 3, the opposite order to the range
            // numbers in the request: bytes 0x10 and 0x02 give 0x0210 = 528.
            int responselen = received_buffer[2] | (received_buffer[3] << 8);
            // The byte at the position given by the length must be the terminator, and the length
            // must equal the computed size exactly; otherwise nothing is parsed.
            if (received_buffer[responselen] != Terminator_H11 || responselen != responseLength)
            {
                ErrNom = Error_Response.ErrLen_Format;
                return;
            }

            byte[] ReceivedData = get_Receive_Data(commandFrame, received_buffer);
            report_type[] tmpReport = new report_type[requestedCount];
            // Record i starts at i*recordSize in the payload; with a record size of 100 the third
            // record starts at 200.
            for (int i = 0; i < requestedCount; ++i)
            {
                byte[] bytes = new byte[recordSize];
                Array.Copy(ReceivedData, i * recordSize, bytes, 0, recordSize);
                tmpReport[i] = getreport_type(bytes, firmwareVersion);
            }
            // rep is assigned only after every record has been decoded, so a failure part way
            // through never hands back a partial array.
            rep = tmpReport;
        }
        /// <summary>
        /// Builds one table with one row per report and all columns typed as string. The Memory
        /// column holds a running number that starts at fromIndex and rises by one for each record
        /// in array order.
        /// </summary>
        public DataTable GetmasterDataTable(report_type[] report, int fromIndex)
        {
            DataTable masterDataTable = new DataTable();

            masterDataTable.Columns.Add("Memory", typeof(string));
            masterDataTable.Columns.Add("Tap", typeof(string));
            masterDataTable.Columns.Add("DateTime", typeof(string));
            masterDataTable.Columns.Add("Name", typeof(string));
            masterDataTable.Columns.Add("Location", typeof(string));
            masterDataTable.Columns.Add("Serial", typeof(string));
            masterDataTable.Columns.Add("Manufacturer", typeof(string));
            masterDataTable.Columns.Add("Vector", typeof(string));
            masterDataTable.Columns.Add("Taps", typeof(string));


            foreach (var rp in report)
            {

                // The year is printed as stored, while month, day, hour, minute and second are
                // padded to two digits, so month 3 prints as 03.
                masterDataTable.Rows.Add(fromIndex,
                                         rp.tested_tap,
                                         rp.year + "/" + rp.month.ToString().PadLeft(2, '0') + "/" + rp.day.ToString().PadLeft(2, '0') + " " + rp.hour.ToString().PadLeft(2, '0') + ":" + rp.minute.ToString().PadLeft(2, '0') + ":" + rp.second.ToString().PadLeft(2, '0'),
                                         rp.name,
                                         rp.location,
                                         rp.serial,
                                         rp.manufacturer,
                                         Get_VectorName(rp.vector),
                                         rp.taps);
                // The counter advances once per record, so the third record of a call with
                // fromIndex 10 is labelled 12.
                fromIndex += 1;
            }
            return masterDataTable;
        }

        /// <summary>
        /// Lays out one report as a nine-row table with one column per phase A, B and C.
        /// connections[0..2] are the applied labels and connections[3..5] the read labels.
        /// </summary>
        public DataTable GetdetailDataTable(report_type rp)
        {
            DataTable detailDataTable = new DataTable();
            detailDataTable.Columns.Add("Windings", typeof(string));
            detailDataTable.Columns.Add("A", typeof(string));
            detailDataTable.Columns.Add("B", typeof(string));
            detailDataTable.Columns.Add("C", typeof(string));


            detailDataTable.Rows.Add("Applied Connections",
                                       rp.connections[0],
                                       rp.connections[1],
                                       rp.connections[2]);
            detailDataTable.Rows.Add("Read Connections",
                           rp.connections[3],
                           rp.connections[4],
                           rp.connections[5]);
            // Get_Decimalpoint's second argument is the number of decimal places in the stored
            // integer: four for voltages and ratio, three for current, two for deviation and phase
            // angle.
            detailDataTable.Rows.Add("Applied Voltage",
                           Get_Decimalpoint(rp.hv_applied_v[0], 4),
                                       Get_Decimalpoint(rp.hv_applied_v[1], 4),
                                       Get_Decimalpoint(rp.hv_applied_v[2], 4));
            detailDataTable.Rows.Add("Read Voltage",
                           Get_Decimalpoint(rp.lv_measured_v[0], 4),
                                       Get_Decimalpoint(rp.lv_measured_v[1], 4),
                                       Get_Decimalpoint(rp.lv_measured_v[2], 4));

            // ratio_type 1 selects t_ratio, and any other value selects v_ratio.
            if (rp.ratio_type == 1)
                detailDataTable.Rows.Add("Ratio",
                               Get_Decimalpoint(rp.t_ratio[0], 4),
                                           Get_Decimalpoint(rp.t_ratio[1], 4),
                                           Get_Decimalpoint(rp.t_ratio[2], 4));
            else
                detailDataTable.Rows.Add("Ratio",
                               Get_Decimalpoint(rp.v_ratio[0], 4),
                                  Get_Decimalpoint(rp.v_ratio[1], 4),
                                  Get_Decimalpoint(rp.v_ratio[2], 4));

            detailDataTable.Rows.Add("% Deviation",
                                     Get_Decimalpoint(rp.dev[0], 2),
                                       Get_Decimalpoint(rp.dev[1], 2),
                                       Get_Decimalpoint(rp.dev[2], 2));
            detailDataTable.Rows.Add("I (mA)",
                                    Get_Decimalpoint(rp.current[0], 3),
                                       Get_Decimalpoint(rp.current[1], 3),
                                       Get_Decimalpoint(rp.current[2], 3));
            detailDataTable.Rows.Add("Phase Shift (°)",
                                     Get_Decimalpoint(rp.angle[0], 2),
                                     Get_Decimalpoint(rp.angle[1], 2),
                                     Get_Decimalpoint(rp.angle[2], 2));
            // Each phase's entry comes from Get_MBB with that phase's continuity byte.
            detailDataTable.Rows.Add("Make Before Brake",
                                          Get_MBB(rp.mbb_tested, rp.continuity[0]),
                                          Get_MBB(rp.mbb_tested, rp.continuity[1]),
                                          Get_MBB(rp.mbb_tested, rp.continuity[2]));
            return detailDataTable;
        }
        /// <summary>
        /// Turns a stored fixed-point integer into text by multiplying it by 0.1 zeroCount times
        /// and printing the double. No padding is added: 5000 with zeroCount 2 gives "50", not
        /// "50.00". A zeroCount of 0 returns the value unchanged, and negative values keep their
        /// sign.
        /// </summary>
        public string Get_Decimalpoint(int value, int zeroCount)
        {
            double val = value; for (int i = 0; i < zeroCount; ++i) val *= 0.1; return Convert.ToString(val);
        }
        /// <summary>
        /// The text depends only on continuity: 0 gives OFF, 1 gives OK and any other value gives
        /// FAIL.
        /// </summary>
        public string Get_MBB(byte mbb_tested, byte continuity)
        {

            if (continuity == 0) //OFF
            {
               
                return "OFF";
            }
            else if (continuity == 1)
            {
               
                return "OK";
            }
            else return "FAIL";

        }

        /// <summary>
        /// Maps a vector code from 0 to 67 to its winding-group text by a fixed table. Any other
        /// code writes a console line and returns the empty string.
        /// </summary>
        public string Get_VectorName(byte vector)
        {

            // This starting value is what an unmatched code returns.
            string st_winding = "";

            switch (vector)
            {


                //combination 1 phase

                case 0:
                    st_winding = "1PH0";
                    break;
                case 1:
                    st_winding = "1PH6";
                    break;

                //combination Dd

                case 2:
                    st_winding = "Dd0";
                    break;
                case 3:
                    st_winding = "Dd2";
                    break;
                case 4:
                    st_winding = "Dd4";
                    break;
                case 5:
                    st_winding = "Dd6";
                    break;
                case 6:
                    st_winding = "Dd8";
                    break;
                case 7:
                    st_winding = "Dd10";
                    break;

                //combination Dy

                case 8:
                    st_winding = "Dy1";
                    break;
                case 9:
                    st_winding = "Dy3";
                    break;
                case 10:
                    st_winding = "Dy5";
                    break;
                case 11:
                    st_winding = "Dy7";
                    break;
                case 12:
                    st_winding = "Dy9";
                    break;
                case 13:
                    st_winding = "Dy11";
                    break;

                //combination Dyn

                case 14:
                    st_winding = "Dyn1";
                    break;
                case 15:
                    st_winding = "Dyn3";
                    break;
                case 16:
                    st_winding = "Dyn5";
                    break;
                case 17:
                    st_winding = "Dyn7";
                    break;
                case 18:
                    st_winding = "Dyn9";
                    break;
                case 19:
                    st_winding = "Dyn11";
                    break;

                //combination Dz

                case 20:
                    st_winding = "Dz0";
                    break;
                case 21:
                    st_winding = "Dz2";
                    break;
                case 22:
                    st_winding = "Dz4";
                    break;
                case 23:
                    st_winding = "Dz6";
                    break;
                case 24:
                    st_winding = "Dz8";
                    break;
                case 25:
                    st_winding = "Dz10";
                    break;

                //combination Dzn

                case 26:
                    st_winding = "Dzn0";
                    break;
                case 27:
                    st_winding = "Dzn2";
                    break;
                case 28:
                    st_winding = "Dzn4";
                    break;
                case 29:
                    st_winding = "Dzn6";
                    break;
                case 30:
                    st_winding = "Dzn8";
                    break;
                case 31:
                    st_winding = "Dzn10";
                    break;

                //combination Yd
                case 32:
                    st_winding = "Yd1";
                    break;
                case 33:
                    st_winding = "Yd5";
                    break;
                case 34:
                    st_winding = "Yd7";
                    break;
                case 35:
                    st_winding = "Yd11";
                    break;

                //combination Yy


                case 36:
                    st_winding = "Yy0";
                    break;
                case 37:
                    st_winding = "Yy6";
                    break;

                //combination Yyn


                case 38:
                    st_winding = "Yyn0";
                    break;
                case 39:
                    st_winding = "Yyn6";
                    break;
                //combination Yz

                case 40:
                    st_winding = "Yz1";
                    break;
                case 41:
                    st_winding = "Yz5";
                    break;
                case 42:
                    st_winding = "Yz7";
                    break;
                case 43:
                    st_winding = "Yz11";
                    break;

                //combination Yzn

                case 44:
                    st_winding = "Yzn1";
                    break;
                case 45:
                    st_winding = "Yzn5";
                    break;
                case 46:
                    st_winding = "Yzn7";
                    break;
                case 47:
                    st_winding = "Yzn11";
                    break;

                //combination YNd

                case 48:
                    st_winding = "YNd1";
                    break;
                case 49:
                    st_winding = "YNd5";
                    break;
                case 50:
                    st_winding = "YNd7";
                    break;
                case 51:
                    st_winding = "YNd11";
                    break;


                //combination YNy

                case 52:
                    st_winding = "YNy0";
                    break;
                case 53:
                    st_winding = "YNy6";
                    break;

                //combination YNyn

                case 54:
                    st_winding = "YNyn0";
                    break;
                case 55:
                    st_winding = "YNyn6";
                    break;
                case 56:
                    st_winding = "YNa0";
                    break;
                case 57:
                    st_winding = "YNzn1";
                    break;
                case 58:
                    st_winding = "YNzn7";
                    break;
                case 59:
                    st_winding = "YNzn11";
                    break;

                //combination Zd

                case 60:
                    st_winding = "Zd0";
                    break;
                case 61:
                    st_winding = "Zy5";
                    break;
                case 62:
                    st_winding = "Zy11";
                    break;

                //combination ZNd

                case 63:
                    st_winding = "ZNd0";
                    break;
                case 64:
                    st_winding = "ZNd6";
                    break;
                case 65:
                    st_winding = "ZNy5";
                    break;
                case 66:
                    st_winding = "ZNy11";
                    break;
                case 67:
                    st_winding = "ZNa0";
                    break;

                // Unknown codes are not reported as an error; the caller only sees an empty name.
                default:
                    System.Console.WriteLine("Default case");
                    break;
            }
            return st_winding;
        }
            
        /// <summary>
        /// Builds one table per report, in the same order as the input array. Each table has three
        /// rows, one per phase, and the tap number appears only on the first row.
        /// </summary>
        public DataTable[] GetReportDataTables(report_type[] report)
        {
            DataTable[] data_Table = new DataTable[report.Length];
            int idx = 0;
            foreach (var rp in report)
            {
                DataTable detailDataTable = new DataTable();
                detailDataTable.Columns.Add("Tap", typeof(string));
                // The two unnamed columns hold the applied and the read connection labels;
                // DataTable gives them generated names, and they follow the H-Voltage and
                // X-Voltage columns in order.
                detailDataTable.Columns.Add(null, typeof(string));
                detailDataTable.Columns.Add("H-Voltage", typeof(string));
                detailDataTable.Columns.Add(null, typeof(string));
                detailDataTable.Columns.Add("X-Voltage", typeof(string));
                detailDataTable.Columns.Add("Ratio", typeof(string));
                detailDataTable.Columns.Add("Dev(%)", typeof(string));
                detailDataTable.Columns.Add("I (mA)", typeof(string));
                detailDataTable.Columns.Add("Ph shift", typeof(string));
                detailDataTable.Columns.Add("MBB", typeof(string));


                // The selected array is used directly for the three ratio cells below; ratio_type
                // 1 means t_ratio and any other value v_ratio.
                int[] ratio = new int[3];
                if (rp.ratio_type == 1) { ratio = rp.t_ratio; }
                else { ratio = rp.v_ratio; }

                // Row one pairs applied connection 0 with read connection 3; rows two and three
                // pair 1 with 4 and 2 with 5.
                detailDataTable.Rows.Add(rp.tested_tap,
                                          rp.connections[0],
                                          Get_Decimalpoint(rp.hv_applied_v[0], 4),
                                          rp.connections[3],
                                          Get_Decimalpoint(rp.lv_measured_v[0], 4),
                                          Get_Decimalpoint(ratio[0], 4),
                                          Get_Decimalpoint(rp.dev[0], 2),
                                          Get_Decimalpoint(rp.current[0], 3),
                                          Get_Decimalpoint(rp.angle[0], 2),
                                          Get_MBB(rp.mbb_tested, rp.continuity[0]));
                // A null Tap cell on the second and third rows leaves those cells empty, so the
                // tap shows once per table.
                detailDataTable.Rows.Add(null,
                           rp.connections[1],
                           Get_Decimalpoint(rp.hv_applied_v[1], 4),
                           rp.connections[4],
                           Get_Decimalpoint(rp.lv_measured_v[1], 4),
                           Get_Decimalpoint(ratio[1], 4),
                           Get_Decimalpoint(rp.dev[1], 2),
                           Get_Decimalpoint(rp.current[1], 3),
                           Get_Decimalpoint(rp.angle[1], 2),
                           Get_MBB(rp.mbb_tested, rp.continuity[1]));
                detailDataTable.Rows.Add(null,
                                          rp.connections[2],
                                          Get_Decimalpoint(rp.hv_applied_v[2], 4),
                                          rp.connections[5],
                                          Get_Decimalpoint(rp.lv_measured_v[2], 4),
                                          Get_Decimalpoint(ratio[2], 4),
                                          Get_Decimalpoint(rp.dev[2], 2),
                                          Get_Decimalpoint(rp.current[2], 3),
                                          Get_Decimalpoint(rp.angle[2], 2),
                                          Get_MBB(rp.mbb_tested, rp.continuity[2]));

                // idx follows the foreach position, so data_Table[k] belongs to report[k].
                data_Table[idx] = detailDataTable;
                ++idx;
            }

            return data_Table;
        }

        /// <summary>
        /// Groups reports by location, name, vector, serial and the year, month and day of the
        /// test. One representative per group is returned through distinctProductList, and the list
        /// holds one table array per group, built like GetReportDataTables.
        /// </summary>
        public List<DataTable[]> GetReportDataTables2(report_type[] report, ref List<report_type> distinctProductList)
        {
            // GroupBy keeps the order in which each key first appears, and First takes the
            // earliest record of each group, so distinctProductList[k] lines up with dt_list[k].
            distinctProductList = report.OfType<report_type>()
                .GroupBy(m => new { m.location, m.name, m.vector, m.serial, m.year, m.month, m.day })
                .Select(group => group.First())
                .ToList();

            List<DataTable[]> dt_list = new List<DataTable[]>();
            foreach (var dist_rp in distinctProductList)
            {
                // Records are collected again by comparing the same seven fields, and Where keeps
                // report order, so each group's tables follow the order of the input array.
                var current_rp = report.Where(x => 
                x.location.Equals(dist_rp.location) &&
                x.name.Equals( dist_rp.name)&&
                x.serial.Equals (dist_rp.serial)&&
                x.vector.Equals(dist_rp.vector)&&
                x.year.Equals(dist_rp.year)&&
                x.month.Equals(dist_rp.month)&&
                x.day.Equals(dist_rp.day)).ToList();

                // The array is sized to the group, so a group of four records yields four
                // three-row tables.
                DataTable[] data_Table = new DataTable[current_rp.Count];
                int tabIndxe = 0;
                foreach (var rp in current_rp)
                {
                    DataTable detailDataTable = new DataTable();
                    detailDataTable.Columns.Add("Tap", typeof(string));
                    detailDataTable.Columns.Add(null, typeof(string));
                    detailDataTable.Columns.Add("H-Voltage", typeof(string));
                    detailDataTable.Columns.Add(null, typeof(string));
                    detailDataTable.Columns.Add("X-Voltage", typeof(string));
                    detailDataTable.Columns.Add("Ratio", typeof(string));
                    detailDataTable.Columns.Add("Dev(%)", typeof(string));
                    detailDataTable.Columns.Add("I (mA)", typeof(string));
                    detailDataTable.Columns.Add("Ph shift", typeof(string));
                    detailDataTable.Columns.Add("MBB", typeof(string));


                    int[] ratio = new int[3];
                    if (rp.ratio_type == 1) { ratio = rp.t_ratio; }
                    else { ratio = rp.v_ratio; }

                    detailDataTable.Rows.Add(rp.tested_tap,
                                              rp.connections[0],
                                              Get_Decimalpoint(rp.hv_applied_v[0], 4),
                                              rp.connections[3],
                                              Get_Decimalpoint(rp.lv_measured_v[0], 4),
                                              Get_Decimalpoint(ratio[0], 4),
                                              Get_Decimalpoint(rp.dev[0], 2),
                                              Get_Decimalpoint(rp.current[0], 3),
                                              Get_Decimalpoint(rp.angle[0], 2),
                                              Get_MBB(rp.mbb_tested, rp.continuity[0]));
                    detailDataTable.Rows.Add(null,
                               rp.connections[1],
                               Get_Decimalpoint(rp.hv_applied_v[1], 4),
                               rp.connections[4],
                               Get_Decimalpoint(rp.lv_measured_v[1], 4),
                               Get_Decimalpoint(ratio[1], 4),
                               Get_Decimalpoint(rp.dev[1], 2),
                               Get_Decimalpoint(rp.current[1], 3),
                               Get_Decimalpoint(rp.angle[1], 2),
                               Get_MBB(rp.mbb_tested, rp.continuity[1]));
                    detailDataTable.Rows.Add(null,
                                              rp.connections[2],
                                              Get_Decimalpoint(rp.hv_applied_v[2], 4),
                                              rp.connections[5],
                                              Get_Decimalpoint(rp.lv_measured_v[2], 4),
                                              Get_Decimalpoint(ratio[2], 4),
                                              Get_Decimalpoint(rp.dev[2], 2),
                                              Get_Decimalpoint(rp.current[2], 3),
                                              Get_Decimalpoint(rp.angle[2], 2),
                                              Get_MBB(rp.mbb_tested, rp.continuity[2]));
                    data_Table[tabIndxe] = detailDataTable;
                    tabIndxe++;                        
                }
                dt_list.Add(data_Table);                    
            }
            return dt_list;
        }

        /// <summary>
        /// Returns a one-element array holding a sample table with literal strings in the same
        /// ten-column layout. It does not touch the device.
        /// </summary>
        public DataTable[] GetReportDataTables_test()
        {
            DataTable[] data_Table = new DataTable[1];
            int idx = 0;

            DataTable detailDataTable = new DataTable();
            detailDataTable.Columns.Add("Tap", typeof(string));
            detailDataTable.Columns.Add(null, typeof(string));
            detailDataTable.Columns.Add("H-Voltage", typeof(string));
            detailDataTable.Columns.Add(null, typeof(string));
            detailDataTable.Columns.Add("X-Voltage", typeof(string));
            detailDataTable.Columns.Add("Ratio", typeof(string));
            detailDataTable.Columns.Add("Dev(%)", typeof(string));
            detailDataTable.Columns.Add("I (mA)", typeof(string));
            detailDataTable.Columns.Add("Ph shift", typeof(string));
            detailDataTable.Columns.Add("MBB", typeof(string));


            detailDataTable.Rows.Add("1",
                                      "21.12",
                                     "21.12",
                                     "21.12",
                                     "21.12",
                                     "21.12",
                                     "241.12",
                                     "21.12",
                                     "21.12",
                                     "off");
            detailDataTable.Rows.Add(null,
                      "21.12",
                      "21.12",
                      "21.12",
                      "21.12",
                      "21.12",
                      "-21.12",
                      "-21.12",
                      "21.12",
                      "off");
            detailDataTable.Rows.Add(null,
                                      "21.12",
                                      "21.12",
                                      "21.12",
                                      "21.12",
                                      "21.12",
                                      "2515511.12",
                                      "2144441.02",
                                      "21.12",
                                      "off");

            data_Table[idx] = detailDataTable;
            ++idx;

            return data_Table;
        }

        /// <summary>
        /// Sends command 10102 with a byte-sized range and reads the reply with the plain reader.
        /// On a zero status it copies the payload into deviceModel, one char per byte, in the same
        /// way as Read_Device_Model2.
        /// </summary>
        public void Read_Report_number_Byte(HidDevice device,ref String deviceModel,ref int  ErrNom, byte fromNumber,byte toNumber)
        {
            ErrNom = Error_Response.ErrNone;
            deviceModel = "";
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            int commandCode = 10102;           
            int FrameLen = constant_command_frame_len + 4; 
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
                 
            // The arguments are bytes, so fromNumber/256 and toNumber/256 are always 0 and the
            // high bytes go out as zero; only ranges from 0 to 255 can be expressed.
            commandFrame[frame_data_offset+0] = Convert.ToByte(fromNumber/256);
            commandFrame[frame_data_offset+1] = Convert.ToByte(fromNumber%256);
            commandFrame[frame_data_offset+2] = Convert.ToByte(toNumber/256);
            commandFrame[frame_data_offset+3] = Convert.ToByte(toNumber%256);
        
            // The checksum and terminator follow the four data bytes at explicit offsets.
            commandFrame[frame_data_offset+ 4] = calculate_checksum(commandFrame);
            commandFrame[frame_data_offset+ 4 + 1] = Terminator_H11;

            if (write_usb(commandFrame))
            {

                int ResponseTimeout = Error_Response.ErrNone;
                byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);

                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    if (received_buffer[indexno] == 0)
                    {
                        byte[] ReceivedData = get_Receive_Data(commandFrame, received_buffer);
                        USB_report_type k = new USB_report_type();
                        k.array = ReceivedData;

                        for (var i = 0; i < ReceivedData.Length; i++)
                        {
                            deviceModel = deviceModel + Convert.ToChar(ReceivedData[i]);
                        }
                    }
                    else { ErrNom = Error_Response.Err_Execute; }
                }
                else { ErrNom = ResponseTimeout; }
            }
            else { ErrNom = Error_Response.Err_Stream_Write; }
        }
        /// <summary>
        /// Sends command 10103 with seven data bytes, the year in two bytes and then month, day,
        /// hour, minute and second. Only the reply's status byte is checked.
        /// </summary>
        public void Set_DateTime(HidDevice device,ref int ErrNom,int year,int month,int day,int hour,int minute,int second)
        {
            ErrNom = Error_Response.ErrNone;
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            int commandCode =10103;
            // Seven extra bytes cover the two year bytes and the five single-byte fields.
            int FrameLen = constant_command_frame_len + 7; 
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
                 
            // The year is split high byte first: 300 becomes 1 and 44. Convert.ToByte throws
            // OverflowException for any part outside 0 to 255, such as a month of 300, so that
            // case ends in an exception rather than an ErrNom code.
            commandFrame[frame_data_offset+0] = Convert.ToByte(year/256);  
            commandFrame[frame_data_offset+1] = Convert.ToByte(year%256);  
            commandFrame[frame_data_offset+2] = Convert.ToByte(month);  
            commandFrame[frame_data_offset+3] = Convert.ToByte(day);  
            commandFrame[frame_data_offset+4] = Convert.ToByte(hour);  
            commandFrame[frame_data_offset+5] = Convert.ToByte(minute);  
            commandFrame[frame_data_offset+6] = Convert.ToByte(second);  
        
            // The checksum goes after the last data byte, at offset 7, and the terminator one byte
            // later.
            commandFrame[frame_data_offset+ 7] = calculate_checksum(commandFrame);
            commandFrame[frame_data_offset+ 7 + 1] = Terminator_H11;

            if (write_usb(commandFrame))
            {

                int ResponseTimeout = Error_Response.ErrNone;
                byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);

                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    // No payload is read back; a non-zero status becomes Err_Execute and otherwise
                    // ErrNom stays ErrNone.
                    if (received_buffer[indexno] != 0)
                    {
                        ErrNom = Error_Response.Err_Execute;
                    }
                }
                else { ErrNom = ResponseTimeout; }
            }
            else { ErrNom = Error_Response.Err_Stream_Write; }
        }
                /// <summary>
                /// Sends command 10104 to delete the reports in a range, encoded high byte first
                /// like the read command. deviceModel is only cleared and never filled.
                /// </summary>
                public void Delete_Report_number(HidDevice device,ref String deviceModel,ref int  ErrNom, int fromNumber,int toNumber)
        {
            ErrNom = Error_Response.ErrNone;
            deviceModel = "";
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            int commandCode =10104;           
            int FrameLen = constant_command_frame_len + 4; 
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
                 
            // Convert.ToByte throws OverflowException when fromNumber or toNumber is negative or
            // above 65535: 70000/256 is 273, which does not fit a byte.
            commandFrame[frame_data_offset+0] = Convert.ToByte(fromNumber/256);
            commandFrame[frame_data_offset+1] = Convert.ToByte(fromNumber%256);
            commandFrame[frame_data_offset+2] = Convert.ToByte(toNumber/256);
            commandFrame[frame_data_offset+3] = Convert.ToByte(toNumber%256);
        
            commandFrame[frame_data_offset+ 4] = calculate_checksum(commandFrame);
            commandFrame[frame_data_offset+ 4 + 1] = Terminator_H11;

            if (write_usb(commandFrame))
            {
                int ResponseTimeout = Error_Response.ErrNone;
                byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);
                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    if (received_buffer[indexno] != 0) {ErrNom = Error_Response.Err_Execute;}
                }
                else { ErrNom = ResponseTimeout;}
            }
            else { ErrNom = Error_Response.Err_Stream_Write; }
        }

        /// <summary>
        /// Sends command 10105 with no data bytes and checks only the status byte of the reply.
        /// deviceModel is only cleared.
        /// </summary>
        public void Delete_All_Report(HidDevice device, ref String deviceModel,ref int  ErrNom)
        {
            ErrNom = Error_Response.ErrNone;
            deviceModel = "";
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;

            int commandCode =10105;
            int FrameLen = constant_command_frame_len; 
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
                 
            // With no data bytes, frame_data_offset itself takes the checksum and the next byte
            // the terminator.
            commandFrame[frame_data_offset+0] = calculate_checksum(commandFrame);               
            commandFrame[frame_data_offset+ 1] = Terminator_H11;

            if (write_usb(commandFrame))
            {
                int ResponseTimeout = Error_Response.ErrNone;
                byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);
                if (ResponseTimeout == Error_Response.ErrNone)
                {
                    int indexno = frame_data_offset + 1;
                    if (received_buffer[indexno] != 0) {ErrNom = Error_Response.Err_Execute;}
                }
                else { ErrNom = ResponseTimeout;}
            }
            else { ErrNom = Error_Response.Err_Stream_Write; }
        }
        /// <summary>
        /// Sends the model command 10100 but reads a large raw reply with Read_Usb_Received15 and a
        /// fixed length. The unparsed buffer is handed back through output, and no status byte or
        /// payload is checked. The Label and ProgressBar arguments are taken by ref.
        /// </summary>
        public void Read_Device_Model5(HidDevice device,ref String deviceModel,ref int  ErrNom,
            ref Label from,ref Label total,ref ProgressBar progressBar1,ref byte[] output)
        {
            ErrNom = Error_Response.ErrNone;
            deviceModel = "";
            Check_Device_Connection(device,ref ErrNom);
            Thread.Sleep(300);
            if (ErrNom != Error_Response.ErrNone) return;
            
            int commandCode = 10100;
           
            int FrameLen = constant_command_frame_len;
            byte[] commandFrame = Prepare_frame_part(FrameLen, commandCode);
            
            commandFrame[frame_checksum_offset] = calculate_checksum(commandFrame);
            commandFrame[frame_terminator_offset] = Terminator_H11;

            if (write_usb(commandFrame))
            {
              int ResponseTimeout =Error_Response.ErrNone;                
             byte[] received_buffer = Read_Usb_Received15(ref ResponseTimeout,0x9C400);
               // output is assigned before the timeout test, so the caller receives the buffer
               // even when ResponseTimeout reports an error.
               output=received_buffer;
                if (ResponseTimeout != Error_Response.ErrNone) {ErrNom = ResponseTimeout;}
            }
            else
            {
                ErrNom = Error_Response.Err_Stream_Write;
            }
        }
        /// <summary>
        /// Sends command 11002 and returns the LCD contrast byte from the reply. Unlike the other
        /// commands here, it has no pause after the connection check.
        /// </summary>
        public void Read_LCD_Contrast(HidDevice device,ref int Contrast,ref int ErrNom)
        {
           ErrNom = Error_Response.ErrNone;
           Contrast = 0;
           Check_Device_Connection(device,ref ErrNom);
           if (ErrNom != Error_Response.ErrNone) return;
            
           int commandCode =11002;
           int FrameLen =constant_command_frame_len ; 
           byte[] commandFrame = Prepare_frame_part(FrameLen,commandCode);
           commandFrame[frame_checksum_offset] = calculate_checksum(commandFrame);    
           commandFrame[frame_terminator_offset] = Terminator_H11; 
            
           if (write_usb(commandFrame))
           {
               int ResponseTimeout = Error_Response.ErrNone;                
               byte[] received_buffer = Read_Usb_Received(ref ResponseTimeout);
               if (ResponseTimeout == Error_Response.ErrNone) 
               {
                   // The validator writes its error code into ResponseTimeout, and that code is
                   // copied into ErrNom when validation fails.
                   if (check_Data_Receive_Validate(commandFrame, received_buffer, ref ResponseTimeout)==true)
                  {
                    int  indexno=frame_data_offset+1;
                      if (received_buffer[indexno]==0)
                      {
                          // The contrast value sits right after the status byte, at
                          // frame_data_offset + 2; Contrast stays 0 whenever any check fails.
                          Contrast = received_buffer[frame_data_offset+1 +1];
                      }
                     else {ErrNom = Error_Response.Err_Execute; }
                  }
                  else {ErrNom = ResponseTimeout;}
               }
               else {ErrNom = ResponseTimeout;}
           }
           else
           {   ErrNom = Error_Response.Err_Stream_Write;}
        }
    }
}
