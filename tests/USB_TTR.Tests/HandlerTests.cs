using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HidSharp;
using TTR10Stub;
using Xunit;

namespace USB_TTR.Tests
{
    // Test_Arm's handlers as the user drives them, against the stand-in, with its message boxes answered.
    public class HandlerTests : IDisposable
    {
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

        T Control<T>(string name)
        {
            return (T)typeof(Test_Arm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        List<string> Click(string handler, Func<List<string>, bool> until = null)
        {
            return MessageBoxes.Answer(() => typeof(Test_Arm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty }), until: until);
        }

        [Fact]
        public void Program_numbers_other_than_1_to_3_are_refused()
        {
            ComboBox list = Control<ComboBox>("cmbDeviceList");
            MessageBoxes.Answer(() => list.SelectedIndex = list.Items.IndexOf("ZENREMEX USB HID"));
            ArmBoard board = (ArmBoard)devices.Devices[1].Device;

            const string invalid = "شماره برنامه تعیین شده معتبر نمی باشد !";
            TextBox number = Control<TextBox>("txt_UpNom");
            number.Text = "13";
            Assert.Equal(new[] { invalid }, Click("btnWriteUserProgramInformation_Click"));
            Assert.Equal(0, board.ActiveProgram);
            number.Text = "2";
            Assert.Empty(Click("btnWriteUserProgramInformation_Click"));
            Assert.Equal(2, board.ActiveProgram);

            Control<TextBox>("txtNOAPPRead").Text = "1a";
            Assert.Equal(new[] { invalid }, Click("btnReadUserProgramSpecification_Click"));
            Assert.Equal(new[] { invalid }, Click("btnWriteUserProgramSpecification_Click"));
        }

        [Fact]
        public void DeviceModel2_with_no_device_shows_the_error_and_writes_no_file()
        {
            string file = Path.GetDirectoryName(typeof(Test_Arm).Assembly.Location) + "\\RFiles\\test758.txt";
            File.Delete(file);
            StubDeviceList.Install(new StubDeviceList());
            ProgressBar bar = Control<ProgressBar>("progressBar1");
            IntPtr handle = bar.Handle;     //its tab is hidden: the progress thread needs its window
            List<string> shown = Click("button6_Click", s => s.Count > 0 && bar.Value == 100);
            Assert.StartsWith("No device selected", Assert.Single(shown));
            Assert.Equal(TTRCommands.Error_Response.ERROR_DeviceSelected.ToString(), Control<TextBox>("txtErrDeviceModel").Text);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ReadModelNumber_gives_null_when_the_device_does_not_open()
        {
            StubDeviceList.Install(new StubDeviceList(new ClosedTTR10()));
            Assert.Null(form.ReadModelNumber());
        }

        class ClosedTTR10 : StubHidDevice
        {
            public ClosedTTR10() : base("ZENREMEX TTR10 HID", 0x2201, null) { }
            public override int VendorID { get { return 0xC251; } }
            protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig) { throw new IOException("unplugged"); }
        }
    }
}
