/*
 * Runs TTRCommands' device calls against a simulated USB device list. The list holds a TTR10
 * report device seeded with three records, plus an arm board. Every call returns its values
 * through ref parameters and sets err to 0 on success or to an Error_Response code. The tests
 * check err together with the values read back. A second class uses a device whose answer frame
 * can be altered byte by byte, and checks that each fault maps to its own error code, that no
 * answer ends in a receive timeout and that a stream that will not open gives Err_OpenDevice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HidSharp;
using TTR10Stub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USB_TTR.Tests
{
    // The jobs of Test_Arm's visible tabs through TTRCommands, against the TTR10 stand-in.
    public class DeviceTests
    {
        /// <summary>
        /// The read timeout is shortened so that failing reads end quickly.
        /// </summary>
        readonly TTRCommands ttr = new TTRCommands { ReadTimeOut = 500 };
        readonly StubDeviceList devices;

        public DeviceTests()
        {
            // Records are built with firmware 204, the same layout that getreport_type is told to
            // expect.
            devices = new StubDeviceList(new List<byte[]>
            {
                ReportRecord.Build(204, "T1", "Site A", "SN-1", 1, 2024, 3, 9, 20, 0.4f, 250000),
                ReportRecord.Build(204, "T2", "Site B", "SN-2", 0, 2025, 11, 30, 33, 0.4f, 825000),
                ReportRecord.Build(204, "T3", "Site C", "SN-3", 0, 2025, 12, 1, 11, 0.4f, 275000),
            });
            StubDeviceList.Install(devices);
        }

        /// <summary>
        /// Wraps select_Device, keeping only the device and discarding the product name and IDs.
        /// </summary>
        HidDevice Select(string name)
        {
            HidDevice device = null;
            string productName = "";
            int pid = 0, vid = 0;
            ttr.select_Device(name, ref device, ref productName, ref pid, ref vid);
            return device;
        }

        HidDevice Report => Select("TTR10");
        HidDevice Arm => Select("ZENREMEX USB HID");

        [Fact]
        public void Devices_are_selected_by_the_names_the_programs_use()
        {
            HidDevice device = null;
            string productName = "";
            int pid = 0, vid = 0;
            // The short name "TTR10" selects the device whose full product name is "ZENREMEX TTR10
            // HID", and the full name selects it too.
            ttr.select_Device("TTR10", ref device, ref productName, ref pid, ref vid);
            Assert.Equal("ZENREMEX TTR10 HID", productName);
            Assert.Equal(device.ProductID, pid);
            Assert.Equal("ZENREMEX TTR10 HID", Select("ZENREMEX TTR10 HID").GetProductName());
            Assert.Equal("ZENREMEX USB HID", Arm.GetProductName());
            // No device matches this name, so the device comes back null.
            Assert.Null(Select("OTHER"));
        }

        [Fact]
        public void Model_and_report_count()
        {
            string model = "";
            int count = 0, err = -1;
            ttr.Read_Device_Model2(Report, ref model, ref err);
            Assert.Equal(0, err);
            Assert.Equal("TTR10F204HD1", model);
            ttr.Read_Report_count(Report, ref count, ref err);
            Assert.Equal(0, err);
            Assert.Equal(3, count);
        }

        [Fact]
        public void Reports_are_read_back_with_their_names_dates_and_values()
        {
            TTRCommands.report_type[] rep = null;
            int err = -1;
            // Reports are numbered from 1, so the range 2 to 3 gives the second and third records,
            // T2 and T3.
            ttr.Read_Report_number(Report, ref err, 2, 3, ref rep);
            Assert.Equal(0, err);
            Assert.Equal(2, rep.Length);
            Assert.StartsWith("T2", rep[0].name);
            Assert.StartsWith("Site C", rep[1].location);
            DataTable master = ttr.GetmasterDataTable(rep, 2);
            // The date comes from the record's year, month and day. The time 10:20:30 comes from
            // the three fixed bytes that ReportRecord writes after them.
            Assert.Equal("2025/11/30 10:20:30", master.Rows[0]["DateTime"]);
            // Under the new layout hv is stored as a float, so 33f reads back unchanged.
            Assert.Equal(33f, rep[0].hv);
            Assert.Equal(1000, new TTRCommands.USB_report_type().strct.Length);     //the reports and their bytes are not one field
            Assert.Equal(825000, rep[0].t_ratio[0]);

            // A range ending at 9, past the three reports, fails with Err_Execute and leaves rep
            // null rather than partly filled.
            ttr.Read_Report_number(Report, ref err, 2, 9, ref rep);
            Assert.Equal(TTRCommands.Error_Response.Err_Execute, err);
            Assert.Null(rep);
        }

        [Fact]
        public void Reports_are_deleted_by_range_and_all()
        {
            string s = "";
            int count = 0, err = -1;
            // Deleting 1 to 1 removes T1, so the remaining reports move up and T2 becomes report
            // 1.
            ttr.Delete_Report_number(Report, ref s, ref err, 1, 1);
            Assert.Equal(0, err);
            ttr.Read_Report_count(Report, ref count, ref err);
            Assert.Equal(2, count);
            TTRCommands.report_type[] rep = null;
            ttr.Read_Report_number(Report, ref err, 1, 1, ref rep);
            Assert.StartsWith("T2", rep[0].name);

            ttr.Delete_All_Report(Report, ref s, ref err);
            Assert.Equal(0, err);
            ttr.Read_Report_count(Report, ref count, ref err);
            Assert.Equal(0, count);
        }

        [Fact]
        public void Connect_buffer_size_dflash_size_and_id()
        {
            int err = -1, size = 0;
            // Connect first, then read the sizes and the ID that the arm board reports.
            ttr.ConnectToH11(Arm, 3, ref err);
            Assert.Equal(0, err);
            ttr.ReadUsb_BufferSize(Arm, ref size, ref err);
            Assert.Equal(0, err);
            Assert.Equal(20500, size);
            ttr.ReadDFlashSize(Arm, ref size, ref err);
            Assert.Equal(0, err);
            Assert.Equal(0x800000, size);
            string id = "";
            ttr.Read_DflashID(Arm, 1, ref id, ref err);
            Assert.Equal(0, err);
            // The ID comes back as a list in which every value is followed by a comma.
            Assert.Equal("31,39,1,", id);
            ttr.Read_DflashID(Arm, 7, ref id, ref err);
            // Mode 7 is refused by the board and gives Err_Execute.
            Assert.Equal(TTRCommands.Error_Response.Err_Execute, err);
        }

        [Fact]
        public void Clock_is_set_then_read_in_each_mode()
        {
            int err = -1;
            // Mode 2 writes time, weekday and date together.
            ttr.Write_RTC_time(Arm, 2, 8, 30, 0, "Monday", 2031, 6, 2, ref err);
            Assert.Equal(0, err);
            string time = "", date = "", day = "";
            // Mode 3 reads all three back, so the date is "yyyy/MM/dd" and the time starts with
            // the hour and minute that were set.
            ttr.Read_RTC_time(Arm, 3, ref time, ref date, ref day, ref err);
            Assert.Equal(0, err);
            Assert.Equal("2031/06/02", date);
            Assert.StartsWith("08:30:0", time);
            Assert.Equal("Monday", day);

            ttr.Write_RTC_time(Arm, 1, 21, 5, 0, "", 0, 1, 1, ref err);      //only the time: the year is not given
            Assert.Equal(0, err);
            ttr.Read_RTC_time(Arm, 1, ref time, ref date, ref day, ref err);
            Assert.StartsWith("21:05:0", time);
            // After a mode 0 write and read, only the date and weekday are checked.
            ttr.Write_RTC_time(Arm, 0, 0, 0, 0, "Friday", 2032, 1, 2, ref err);
            time = date = day = "";
            ttr.Read_RTC_time(Arm, 0, ref time, ref date, ref day, ref err);
            Assert.Equal("2032/01/02", date);
            Assert.Equal("Friday", day);
            ttr.Read_RTC_time(Arm, 2, ref time, ref date, ref day, ref err);
            Assert.Equal("Friday", day);

            // A weekday name the device does not know is refused with Err_DayOfWeek.
            ttr.Write_RTC_time(Arm, 2, 8, 30, 0, "Someday", 2031, 6, 2, ref err);
            Assert.Equal(TTRCommands.Error_Response.Err_DayOfWeek, err);
            // Preset to 9 so that the 0 asserted below shows the call really wrote the value.
            byte validity = 9;
            ttr.Check_RTC_Validity(Arm, ref validity, ref err);
            Assert.Equal(0, err);
            Assert.Equal(0, validity);
            // A null device fails at once with ERROR_DeviceSelected.
            ttr.Check_RTC_Validity(null, ref validity, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_DeviceSelected, err);
        }

        [Fact]
        public void Contrast_is_written_then_read()
        {
            int err = -1, contrast = 0;
            ttr.Write_LCD_Contrast(Arm, 57, ref err);
            Assert.Equal(0, err);
            ttr.Read_LCD_Contrast(Arm, ref contrast, ref err);
            Assert.Equal(0, err);
            Assert.Equal(57, contrast);
        }

        [Fact]
        public void Unique_id_is_written_then_read_and_a_wrong_security_byte_is_refused()
        {
            int err = -1;
            string before = "", id = "";
            // The five byte arguments must match what the board expects. before receives the ID
            // that was stored until this write.
            ttr.WriteUniqueID(Arm, true, 26, 12, 200, 89, 19, "ZRX-NEW-42", ref before, ref err);
            Assert.Equal(0, err);
            Assert.Equal("ZRX-TTR10-000001", before);
            ttr.ReadUniqueID(Arm, 26, 12, 200, 89, 18, ref id, ref err);
            Assert.Equal("ZRX-NEW-42", id);

            // Changing one of the five bytes is refused with ERROR_PARAMETER, for the read here
            // and for the write below.
            ttr.ReadUniqueID(Arm, 26, 12, 200, 88, 18, ref id, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_PARAMETER, err);
            ttr.WriteUniqueID(Arm, false, 26, 12, 200, 89, 18, "X", ref before, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_PARAMETER, err);
        }

        [Fact]
        public void Turn_off()
        {
            int err = -1;
            ttr.Turn_Off(Arm, ref err);
            Assert.Equal(0, err);
            // Devices[1] is the arm board, the second device in the list that the constructor
            // installs.
            Assert.True(((ArmBoard)devices.Devices[1].Device).TurnedOff);
        }
    }

    // A device of the test's own that answers each frame with a given fault.
    class FaultyDevice : StubDevice
    {
        /// <summary>
        /// Alters the well-formed reply before it is sent. While it is null the device does not
        /// answer at all.
        /// </summary>
        public Func<byte[], byte[]> Spoil;

        protected override void Answer(byte[] frame, int code, byte[] data)
        {
            if (Spoil != null)
                Send(Spoil(Response(frame, 0, new byte[] { 40 })));
        }
    }

    public class ProtocolErrorTests
    {
        /// <summary>
        /// A shorter timeout keeps the no-answer case brief.
        /// </summary>
        readonly TTRCommands ttr = new TTRCommands { ReadTimeOut = 200 };
        readonly FaultyDevice faulty = new FaultyDevice();
        readonly HidDevice device;

        public ProtocolErrorTests()
        {
            device = new StubHidDevice("FAULTY", 1, faulty);
            StubDeviceList.Install(new StubDeviceList((StubHidDevice)device));
        }

        /// <summary>
        /// Uses Read_LCD_Contrast as the probe and returns only its error code.
        /// </summary>
        int ReadContrast(Func<byte[], byte[]> spoil)
        {
            faulty.Spoil = spoil;
            int err = 0, contrast = 0;
            ttr.Read_LCD_Contrast(device, ref contrast, ref err);
            return err;
        }

        [Fact]
        public void Faulty_responses_give_their_error_codes()
        {
            Assert.Equal(0, ReadContrast(r => r));
            // Byte 0 carries the header, bytes 5 and 6 the low and high command code, and byte 8
            // the XOR check. Spoiling each one gives its own Error_Response.
            Assert.Equal(TTRCommands.Error_Response.ErrHeader1_Format, ReadContrast(r => { r[0] = 0x12; return r; }));
            Assert.Equal(TTRCommands.Error_Response.ErrCommandCodelow_Format, ReadContrast(r => { r[5]++; return r; }));
            Assert.Equal(TTRCommands.Error_Response.ErrCommandCodeHigh_Format, ReadContrast(r => { r[6]++; return r; }));
            Assert.Equal(TTRCommands.Error_Response.ErrXORRespond_Format, ReadContrast(r => { r[8] ^= 1; return r; }));
            // With no spoiler the device stays silent, so the read ends in ERROR_Receive_TIMEOUT.
            Assert.Equal(TTRCommands.Error_Response.ERROR_Receive_TIMEOUT, ReadContrast(null));
        }

        [Fact]
        public void A_stream_that_does_not_open_gives_Err_OpenDevice()
        {
            int err = 0;
            ttr.Check_Device_Connection(new ClosedDevice(), ref err);
            Assert.Equal(TTRCommands.Error_Response.Err_OpenDevice, err);
        }

        class ClosedDevice : StubHidDevice
        {
            public ClosedDevice() : base("CLOSED", 2, null) { }
            /// <summary>
            /// Opening the device throws, the way an unplugged device would.
            /// </summary>
            protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig) { throw new System.IO.IOException("unplugged"); }
        }
    }
}
