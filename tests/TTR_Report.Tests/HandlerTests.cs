/*
 * Drives TTR_Reports' private click handlers by reflection while a simulated TTR10 device answers
 * from two report records, and every message box is answered Yes. A firmware subclass refuses the
 * delete-all command. With it the tests check two things: range entries that are not numbers are
 * refused before any delete, and a failed delete-all shows its error, turns Timer3 back on and
 * leaves both reports in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TTR10Stub;
using USB_TTR;
using USB_TTR.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TTR_Report.Tests
{
    // TTR_Reports' handlers as the user drives them, against the report firmware stand-in.
    public class HandlerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a fresh form, which Dispose
        /// releases.
        /// </summary>
        readonly TTR_Reports form = new TTR_Reports();
        readonly ReportFirmware firmware;

        public HandlerTests()
        {
            firmware = new FailingFirmware(new List<byte[]>
            {
                ReportRecord.Build(204, "T1", "Site A", "SN-1", 1, 2024, 3, 9, 20, 0.4f, 250000),
                ReportRecord.Build(204, "T2", "Site B", "SN-2", 0, 2025, 11, 30, 33, 0.4f, 825000),
            });
            // Install swaps the device list for the whole process. This is why the assembly turns
            // off parallel test runs.
            StubDeviceList.Install(new StubDeviceList(new StubHidDevice("ZENREMEX TTR10 HID", 0x2201, firmware)));
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Reads a private field of the form by its name.
        /// </summary>
        T Field<T>(string name)
        {
            return (T)typeof(TTR_Reports).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        List<string> Click(string handler)
        {
            // Answering Yes lets any confirmation through, so the handler goes on to its device
            // call.
            return MessageBoxes.Answer(() => typeof(TTR_Reports).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty }), DialogResult.Yes);
        }

        [Fact]
        public void A_range_that_is_not_a_number_is_refused()
        {
            Field<TextBox>("txtRepFrom").Text = "1";
            Field<TextBox>("txtRepTo").Text = "2x";
            Assert.StartsWith("Please check your entries", Assert.Single(Click("button4_Click")));
            Field<TextBox>("txtRepFromDel").Text = "a";
            Field<TextBox>("txtRepToDel").Text = "1";
            Assert.StartsWith("Please check your entries", Assert.Single(Click("btnDeleteReport_Click")));
            // Neither refused range reached the device, so both reports are still there.
            Assert.Equal(2, firmware.Reports.Count);
        }

        [Fact]
        public void A_failed_delete_all_shows_the_error_and_polls_again()
        {
            List<string> shown = Click("btnDeleteAllReports_Click");
            // Two boxes are shown, and the error is the second one.
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("Error in connection with the device", shown[1]);
            Assert.True(Field<System.Timers.Timer>("Timer3").Enabled);
            Assert.Equal(2, firmware.Reports.Count);
        }

        /// <summary>
        /// Answers the same way as ReportFirmware for every code except 10105.
        /// </summary>
        class FailingFirmware : ReportFirmware
        {
            public FailingFirmware(IList<byte[]> reports) : base(reports) { }

            protected override void Answer(byte[] frame, int code, byte[] data)
            {
                if (code == 10105) Fail(frame, ERROR_PARAMETER);        //delete all refused
                else base.Answer(frame, code, data);
            }
        }
    }
}
