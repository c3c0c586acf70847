/*
 * Drives Test_Arm's private handlers by reflection once the form is shown, with a simulated device
 * list installed and every message box answered through MessageBoxes. The tests then check the
 * texts shown, the controls, the files written and the simulated board's state. Most tests first
 * select the arm board in the device combo, which runs its selection handler. Nested device types
 * make the board refuse one command, or make opening the device throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HidSharp;
using TTR10Stub;
using Xunit;

namespace USB_TTR.Tests
{
    // Test_Arm's handlers as the user drives them, against the stand-in, with its message boxes answered.
    public class HandlerTests : IDisposable
    {
        /// <summary>
        /// A report device with no records plus the arm board, installed before the form is shown.
        /// A test that installs another list afterwards calls fill_combobox itself before
        /// selecting.
        /// </summary>
        readonly StubDeviceList devices = new StubDeviceList(new List<byte[]>());
        readonly Test_Arm form = new Test_Arm();

        public HandlerTests()
        {
            StubDeviceList.Install(devices);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Reads a private control field of the form by its name.
        /// </summary>
        T Control<T>(string name)
        {
            return (T)typeof(Test_Arm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// until lets a handler that finishes on another thread be waited for. Without it the call
        /// returns as soon as the handler does.
        /// </summary>
        List<string> Click(string handler, Func<List<string>, bool> until = null)
        {
            return MessageBoxes.Answer(() => typeof(Test_Arm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty }), until: until);
        }

        [Fact]
        public void Program_numbers_other_than_1_to_3_are_refused()
        {
            SelectArmBoard();
            // Devices[1] is the arm board. Its state shows whether a write reached it.
            ArmBoard board = (ArmBoard)devices.Devices[1].Device;

            const string invalid = "شماره برنامه تعیین شده معتبر نمی باشد !";
            TextBox number = Control<TextBox>("txt_UpNom");
            number.Text = "13";
            Assert.Equal(new[] { invalid }, Click("btnWriteUserProgramInformation_Click"));
            // The refused number never reached the board, whose active program is still 0.
            Assert.Equal(0, board.ActiveProgram);
            number.Text = "2";
            Assert.Empty(Click("btnWriteUserProgramInformation_Click"));
            Assert.Equal(2, board.ActiveProgram);

            // "1a" is not a number, so both specification handlers refuse it before contacting the
            // device.
            Control<TextBox>("txtNOAPPRead").Text = "1a";
            Assert.Equal(new[] { invalid }, Click("btnReadUserProgramSpecification_Click"));
            Assert.Equal(new[] { invalid }, Click("btnWriteUserProgramSpecification_Click"));
        }

        [Fact]
        public void DeviceModel2_with_no_device_shows_the_error_and_writes_no_file()
        {
            // The report file this handler would write. It is deleted first so that only this run
            // can create it.
            string file = Path.GetDirectoryName(typeof(Test_Arm).Assembly.Location) + "\\RFiles\\test758.txt";
            File.Delete(file);
            StubDeviceList.Install(new StubDeviceList());
            ProgressBar bar = Control<ProgressBar>("progressBar1");
            IntPtr handle = bar.Handle;     //its tab is hidden: the progress thread needs its window
            // Waits until a box has been shown and the progress bar has reached 100, so the
            // background work is done before the checks.
            List<string> shown = Click("button6_Click", s => s.Count > 0 && bar.Value == 100);
            Assert.StartsWith("No device selected", Assert.Single(shown));
            Assert.Equal(TTRCommands.Error_Response.ERROR_DeviceSelected.ToString(), Control<TextBox>("txtErrDeviceModel").Text);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ReadModelNumber_gives_null_when_the_device_does_not_open()
        {
            StubDeviceList.Install(new StubDeviceList(new ClosedTTR10()));
            // The device is found, but opening it throws, and ReadModelNumber returns null instead
            // of passing the exception on.
            Assert.Null(form.ReadModelNumber());
        }

        void SelectArmBoard()
        {
            ComboBox list = Control<ComboBox>("cmbDeviceList");
            // Setting SelectedIndex runs the combo's selection handler. Any box that handler shows
            // is answered.
            MessageBoxes.Answer(() => list.SelectedIndex = list.Items.IndexOf("ZENREMEX USB HID"));
        }

        [Fact]
        public void Writes_from_boxes_left_empty_ask_for_the_values()
        {
            // With no device selected, the read and write handlers each show one box, in different
            // languages.
            Assert.StartsWith("No device selected", Assert.Single(Click("btnReadSettings_Click")));
            Assert.StartsWith("دستگاهی انتخاب نشده است!", Assert.Single(Click("btnWriteSettings_Click")));
            SelectArmBoard();
            // The value is set through Text, the way a user typing into the control would set it.
            Control<NumericUpDown>("nudContrast").Text = "50";
            Assert.Empty(Click("btnWriteSettings_Click"));
            Assert.Equal(50, ((ArmBoard)devices.Devices[1].Device).Contrast);

            // Compared exactly, so the two trailing spaces are part of the message.
            const string enter = "لطفا پارامترهای ورودی را وارد نمایید!  ";
            Control<TextBox>("txtNOAPPRead").Text = "1";
            Assert.Equal(new[] { enter }, Click("btnWriteUserProgramSpecification_Click"));
            Control<TextBox>("txtSetUP_Num").Text = "1";
            Assert.Equal(new[] { enter }, Click("btnSetUserProgramStatus_Click"));
        }

        [Fact]
        public void The_clock_is_set_from_the_computer_under_a_Persian_culture()
        {
            SelectArmBoard();
            Control<ComboBox>("cmbWRTCMod").SelectedItem = "date & time & weekday";
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Runs the handler under the fa-IR culture. The finally block restores the previous
            // culture so that later tests are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fa-IR");
            try
            {
                Assert.Empty(Click("button2_Click"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal("0", Control<TextBox>("txtSetDateTimeErr").Text);
            // The weekday combo shows the computer's current day in English even under fa-IR.
            Assert.Equal(DateTime.Now.DayOfWeek.ToString(), Control<ComboBox>("cmbWD").Text);
        }

        [Fact]
        public void A_dflash_page_is_saved_byte_for_byte()
        {
            SelectArmBoard();
            byte[] bytes = { 0x41, 0xC8, 0xFF, 0x80, 0x0A };
            ((ArmBoard)devices.Devices[1].Device).Pages[7] = bytes.Concat(new byte[ArmBoard.PageSize - bytes.Length]).ToArray();
            Control<TextBox>("txtRdPageNo").Text = "7";
            Control<TextBox>("txtRdPageOffset").Text = "0";
            Control<TextBox>("txtRdPageNumOfBytes").Text = "5";
            // The file name is built from the page number, the offset and the count.
            string file = Path.GetDirectoryName(typeof(Test_Arm).Assembly.Location) + "\\RFiles\\page7 from 0 to 5.txt";
            File.Delete(file);
            Click("btnReadPage_Click");
            Assert.Equal(bytes, File.ReadAllBytes(file));
        }

        [Fact]
        public void Deleting_all_files_fails_when_the_file_table_is_not_written()
        {
            StubDeviceList.Install(new StubDeviceList(new StubHidDevice("ZENREMEX USB HID", 0x2202, new FullBoard())));
            form.fill_combobox();
            SelectArmBoard();
            object result = null;
            // Delete_All_Files returns a bool, so the result is captured from Invoke inside the
            // answered action.
            List<string> shown = MessageBoxes.Answer(() => result = typeof(Test_Arm).GetMethod("Delete_All_Files", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty }));
            Assert.False((bool)result);
            // The last box shown ends with the delete error message.
            Assert.EndsWith("خطا در حذف فایل=کد خطا ", shown.Last());
        }

        class FullBoard : ArmBoard
        {
            protected override void Answer(byte[] frame, int code, byte[] data)
            {
                if (code == 60102) Fail(frame, 0x13);       //the hard property is not written
                else base.Answer(frame, code, data);
            }
        }

        class ClosedTTR10 : StubHidDevice
        {
            /// <summary>
            /// Same name and product ID as the TTR10 report device, but opening it throws.
            /// </summary>
            public ClosedTTR10() : base("ZENREMEX TTR10 HID", 0x2201, null) { }
            public override int VendorID { get { return 0xC251; } }
            protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig) { throw new IOException("unplugged"); }
        }
    }
}
