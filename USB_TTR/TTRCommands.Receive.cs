/*
 * Reads device responses from the shared HidSharp stream and decodes fixed-layout test report
 * records into report_type objects. The read methods collect reports of packet_Size + 1 bytes.
 * They keep the first report whole, report ID included, and append only the payload of later ones.
 * They stop after a packet count taken from the first report's length field, from an expected file
 * size or from a fixed limit; the Bulk variant instead copies exactly the byte count its header
 * gives. Failures set the ref Err code and return a one-byte array. Record decoding picks a 244-
 * or 252-byte layout from the firmware number in the device model string.
 */
using HidSharp;
using System;
using System.Linq;
using System.Windows.Forms;



namespace USB_TTR
{
    public partial class TTRCommands
    {
        /// <summary>
        /// Every read method below wraps this stream in a using block, so it is disposed when that
        /// read returns, on success or on error, and must be opened anew before the next read.
        /// </summary>
        HidStream stream;
        byte Def_NodeID = 0xF1;
        byte frame_header_offset = 0; // offset for header for 7 bytes for RESP_CMD_ERR
        /// <summary>
        /// Counts every non-empty report read by the methods here, across calls; they only ever
        /// increment it.
        /// </summary>
        int total_received_packet = 0;
        public int start_Th = 0;
        /// <summary>
        /// Byte length of a record from firmware NewReportFirmwareVersion (204) onward: the legacy
        /// 244 bytes, plus four bytes inserted at offset 164, plus a four-byte value at 248.
        /// </summary>
        public const int ReportRecordSize = 252;
        /// <summary>
        /// Record length before firmware 204; its last field, v_ratio, ends at byte 243.
        /// </summary>
        public const int LegacyReportRecordSize = 244;
        /// <summary>
        /// Firmware threshold: values at or above it select the 252-byte layout with float HV/LV
        /// and calibration fields.
        /// </summary>
        public const int NewReportFirmwareVersion = 204;

        /// <summary>
        /// Extracts the three digits right after the TTR10F prefix of a model string as the
        /// firmware number that picks the report layout. NUL, space, CR, LF and tab are trimmed
        /// from both ends first, and the prefix match ignores case, so ttr10f204 followed by a NUL
        /// gives 204; anything after the three digits is ignored. Returns false with
        /// firmwareVersion 0 for null or empty input, a different prefix, fewer than three
        /// characters after the prefix, or a non-digit among them, as in TTR10F2A4.
        /// </summary>
        public static bool TryGetReportFirmwareVersion(string deviceModel, out int firmwareVersion)
        {
            firmwareVersion = 0;

            if (string.IsNullOrEmpty(deviceModel))
            {
                return false;
            }

            string normalizedModel = deviceModel.Trim(new[] { '\0', ' ', '\r', '\n', '\t' });
            if (!normalizedModel.StartsWith("TTR10F", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            int suffixStartIndex = "TTR10F".Length;
            // The suffix is exactly three characters, so results range from 0 to 999, the same
            // range GetReportRecordSize accepts.
            int suffixEndIndex = suffixStartIndex + 3;
            if (normalizedModel.Length < suffixEndIndex)
            {
                return false;
            }

            // Checking each character against 0-9 rejects signs, spaces and non-ASCII digits
            // before parsing; with NumberStyles.None the parse of three ASCII digits then always
            // succeeds.
            for (int i = suffixStartIndex; i < suffixEndIndex; i++)
            {
                if (normalizedModel[i] < '0' || normalizedModel[i] > '9')
                {
                    return false;
                }
            }

            return int.TryParse(normalizedModel.Substring(suffixStartIndex, 3), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out firmwareVersion);
        }

        /// <summary>
        /// Maps a firmware number to the record length getreport_type requires: 0 to 203 gives 244,
        /// 204 to 999 gives 252, and any value outside 0 to 999 throws ArgumentOutOfRangeException.
        /// </summary>
        public static int GetReportRecordSize(int firmwareVersion)
        {
            if (firmwareVersion < 0 || firmwareVersion > 999)
            {
                throw new ArgumentOutOfRangeException(nameof(firmwareVersion));
            }

            return firmwareVersion < NewReportFirmwareVersion ? LegacyReportRecordSize : ReportRecordSize;
        }

        /// <summary>
        /// Decodes the legacy record layout by hand and checks no length, so data must hold at
        /// least 244 bytes or an IndexOutOfRangeException is raised. Multi-byte values are
        /// little-endian, with the high byte taken from the higher index. Unlike getreport_type, it
        /// allocates fresh arrays for every array field and leaves the calib fields unset.
        /// </summary>
        public report_type getreport_type_050903(byte[] data)
        {
            report_type body = new report_type();
            byte[] U_DM = new byte[2];
            byte[] continuity = new byte[3];
            byte[] tapTest = new byte[3];


            // Bytes 0 to 4 are month, day, hour, minute and second; the year is stored separately
            // at 106-107.
            body.month = data[0];
            body.day = data[1];
            body.hour = data[2];
            body.minute = data[3];
            body.second = data[4];
            // Four 21-byte text fields follow back to back at offsets 5, 26, 47 and 68. Each byte
            // becomes one char with the same code value, and padding bytes such as NUL stay in the
            // string.
            for (int j = 0; j < 21; j++)
            {
                body.name = body.name + ((char)data[5 + j]).ToString();                
            }
            for (int j = 0; j < 21; j++)
            {
                body.location = body.location + ((char)data[5 + 21 + j]).ToString();
            }
            for (int j = 0; j < 21; j++)
            {
                body.manufacturer = body.manufacturer + ((char)data[5 + 21+21 + j]).ToString();
            }
            for (int j = 0; j < 21; j++)
            {
                body.serial = body.serial + ((char)data[5 + 21 + 21 + 21 + j]).ToString();
            }
            // Single-byte settings occupy bytes 89 to 104; byte 105 is not read.
            body.tc_time = data[89];
            body.vector = data[90];
            body.test_volt = data[91];
            body.mbb_tested = data[92];
            continuity[0] = data[93];
            continuity[1] = data[94];
            continuity[2] = data[95];
            body.continuity = continuity;
            body.mbb_set = data[96];
            body.taps = data[97];
            tapTest[0] = data[98];
            tapTest[1] = data[99];
            tapTest[2] = data[100];
            body.nomi_tap = tapTest;
            body.tested_tap = data[101];
            body.high_tap = data[102];
            body.ratio_type = data[103];
            body.tc_type = data[104];

            U_DM[0] = data[107];
            U_DM[1] = data[106];
            UInt16 x = 0;
            // Little-endian 16-bit year: byte 106 = 0x34 and byte 107 = 0x12 give 0x1234 = 4660.
            x = (UInt16)((data[107] << 8) + data[106]);
            body.year = x;
            short[] ang = new short[3];
            // The sum is cast to short, so values above 32767 wrap to negatives: 0xFE at 108 and
            // 0xFF at 109 give 0xFFFE, read as -2. Bytes 114-115 are skipped before current starts
            // at 116.
            ang[0] = (short)((data[109] << 8) + data[108]);
            ang[1] = (short)((data[111] << 8) + data[110]);
            ang[2] = (short)((data[113] << 8) + data[112]);
            body.angle = ang;

            int[] cur = new int[3];
            // Each 32-bit value is assembled low byte first; a high byte of 0x80 or more yields a
            // negative int.
            cur[0] = (data[119] << 24) | (data[118] << 16) | (data[117] << 8) | (data[116]);
            cur[1] = (data[123] << 24) | (data[122] << 16) | (data[121] << 8) | (data[120]);
            cur[2] = (data[127] << 24) | (data[126] << 16) | (data[125] << 8) | (data[124]);
            body.current = cur;

            int[] hv = new int[3];
            hv[0] = (data[131] << 24) | (data[130] << 16) | (data[129] << 8) | (data[128]);
            hv[1] = (data[135] << 24) | (data[134] << 16) | (data[133] << 8) | (data[132]);
            hv[2] = (data[139] << 24) | (data[138] << 16) | (data[137] << 8) | (data[136]);           
            body.hv_applied_v = hv;

            int[] lvm = new int[3];
            lvm[0] = (data[143] << 24) | (data[142] << 16) | (data[141] << 8) | (data[140]);
            lvm[1] = (data[147] << 24) | (data[146] << 16) | (data[145] << 8) | (data[144]);
            lvm[2] = (data[151] << 24) | (data[150] << 16) | (data[149] << 8) | (data[148]);
            body.lv_measured_v = lvm;
            int hvv, lvv, taddv;
            // In this layout HV, LV and tap deviation are 32-bit integers at 152, 156 and 160.
            hvv = (data[155] << 24) | (data[154] << 16) | (data[153] << 8) | (data[152]);
            lvv = (data[159] << 24) | (data[158] << 16) | (data[157] << 8) | (data[156]);
            taddv = (data[163] << 24) | (data[162] << 16) | (data[161] << 8) | (data[160]);
            body.hv = hvv;
            body.lv = lvv;
            body.tap_dev = taddv;

            // Six 8-character connection strings fill bytes 164 to 211; string j starts at 164 +
            // 8j, so the last one begins at 204.
            string[] connections = new string[6];
            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 8; i++)
                {
                    connections[j] = connections[j] + ((char)data[164 + i + j * 8]).ToString();
                }
            }
            body.connections = connections;
            short[] dev = new short[3];
            // Deviations are three signed 16-bit values at 212-217; bytes 218-219 are not read,
            // and the ratio arrays start at 220.
            dev[0] = (short)((data[213] << 8) + data[212]);
            dev[1] = (short)((data[215] << 8) + data[214]);
            dev[2] = (short)((data[217] << 8) + data[216]);
            body.dev = dev;

            int[] tratio = new int[3];
            tratio[0] = (data[223] << 24) | (data[222] << 16) | (data[221] << 8) | (data[220]);
            tratio[1] = (data[227] << 24) | (data[226] << 16) | (data[225] << 8) | (data[224]);
            tratio[2] = (data[231] << 24) | (data[230] << 16) | (data[229] << 8) | (data[228]);
            body.t_ratio = tratio;

            int[] Vratio = new int[3];
            // v_ratio ends at byte 243, which is why this layout needs 244 bytes.
            Vratio[0] = (data[235] << 24) | (data[234] << 16) | (data[233] << 8) | (data[232]);
            Vratio[1] = (data[239] << 24) | (data[238] << 16) | (data[237] << 8) | (data[236]);
            Vratio[2] = (data[243] << 24) | (data[242] << 16) | (data[241] << 8) | (data[240]);
            body.v_ratio = Vratio;

            return body;

        }

        /// <summary>
        /// Decodes with the firmware-204 layout, so data must be at least 252 bytes long.
        /// </summary>
        public report_type getreport_type(byte[] data)
        {
            return getreport_type(data, NewReportFirmwareVersion);
        }

        /// <summary>
        /// Decodes a record whose layout depends on the firmware number. GetReportRecordSize
        /// validates that number and sets the minimum length, and the length is checked before any
        /// byte is read; extra bytes are ignored. BitConverter follows the host's byte order, which
        /// matches this little-endian layout on little-endian machines. Array fields of body are
        /// written element by element, so report_type must already provide them allocated, with
        /// three elements each and six for connections.
        /// </summary>
        public report_type getreport_type(byte[] data, int firmwareVersion)
        {
            int expectedLength = GetReportRecordSize(firmwareVersion);
            bool hasNewCalibrationLayout = firmwareVersion >= NewReportFirmwareVersion;

            // Null or short data throws ArgumentException naming the required length, before body
            // is created.
            if (data == null || data.Length < expectedLength)
            {
                throw new ArgumentException("Invalid report data. Expected at least " + expectedLength + " bytes.");
            }

            report_type body = new report_type();

            body.month = data[0];
            body.day = data[1];
            body.hour = data[2];
            body.minute = data[3];
            body.second = data[4];

            // One loop fills the four 21-character text fields at 5, 26, 47 and 68 together,
            // mapping each byte to the char with the same value.
            for (int j = 0; j < 21; j++)
            {
                body.name += ((char)data[5 + j]).ToString();
                body.location += ((char)data[26 + j]).ToString();
                body.manufacturer += ((char)data[47 + j]).ToString();
                body.serial += ((char)data[68 + j]).ToString();
            }

            body.tc_time = data[89];
            body.vector = data[90];
            body.test_volt = data[91];
            body.mbb_tested = data[92];

            for (int i = 0; i < 3; i++)
            {
                body.continuity[i] = data[93 + i];
            }

            body.mbb_set = data[96];
            body.taps = data[97];

            for (int i = 0; i < 3; i++)
            {
                body.nomi_tap[i] = data[98 + i];
            }

            body.tested_tap = data[101];
            body.high_tap = data[102];
            body.ratio_type = data[103];
            body.tc_type = data[104];

            // Byte 105 is skipped; the year is the unsigned 16-bit value at 106-107.
            body.year = BitConverter.ToUInt16(data, 106);

            for (int i = 0; i < 3; i++)
            {
                // Three signed 16-bit angles sit at 108, 110 and 112; bytes 114-115 are skipped
                // before current starts at 116.
                body.angle[i] = BitConverter.ToInt16(data, 108 + i * 2);
            }

            for (int i = 0; i < 3; i++)
            {
                body.current[i] = BitConverter.ToInt32(data, 116 + i * 4);
            }

            for (int i = 0; i < 3; i++)
            {
                body.hv_applied_v[i] = BitConverter.ToInt32(data, 128 + i * 4);
            }

            for (int i = 0; i < 3; i++)
            {
                body.lv_measured_v[i] = BitConverter.ToInt32(data, 140 + i * 4);
            }

            // From firmware 204, HV and LV at 152 and 156 are single-precision floats. A 32-bit
            // calibration value then sits at 164, where the legacy layout starts the connection
            // strings, and calib2 takes the last four bytes, 248-251. Older records hold HV and LV
            // as integers and carry no calibration values, so both calib fields become 0.
            if (hasNewCalibrationLayout)
            {
                body.hv = BitConverter.ToSingle(data, 152);
                body.lv = BitConverter.ToSingle(data, 156);
                body.calib = BitConverter.ToInt32(data, 164);
                body.calib2 = BitConverter.ToInt32(data, 248);
            }
            else
            {
                body.hv = BitConverter.ToInt32(data, 152);
                body.lv = BitConverter.ToInt32(data, 156);
                body.calib = 0;
                body.calib2 = 0;
            }

            // tap_dev is at 160 in both layouts, between the HV/LV pair and the calibration word.
            body.tap_dev = BitConverter.ToInt32(data, 160);

            // Every field after the calibration word moves four bytes later in the new layout.
            // Connections start at 168 instead of 164, dev at 216, t_ratio at 224 and v_ratio at
            // 236, ending at 247 just before calib2.
            int trailingShiftBytes = hasNewCalibrationLayout ? 4 : 0;

            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 8; i++)
                {
                    body.connections[j] += ((char)data[164 + trailingShiftBytes + i + j * 8]).ToString();
                }
            }

            for (int i = 0; i < 3; i++)
            {
                body.dev[i] = BitConverter.ToInt16(data, 212 + trailingShiftBytes + i * 2);
            }

            for (int i = 0; i < 3; i++)
            {
                body.t_ratio[i] = BitConverter.ToInt32(data, 220 + trailingShiftBytes + i * 4);
            }

            for (int i = 0; i < 3; i++)
            {
                body.v_ratio[i] = BitConverter.ToInt32(data, 232 + trailingShiftBytes + i * 4);
            }

            return body;
        }


        /// <summary>
        /// Reads a multi-packet response whose packet count comes from the first report, into a
        /// buffer sized from numberBytes. The size is numberBytes plus one packet, rounded up to
        /// whole packets, plus one byte for the report ID. If packet_Size were 64, numberBytes 100
        /// gives 164 bytes, 3 packets and a 193-byte buffer. The buffer is returned at full size
        /// with unused bytes left zero; on a read exception Err is set and a one-byte array is
        /// returned instead.
        /// </summary>
        public byte[] Read_Usb_Received(ref int Err, int numberBytes)
        {
            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            // The extra packet makes room for the first report, which is stored together with its
            // header bytes.
            long bufferSize = numberBytes + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) !=0 )
            {
                packets += 1;
            }

            byte[] buffer = new byte[(packets * packet_Size) + 1];

            int received = 0;
            int temp = 0;
            int to_received_packets = 1;
            using (stream)
            {
                int Len = 0;
               
                while (flag)
                {
                    // Each read asks for packet_Size + 1 bytes: the report ID at index 0 plus one
                    // packet of payload.
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        // ReadTimeout is set again before every read. A TimeoutException maps to
                        // ERROR_Receive_TIMEOUT and any other exception to Err_Stream_Read, and
                        // either ends the read at once.
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        // The first report is copied whole, report ID included, so buffer[1]
                        // onward holds the header and buffer[2..3] the length.
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            // The little-endian length in report bytes 2 and 3 sets the packet
                            // count, rounded up. With a length of 130 and 64-byte packets, 130 /
                            // 64 is 2 remainder 2, so 3 packets are expected.
                            if ((report[2] + report[3] * 256) % packet_Size > 0)
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size + 1;
                            }
                            else
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size;
                            }
                            // After the loop i equals packet_Size + 1, so later payloads are
                            // appended right after the first report.
                            temp = i;
                        }
                        else
                        {
                            // A device length that needs more room than the buffer planned from
                            // numberBytes is stopped here, before anything is written past the
                            // end, with ErrLen_Format.
                            if (temp + packet_Size > buffer.Length)
                            {
                                Err = Error_Response.ErrLen_Format; return err;
                            }
                            // Later reports contribute only bytes 1 to packet_Size; their report
                            // ID is dropped.
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        // The read ends on the packet count rather than a byte count, so the whole
                        // last packet, padding included, is copied.
                        if (received == to_received_packets)
                        {
                            flag = false;
                        }


                    }
                    else
                    {
                        // A zero-length read ends the loop, and the bytes collected so far are
                        // returned with Err still ErrNone.
                        flag = false;
                    }
                }

            }

            return buffer;
        }


        /// <summary>
        /// Performs the same read as the numberBytes overload while showing progress. txttottal
        /// shows numberBytes, txtfrom the bytes collected so far, and the bar advances one step per
        /// packet. Application.DoEvents runs pending window messages between packets so the
        /// controls repaint during the blocking reads, which also lets other UI events run in the
        /// middle of the read.
        /// </summary>
        public byte[] Read_Usb_Received(ref int Err, int numberBytes, ref Label txtfrom, ref Label txttottal, ref ProgressBar progbar)
        {
            progbar.Value = 0;
            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            long bufferSize = numberBytes + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) != 0)
            {
                packets += 1;
            }

            long BufferSize = packets * packet_Size;
            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            int to_received_packets = 1;

            double dd = numberBytes;
            txttottal.Text = dd.ToString();
            txttottal.Invalidate();
            txttottal.Update();
            txttottal.Refresh();
            Application.DoEvents();

            // BufferSize is packets * packet_Size, so step equals packet_Size and the bar maximum
            // equals BufferSize. Each non-final packet adds one step, and the final packet jumps
            // straight to the maximum.
            int step = Convert.ToInt32(BufferSize / packets);
            int slmaxi = step * Convert.ToInt32(packets);
            progbar.Maximum = slmaxi;

            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            if ((report[2] + report[3] * 256) % packet_Size > 0)
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size + 1;
                            }
                            else
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size;
                            }
                            temp = i;
                        }
                        else
                        {
                            if (temp + packet_Size > buffer.Length)
                            {
                                Err = Error_Response.ErrLen_Format; return err;
                            }
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        // temp counts the bytes stored, including the report ID and the first
                        // header, so it is capped at numberBytes for display.
                        int slFrom = temp;
                        if (slFrom > numberBytes) { slFrom = numberBytes; }
                        txtfrom.Text = slFrom.ToString();
                        txtfrom.Invalidate();
                        txtfrom.Update();

                        if (received == to_received_packets)
                        {
                            flag = false;
                            progbar.Value = slmaxi;
                            progbar.Invalidate();
                            progbar.Update();
                            progbar.Refresh();
                            // break leaves the loop at once, skipping the DoEvents call of the
                            // else branch.
                            break;
                        }
                        else
                        {
                            progbar.Value = progbar.Value + step;
                            progbar.Invalidate();
                            progbar.Update();
                            progbar.Refresh();
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }

            }
            return buffer;
        }


        /// <summary>
        /// Same as the numberBytes read, but with only the progress bar: its maximum is packets *
        /// packet_Size in steps of packet_Size, and it is set to the maximum when the last expected
        /// packet arrives.
        /// </summary>
        public byte[] Read_Usb_Received(ref int Err, int numberBytes, ref ProgressBar progbar)
        {
            progbar.Value = 0;
            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            long bufferSize = numberBytes + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) != 0)
            {
                packets += 1;
            }

            long BufferSize = packets * packet_Size;
            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            int to_received_packets = 1;

            // Processes pending window messages once so the reset bar value is painted before the
            // reading starts.
            Application.DoEvents();

            int step = Convert.ToInt32(BufferSize / packets);
            int slmaxi = step * Convert.ToInt32(packets);
            progbar.Maximum = slmaxi;

            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            if ((report[2] + report[3] * 256) % packet_Size > 0)
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size + 1;
                            }
                            else
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size;
                            }
                            temp = i;
                        }
                        else
                        {
                            if (temp + packet_Size > buffer.Length)
                            {
                                Err = Error_Response.ErrLen_Format; return err;
                            }
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                            progbar.Value = slmaxi;
                            progbar.Invalidate();
                            progbar.Update();
                            progbar.Refresh();
                            break;
                        }
                        else
                        {
                            progbar.Value = progbar.Value + step;
                            progbar.Invalidate();
                            progbar.Update();
                            progbar.Refresh();
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        flag = false;
                    }

                }

            }
            return buffer;
        }

        /// <summary>
        /// Reads a length-prefixed response into a buffer of the class-level BufferSize rather than
        /// one derived from a byte count. The packet count still comes from the length in the first
        /// report, and ErrLen_Format is returned if the payload would not fit. BufferSize must be
        /// at least packet_Size + 1 for the first report to fit.
        /// </summary>
        public byte[] Read_Usb_Received(ref int Err, ref Label txtfrom, ref Label txttottal, ref ProgressBar progbar)
        {
            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;


            byte[] buffer = new byte[BufferSize];

            int received = 0;
            int temp = 0;
            int to_received_packets = 1;


            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }

                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            if ((report[2] + report[3] * 256) % packet_Size > 0)
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size + 1;
                            }
                            else
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size;
                            }
                            temp = i;
                        }
                        else
                        {
                            if (temp + packet_Size > buffer.Length)
                            {
                                Err = Error_Response.ErrLen_Format; return err;
                            }
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                            break;
                        }

                    }
                    else
                    {
                        flag = false;
                    }


                }

            }
            return buffer;
        }


        /// <summary>
        /// Reads a response of known size fSize, fixing the packet count up front from fSize plus
        /// one packet, rounded up, instead of from a length field. The first report is stored whole
        /// and each later one adds packet_Size bytes, which exactly fills packets * packet_Size + 1
        /// bytes, so no bounds check is needed. With 64-byte packets and fSize 100 that means 3
        /// packets, a 193-byte buffer and 165 bytes returned.
        /// </summary>
        public byte[] Read_Usb_Received2(ref int Err, long fSize)
        {
            //fsize: file size 
            long bufferSize = fSize + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) != 0)
            {
                packets += 1;
            }

            long BufferSize = packets * packet_Size;
                        
            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            long to_received_packets = 1;
            
            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            to_received_packets = packets;
                            temp = i;
                            // A nonzero byte just after frame_data_offset in the first report ends
                            // the read after that packet. Err stays ErrNone, so the caller must
                            // inspect that byte to tell a device-side error from data.
                            int error_index = frame_data_offset + 1;
                            if (buffer[error_index] != 0)
                            {
                                flag = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        flag = false;
                    }

                }

            }
            // Take drops the padding beyond fSize + packet_Size + 1 bytes; Convert.ToInt32 throws
            // OverflowException if that count exceeds the int range.
            return buffer.Take(Convert.ToInt32(bufferSize + 1)).ToArray();
        }

        /// <summary>
        /// Same fixed-count read as the plain Read_Usb_Received2, with txttottal and txtfrom
        /// showing kilobytes and the bar advancing once per packet.
        /// </summary>
        public byte[] Read_Usb_Received2(ref int Err, long fSize, ref Label txtfrom, ref Label txttottal, ref ProgressBar progbar)
        {
            progbar.Value = 0;
            //fsize: file size 
            long bufferSize = fSize + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) != 0)
            {
                packets += 1;
            }

            long BufferSize = packets * packet_Size;



            // fSize / 1024 is integer division done before the conversion to double, so sizes show
            // as whole kilobytes rounded down: 1500 bytes shows 1 KB.
            double k_bytes = fSize / 1024;
            txttottal.Text = k_bytes.ToString() + " KB";
            txttottal.Invalidate();
            txttottal.Update();

            // Here step uses the unrounded bufferSize, so it can be smaller than packet_Size: 164
            // / 3 = 54 gives a maximum of 162. The last packet sets the bar to the maximum
            // whatever the accumulated steps.
            int step = Convert.ToInt32(bufferSize / packets);
            int slmaxi = step * Convert.ToInt32(packets);
            progbar.Maximum = slmaxi;


            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            long to_received_packets = 1;
           
            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            // Array.Copy has the same effect as the byte loops of the other
                            // variants: the first report is copied whole, and later ones from
                            // index 1.
                            Array.Copy(report, 0, buffer, 0, packet_Size + 1);
                            
                            to_received_packets = packets;
                            temp = packet_Size + 1;

                            int error_index = frame_data_offset + 1;
                            if (buffer[error_index] != 0)
                            {
                                flag = false;
                            }
                        }
                        else
                        {
                            Array.Copy(report, 1, buffer, temp, packet_Size);
                            temp += packet_Size;
                        }

                        // The received count is shown only while it stays within fSize, so txtfrom
                        // keeps its last value at or below the file size; temp / 1024 is also
                        // integer division.
                        if (temp <= fSize)
                        {
                            k_bytes = temp / 1024;
                        

                            txtfrom.Text = k_bytes.ToString() + " KB";
                            txtfrom.Invalidate();
                            txtfrom.Update();
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                            progbar.Value = slmaxi;
                            progbar.Invalidate();
                            progbar.Update();
                            break;
                        }
                        else
                        {
                            progbar.Value = progbar.Value + step;
                            progbar.Invalidate();
                            progbar.Update();
                        }

                    }
                    else
                    {
                        flag = false;
                    }

                }

            }
            return buffer.Take(Convert.ToInt32(bufferSize + 1)).ToArray();
        }

        /// <summary>
        /// Reads up to 10000 packets into a buffer of 10000 * packet_Size + 1 bytes and returns the
        /// first fSize + 1 bytes. Unlike Read_Usb_Received2, fSize does not set the packet count,
        /// and no packet is added for the header. Unless the first report carries the error byte or
        /// all 10000 packets arrive, the loop ends only on a zero-length read; a timeout or other
        /// read exception returns the one-byte err array instead of the collected data.
        /// </summary>
        public byte[] Read_Usb_Received15(ref int Err, long fSize)
        {

           
            
            long bufferSize = fSize;
            long packets = 10000;
           

            long BufferSize = packets * packet_Size;

            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            long to_received_packets = 1;

            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            Array.Copy(report, 0, buffer, 0, packet_Size + 1);
                            
                            to_received_packets = packets;
                            temp = packet_Size + 1;
                            // Same error-byte check as Read_Usb_Received2: a nonzero value ends
                            // the read after the first packet without setting Err.
                            int error_index = frame_data_offset + 1;
                            if (buffer[error_index] != 0)
                            {
                                flag = false;
                            }
                        }
                        else
                        {
                            Array.Copy(report, 1, buffer, temp, packet_Size);
                            temp += packet_Size;
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                            break;                            
                        }
                      

                    }
                    else
                    {
                        flag = false;
                    }

                }

            }
            // If fSize + 1 exceeds the buffer length, Take returns the whole buffer.
            return buffer.Take(Convert.ToInt32(bufferSize + 1)).ToArray();
        }

        /// <summary>
        /// Fixed-count read like the plain Read_Usb_Received2, with only the progress bar. Its step
        /// is the unrounded bufferSize divided by the packet count, and the last packet sets the
        /// bar to its maximum.
        /// </summary>
        public byte[] Read_Usb_Received2(ref int Err, long fSize, ref ProgressBar progbar)
        {

            progbar.Value = 0;
            //fsize: file size 
            long bufferSize = fSize + packet_Size;
            long packets = bufferSize / packet_Size;
            if ((bufferSize % packet_Size) != 0)
            {
                packets += 1;
            }

            long BufferSize = packets * packet_Size;


            int step = Convert.ToInt32(bufferSize / packets);
            int slmaxi = step * Convert.ToInt32(packets);
            progbar.Maximum = slmaxi;


            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            byte[] buffer = new byte[BufferSize + 1];

            int received = 0;
            int temp = 0;
            long to_received_packets = 1;

            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }
                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }

                            to_received_packets = packets;
                            temp = i;
                            int error_index = frame_data_offset + 1;
                            if (buffer[error_index] != 0)
                            {
                                flag = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                            progbar.Value = slmaxi;
                            progbar.Invalidate();
                            progbar.Update();
                            break;
                        }
                        else
                        {
                            progbar.Value = progbar.Value + step;
                            progbar.Invalidate();
                            progbar.Update();
                        }

                    }
                    else
                    {
                        flag = false;
                    }

                }

            }
            return buffer.Take(Convert.ToInt32(bufferSize + 1)).ToArray();
        
        }
        
        /// <summary>
        /// Reads a length-prefixed response into a buffer of the class-level BufferSize without
        /// touching any control. A header length that needs more packets than fit gives
        /// ErrLen_Format, and the full buffer is returned with unused bytes left zero.
        /// </summary>
        public byte[] Read_Usb_Received(ref int Err)
        {

            bool flag = true;
            byte[] err = new byte[1];
            Err = Error_Response.ErrNone;

            byte[] buffer = new byte[BufferSize];

            int received = 0;
            int temp = 0;
            int to_received_packets = 1;


            using (stream)
            {
                int Len = 0;

                while (flag)
                {
                    byte[] report = new byte[packet_Size + 1];
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }

                    if (Len > 0)
                    {
                        received++;
                        total_received_packet++;
                        if (received == 1)
                        {
                            int i = 0;
                            for (i = 0; i < packet_Size + 1; i++)
                            {
                                buffer[i] = report[i];
                            }
                            if ((report[2] + report[3] * 256) % packet_Size > 0)
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size + 1;
                            }
                            else
                            {
                                to_received_packets = (report[2] + report[3] * 256) / packet_Size;
                            }
                            temp = i;
                        }
                        else
                        {
                            if (temp + packet_Size > buffer.Length)
                            {
                                Err = Error_Response.ErrLen_Format; return err;
                            }
                            for (int i = 0; i < packet_Size; i++)
                            {
                                buffer[temp] = report[i + 1];
                                temp++;
                            }
                        }

                        if (received == to_received_packets)
                        {
                            flag = false;
                        }


                    }
                    else
                    {
                        flag = false;
                    }
                }

            }

            return buffer;
        }
        


        /// <summary>
        /// Reads a response whose size comes from the header of the first report and copies exactly
        /// that many bytes. fSize is only range-checked and does not set the buffer size. The
        /// result is the report ID followed by item_size bytes starting at the header byte, so its
        /// length is item_size + 1.
        /// </summary>
        public byte[] Read_Usb_Received_Bulk(ref int Err, long fSize)
        {
            Err = Error_Response.ErrNone;

            byte[] err = new byte[1];
            // An fSize below constant_response_len or above 65535 fails with ErrLen_Format before
            // the using block, so the stream is neither read nor disposed.
            if ((fSize < constant_response_len) || (fSize > 65535))
            {
                Err = Error_Response.ErrLen_Format;
                return err;
            }


            byte[] buffer = null;

            // total_bytes starts at 1 because buffer[0] is kept for the report ID of the first
            // report.
            int total_bytes = 1;

            using (stream)
            {
                // The loop runs until the buffer allocated from the first report is full. A read
                // returning only the ID byte, or more bytes than requested, fails with
                // ErrLen_Format.
                while ((buffer == null) || (total_bytes < buffer.Length))
                {
                    byte[] report = new byte[packet_Size + 1];
                    int Len = 0;
                    try
                    {
                        stream.ReadTimeout = ReadTimeOut;
                        Len = stream.Read(report, 0, report.Length);
                    }
                    catch (TimeoutException ex)
                    {
                        Err = Error_Response.ERROR_Receive_TIMEOUT; return err;
                    }
                    catch
                    {
                        Err = Error_Response.Err_Stream_Read; return err;
                    }

                    if ((Len <= 1) || (Len > report.Length))
                    {
                        Err = Error_Response.ErrLen_Format;
                        return err;
                    }

                    if (buffer == null)
                    {
                        // Four bytes are needed to read the report ID, the header byte and the
                        // two-byte length.
                        if (Len < 4)
                        {
                            Err = Error_Response.ErrLen_Format;
                            return err;
                        }

                        // The first payload byte must equal Header_H11; any other value fails with
                        // ErrHeader1_Format before a buffer is allocated.
                        if (report[1] != Header_H11)
                        {
                            Err = Error_Response.ErrHeader1_Format;
                            return err;
                        }

                        // item_size is little-endian from report bytes 2 and 3, so 0x0A, 0x00
                        // gives 10. It counts from the header byte on and can reach 65535.
                        int item_size = report[2] | report[3] << 8;
                        if (item_size < constant_response_len)
                        {
                            Err = Error_Response.ErrLen_Format;
                            return err;
                        }

                        buffer = new byte[item_size + 1];

                        // Only the first report's ID is kept; later reports are copied from index
                        // 1.
                        buffer[0] = report[0];
                    }

                    // Only what remains is copied, so the tail of the last report is discarded.
                    // With item_size 10 and a 65-byte first report, to_copy is min(64, 10) = 10,
                    // total_bytes reaches 11 and the loop ends after one report.
                    int to_copy = Math.Min(Len - 1, buffer.Length - total_bytes);
                    Array.Copy(report, 1, buffer, total_bytes, to_copy);
                    total_bytes += to_copy;
                }
            }

            return buffer;
            
        }

    }
}
