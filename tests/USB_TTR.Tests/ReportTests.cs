/*
 * Checks how TTRCommands turns a device model string into a firmware number, picks a report record
 * size from that number, and decodes raw records in the two layouts the size implies. Decoded
 * records then feed the master and detail DataTables, so those tests run getreport_type first. One
 * test checks that a command given no device reports ERROR_DeviceSelected through err.
 */
using System;
using System.Data;
using Xunit;

namespace USB_TTR.Tests
{
    public class ReportTests
    {
        readonly TTRCommands ttr = new TTRCommands();

        /// <summary>
        /// Leading spaces, trailing NULs and lower case are accepted. A non-digit in the number,
        /// only two digits, another model prefix, empty and null all fail, and each failure leaves
        /// firmware at 0.
        /// </summary>
        [Theory]
        [InlineData("TTR10F204HD1", true, 204)]
        [InlineData("  TTR10F199HD1\0\0", true, 199)]
        [InlineData("ttr10f305", true, 305)]
        [InlineData("TTR10F2A4HD1", false, 0)]
        [InlineData("TTR10F20", false, 0)]
        [InlineData("TTR20F204", false, 0)]
        [InlineData("", false, 0)]
        [InlineData(null, false, 0)]
        public void Firmware_version_is_read_from_the_model(string model, bool ok, int version)
        {
            int firmware;
            Assert.Equal(ok, TTRCommands.TryGetReportFirmwareVersion(model, out firmware));
            Assert.Equal(version, firmware);
        }

        [Fact]
        public void Record_size_follows_the_firmware()
        {
            // The size changes between firmware 203 and 204, from 244 to 252 bytes, so 203 decodes
            // with the legacy layout and 204 with the new one. An out-of-range firmware such as
            // 1000 throws.
            Assert.Equal(244, TTRCommands.GetReportRecordSize(203));
            Assert.Equal(252, TTRCommands.GetReportRecordSize(204));
            Assert.Throws<ArgumentOutOfRangeException>(() => TTRCommands.GetReportRecordSize(1000));
        }

        [Fact]
        public void New_layout_reads_float_voltages_calibration_and_shifted_tables()
        {
            byte[] data = ReportRecord.Build(204, "T1", "Site A", "SN-1", 0, 2024, 3, 9, 20.5f, 0.4f, 250000);
            TTRCommands.report_type rp = ttr.getreport_type(data, 204);

            Assert.StartsWith("T1", rp.name);
            Assert.StartsWith("Site A", rp.location);
            Assert.StartsWith("SN-1", rp.serial);
            Assert.Equal(2024, rp.year);
            // In this layout the voltages come back as the exact floats passed to Build.
            Assert.Equal(20.5f, rp.hv);
            Assert.Equal(0.4f, rp.lv);
            Assert.Equal(77, rp.calib);
            Assert.Equal(88, rp.calib2);
            // Connection names are fixed eight-character fields padded with NUL, not trimmed
            // strings.
            Assert.Equal("H1-H5\0\0\0", rp.connections[5]);
            Assert.Equal(-15, rp.dev[0]);
            Assert.Equal(250000, rp.t_ratio[0]);
            Assert.Equal(250001, rp.v_ratio[0]);
        }

        [Fact]
        public void Legacy_layout_reads_integer_voltages_and_no_calibration()
        {
            byte[] data = ReportRecord.Build(203, "T1", "Site A", "SN-1", 1, 2023, 1, 2, 20000, 400, 500000);
            TTRCommands.report_type rp = ttr.getreport_type(data, 203);

            // The legacy layout's whole-number voltages come back as floats, and calib reads 0
            // because this layout carries no calibration.
            Assert.Equal(20000f, rp.hv);
            Assert.Equal(400f, rp.lv);
            Assert.Equal(0, rp.calib);
            Assert.Equal("H1-H0\0\0\0", rp.connections[0]);
            Assert.Equal(500000, rp.t_ratio[0]);
            // A buffer one byte short of the 244-byte legacy record is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ttr.getreport_type(new byte[243], 203));
        }

        [Fact]
        public void Master_and_detail_tables_show_the_report()
        {
            TTRCommands.report_type rp = ttr.getreport_type(ReportRecord.Build(204, "T1", "Site A", "SN-1", 1, 2024, 3, 9, 20, 0.4f, 250000), 204);

            // Given the same record twice and a start of 4, the second row's Memory is "5", so
            // each row's number is the start plus its index.
            DataTable master = ttr.GetmasterDataTable(new[] { rp, rp }, 4);
            Assert.Equal(2, master.Rows.Count);
            Assert.Equal("5", master.Rows[1]["Memory"]);
            Assert.Equal("2024/03/09 10:20:30", master.Rows[0]["DateTime"]);
            Assert.Equal("1PH6", master.Rows[0]["Vector"]);

            DataTable detail = ttr.GetdetailDataTable(rp);
            Assert.Equal("Applied Voltage", detail.Rows[2]["Windings"]);
            // The expected strings are built with the same chain of double multiplications, so
            // they match the rounding and ToString formatting of that arithmetic rather than an
            // exact decimal.
            Assert.Equal((1000000 * 0.0001 * 1).ToString(), detail.Rows[2]["A"]);
            Assert.Equal((250000 * 0.1 * 0.1 * 0.1 * 0.1).ToString(), detail.Rows[4]["A"]);
            // Row 8 holds a text status for each phase column, here one each of OK, OFF and FAIL.
            Assert.Equal("OK", detail.Rows[8]["A"]);
            Assert.Equal("OFF", detail.Rows[8]["B"]);
            Assert.Equal("FAIL", detail.Rows[8]["C"]);
        }

        [Fact]
        public void A_command_with_no_device_selected_fails_with_ERROR_DeviceSelected()
        {
            int count = 0, err = 0;
            // A null device sets err instead of throwing.
            ttr.Read_Report_count(null, ref count, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_DeviceSelected, err);
        }
    }
}
