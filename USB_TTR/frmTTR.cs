/*
 * Windows Forms test console that drives a USB HID device through TTRCommands.TTRCommands, one
 * command per button. Each handler builds a new TTRCommands object, passes it the shared device
 * field, and reads the outcome from an int error code returned by ref. That code is then compared
 * with Error_Response values such as ERROR_DeviceSelected, Err_Stream_Write and ErrNone, in an
 * order that varies from handler to handler. The device field is assigned only in
 * btnDeviceModel_Click through select_Device, so the other commands act on whatever device that
 * handler last stored. ReadModelNumber and ToTextFile stand apart: the first opens a device
 * directly with HidSharp and reads one raw report, and the second dumps a byte array as decimal
 * lines into a file beside the executable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HidSharp;
using System.IO;
using TTRCommands;
using USB_TTR;




namespace USB_TTR
{
    public partial class frmTTR : System.Windows.Forms.Form
    {
        TTRCommands.report_type[] rep;
        public frmTTR()
        {
            InitializeComponent();
            // BackgroundWorker.ReportProgress throws InvalidOperationException unless
            // WorkerReportsProgress is true. This has to run after InitializeComponent, because
            // backgroundWorker1 is created there.
            backgroundWorker1.WorkerReportsProgress = true;

        }
        /// <summary>
        /// Name string that btnDeviceModel_Click hands to select_Device to choose which attached
        /// HID device to talk to.
        /// </summary>
        string USB_HID_Name = "ZENREMEX TTR10 HID";
        bool isProcessRunning = false;
        int device_type = 0;

        /// <summary>
        /// Filled by select_Device through ref together with V_id; nothing else in this form reads
        /// them.
        /// </summary>
        int P_id = 0;
        int V_id = 0;

        /// <summary>
        /// Shared handle to the selected HID device. It stays null until btnDeviceModel_Click
        /// passes it by ref to select_Device. Every command handler passes it on, which is why each
        /// one checks for ERROR_DeviceSelected.
        /// </summary>
        HidDevice device;

        /// <summary>
        /// Designer-created controls. InitializeComponent builds them and lays them out, and the
        /// handlers below only read and write their Text, grids and progress values.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.TextBox txtReadErrFileProperty;
        internal System.Windows.Forms.Label Label108;
        internal System.Windows.Forms.DataGridView dgvReadFileProperty;
        internal System.Windows.Forms.Button btnReadFileProperty;
        internal System.Windows.Forms.TabPage TabPage3;
        internal System.Windows.Forms.GroupBox GroupBox28;
        internal System.Windows.Forms.Label Label107;
        internal System.Windows.Forms.TextBox txtNOAPPRead;
        internal System.Windows.Forms.Label Label106;
        internal System.Windows.Forms.TextBox txtStatus;
        internal System.Windows.Forms.Label Label105;
        internal System.Windows.Forms.TextBox txtXOR;
        internal System.Windows.Forms.Label Label104;
        internal System.Windows.Forms.TextBox txtStartAdd;
        internal System.Windows.Forms.Label Label103;
        internal System.Windows.Forms.Label Label101;
        internal System.Windows.Forms.Label Label100;
        internal System.Windows.Forms.TextBox txtReadSize;
        internal System.Windows.Forms.Label Label99;
        internal System.Windows.Forms.TextBox txtReadName;
        internal System.Windows.Forms.Label Label102;
        internal System.Windows.Forms.TextBox txtErrReadUserProgramSpecification;
        internal System.Windows.Forms.Button btnReadUserProgramSpecification;
        internal System.Windows.Forms.Button btnCreateFile;
        internal System.Windows.Forms.Button btnDelFile;
        internal System.Windows.Forms.Label Label24;
        internal System.Windows.Forms.Label Label25;
        internal System.Windows.Forms.GroupBox GroupBox17;
        internal System.Windows.Forms.Button btnWriteBulk;
        internal System.Windows.Forms.Label lblMsg;
        internal System.Windows.Forms.Button btnVerifyData;
        internal System.Windows.Forms.Button btnReadDate;
        internal System.Windows.Forms.Button btnRenameFile;
        internal System.Windows.Forms.ToolTip ToolTip1;
        internal System.Windows.Forms.Label Label26;
        internal System.Windows.Forms.GroupBox GroupBox7;
        internal System.Windows.Forms.Label Label23;
        internal System.Windows.Forms.TextBox txtErrReadHardProperty;
        internal System.Windows.Forms.TextBox txtReserved;
        internal System.Windows.Forms.TextBox txtNOUC;
        internal System.Windows.Forms.TextBox txtNOF;
        internal System.Windows.Forms.Button btnReadHardProperty;
        internal System.Windows.Forms.Label Label77;
        internal System.Windows.Forms.TextBox txtSetDateTimeErr;
        internal System.Windows.Forms.Label Label66;
        internal System.Windows.Forms.Button btnSetDateTimeOfRTC;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.Label Label67;
        internal System.Windows.Forms.Label Label68;
        internal System.Windows.Forms.Label Label73;
        internal System.Windows.Forms.Label Label74;
        internal System.Windows.Forms.Button btnFormat;
        internal System.Windows.Forms.Label Label70;
        internal System.Windows.Forms.Label Label71;
        internal System.Windows.Forms.TextBox txtY;
        internal System.Windows.Forms.TextBox txtMo;
        internal System.Windows.Forms.Label Label72;
        internal System.Windows.Forms.TextBox txtD;
        internal System.Windows.Forms.Button btnReadSettings;
        internal System.Windows.Forms.Button btnWriteSettings;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.NumericUpDown nudContrast;
        internal System.Windows.Forms.GroupBox gbLCDBacklight;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.GroupBox GroupBox20;
        internal System.Windows.Forms.Label Label75;
        internal System.Windows.Forms.Label Label76;
        internal System.Windows.Forms.TextBox txtH;
        internal System.Windows.Forms.TextBox txtM;
        internal System.Windows.Forms.TextBox txtS;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtFileMaxSize;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label27;
        internal System.Windows.Forms.Button btnWriteUserProgramSpecification;
        private System.Windows.Forms.CheckBox chkDeletePhysically;
        internal System.Windows.Forms.Button btnEmptyFile;
        internal System.Windows.Forms.Button btnReadFromOffset;
        internal System.Windows.Forms.TextBox txtFromOffs;
        internal System.Windows.Forms.TextBox txtNumOfss;
        private System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Button btnOpenFile;
        internal System.Windows.Forms.Button btnCloseAllFiles;
        internal System.Windows.Forms.Button btn1stMicroEmptySector;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.TextBox txtSetUP_Num;
        internal System.Windows.Forms.Label label38;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.TextBox txtErrSetUP;
        internal System.Windows.Forms.Button btnSetUserProgramStatus;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtRdPageNumOfBytes;
        private System.Windows.Forms.TextBox txtRdPageOffset;
        private System.Windows.Forms.TextBox txtRdPageNo;
        private System.Windows.Forms.Button btnReadPage;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chkUpdateLbl;
        internal System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.DataGridView dgvProgramms;
        internal System.Windows.Forms.Button btnReadAllUserProgramSpecification;
        internal System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox13;
        internal System.Windows.Forms.Label label30;
        internal System.Windows.Forms.Label label33;
        internal System.Windows.Forms.Label label34;
        internal System.Windows.Forms.Label label56;
        internal System.Windows.Forms.Label label57;
        internal System.Windows.Forms.Label label60;
        internal System.Windows.Forms.TextBox txtReadTimeH;
        internal System.Windows.Forms.TextBox txtReadTimeM;
        internal System.Windows.Forms.TextBox txtReadTimeS;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.TextBox txtReadDateY;
        internal System.Windows.Forms.TextBox txtReadDateM;
        internal System.Windows.Forms.TextBox txtReadDateD;
        private System.Windows.Forms.GroupBox groupBox14;
        internal System.Windows.Forms.Label label31;
        internal System.Windows.Forms.TextBox tvtErrVoltage;
        internal System.Windows.Forms.Button btnReadVoltage;
        private System.Windows.Forms.Label label32;
        internal System.Windows.Forms.TextBox txtVoltage;
        private System.Windows.Forms.Button btnWritePage;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ComboBox cmbEraseType;
        private System.Windows.Forms.TextBox txtPageOrSectorOrBlockNo;
        private System.Windows.Forms.Button btnEraseDflash;
        internal System.Windows.Forms.Label label42;
        internal System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbSetUP_Status;
        internal System.Windows.Forms.Button btnquickDel;
        internal System.Windows.Forms.Button btnDeleteAllFiles;
        internal System.Windows.Forms.Button btnFormat_Dflash;
        private System.Windows.Forms.Label lblwait;
        internal System.Windows.Forms.Label label28;
        internal System.Windows.Forms.Label label58;
        internal System.Windows.Forms.TextBox txtErrUserProgram;
        internal System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbFixedAddress;
        internal System.Windows.Forms.Button btnSendFrimWare;
        private System.Windows.Forms.Label label59;
        internal System.Windows.Forms.Button btnReadUserProgramInformation;
        internal System.Windows.Forms.TextBox txt_UpNom;
        internal System.Windows.Forms.Button btnWriteUserProgramInformation;
        private System.Windows.Forms.Label lbltotal2;
        private System.Windows.Forms.ProgressBar progressBar2;
        internal System.Windows.Forms.Button btnExecuteUserProgram;
        private System.Windows.Forms.Label lblfrom2;
        private System.Windows.Forms.TabPage tabPage4;
        internal System.Windows.Forms.GroupBox groupBox6;
        internal System.Windows.Forms.Label Label111;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.TextBox txtVoltTime;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.TextBox txtVoltDate;
        internal System.Windows.Forms.Label label85;
        internal System.Windows.Forms.TextBox txtVoltage_P;
        internal System.Windows.Forms.Label label86;
        internal System.Windows.Forms.TextBox txtStatusVoltage;
        internal System.Windows.Forms.Label Label109;
        internal System.Windows.Forms.Button btnReadBatteryVoltage;
        internal System.Windows.Forms.TextBox txtReadBatteryVoltageErr;
        internal System.Windows.Forms.GroupBox groupBox9;
        internal System.Windows.Forms.Label label87;
        internal System.Windows.Forms.Label label88;
        internal System.Windows.Forms.TextBox txtTimeLowPower;
        internal System.Windows.Forms.Label label91;
        internal System.Windows.Forms.TextBox txtDateLowPower;
        internal System.Windows.Forms.Label label92;
        internal System.Windows.Forms.Label label93;
        internal System.Windows.Forms.Label label94;
        internal System.Windows.Forms.TextBox txtTimeAPF;
        internal System.Windows.Forms.Label label95;
        internal System.Windows.Forms.TextBox txtDateAPF;
        internal System.Windows.Forms.Label label96;
        internal System.Windows.Forms.TextBox txtTimeUser;
        internal System.Windows.Forms.Label label97;
        internal System.Windows.Forms.TextBox txtDateUser;
        internal System.Windows.Forms.Label label98;
        internal System.Windows.Forms.Label label112;
        internal System.Windows.Forms.TextBox txtTypeOfPowerOff;
        internal System.Windows.Forms.Label label113;
        internal System.Windows.Forms.TextBox txtPowerOffStatusErr;
        internal System.Windows.Forms.Button btnPowerOffStatus;
        internal System.Windows.Forms.Button btnAutoCheck;
        internal System.Windows.Forms.GroupBox groupBox18;
        internal System.Windows.Forms.Label label116;
        internal System.Windows.Forms.Label label120;
        internal System.Windows.Forms.TextBox txtErrTime;
        internal System.Windows.Forms.Label label122;
        internal System.Windows.Forms.TextBox txtErrDate;
        internal System.Windows.Forms.Label label124;
        internal System.Windows.Forms.TextBox txtErrChar;
        internal System.Windows.Forms.Label label79;
        internal System.Windows.Forms.TextBox txtRTCErr;
        internal System.Windows.Forms.Label label78;
        internal System.Windows.Forms.TextBox txtFileErr;
        internal System.Windows.Forms.Label label125;
        internal System.Windows.Forms.TextBox txtBlueErr;
        internal System.Windows.Forms.Button button3;
        internal System.Windows.Forms.Label label114;
        internal System.Windows.Forms.TextBox txtErrorsErr;
        private System.Windows.Forms.Label label84;
        internal System.Windows.Forms.Label label115;
        private System.Windows.Forms.GroupBox groupBox19;
        internal System.Windows.Forms.Label label118;
        internal System.Windows.Forms.TextBox txtErrfrmW;
        internal System.Windows.Forms.Label label126;
        internal System.Windows.Forms.TextBox txtLowPowerError;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.TextBox txtErrContrast;
        private System.Windows.Forms.Button button4;
        internal System.Windows.Forms.Button button6;
        private System.Windows.Forms.TabPage tabPage5;
        internal System.Windows.Forms.GroupBox groupBox3;
        internal System.Windows.Forms.Button Zenremex;
        internal System.Windows.Forms.TextBox txtReportCount;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox txtErrReportCount;
        internal System.Windows.Forms.Label label61;
        internal System.Windows.Forms.GroupBox GroupBox15;
        internal System.Windows.Forms.TextBox txtCharDeviceModel;
        internal System.Windows.Forms.TextBox txtDeviceModel;
        internal System.Windows.Forms.Label Label89;
        internal System.Windows.Forms.Label Label90;
        internal System.Windows.Forms.TextBox txtErrDeviceModel;
        internal System.Windows.Forms.Button btnDeviceModel;
        internal System.Windows.Forms.Label Label117;
        internal System.Windows.Forms.GroupBox groupBox21;
        internal System.Windows.Forms.Label label130;
        internal System.Windows.Forms.TextBox txtRepTo;
        internal System.Windows.Forms.Label label129;
        internal System.Windows.Forms.TextBox txtRepFrom;
        internal System.Windows.Forms.TextBox txtReportAscii;
        internal System.Windows.Forms.TextBox txtReport;
        internal System.Windows.Forms.Label label80;
        internal System.Windows.Forms.Label label127;
        internal System.Windows.Forms.TextBox txtErrReport;
        internal System.Windows.Forms.Label label128;
        private System.Windows.Forms.DataGridView DgvMaster;
        private System.Windows.Forms.DataGridView Dgvdetail;
        private System.Windows.Forms.Button btnDeleteReport;
        private System.Windows.Forms.Button btnDeleteAllReports;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        #region ScriptDevelopper
        /// <summary>
        /// Opens the first HID device with the fixed vendor and product IDs 0xC251 and 0x2201 and
        /// returns one input report as raw bytes. It returns null when the stream cannot be opened.
        /// LINQ First throws InvalidOperationException when no attached device matches. This method
        /// ignores the shared device field and the TTRCommands layer.
        /// </summary>
        public byte[] ReadModelNumber()
        {
            HidDevice dev = (new HidDeviceLoader()).GetDevices(0xC251, 0x2201).First();
            HidStream stream;
            if (!dev.TryOpen(out stream)) return null;
            // Read blocks for at most 10000 ms, that is 10 seconds, waiting for the device to send
            // a report.
            stream.ReadTimeout = 10000;
            // The using block disposes the stream after the single Read, so each call opens and
            // closes the device on its own.
            using (stream) return stream.Read();
        }

        /// <summary>
        /// Writes each byte as its decimal value on a separate line to RFiles\myData.txt next to
        /// the running assembly, then opens Explorer with that file selected. For example, the
        /// bytes {1, 255} produce the text "1", newline, "255", newline. The user is asked before
        /// an existing file is replaced.
        /// </summary>
        public void ToTextFile(byte[] input)
        {
            string text = "";
            foreach (byte b in input)
            {
                text += b.ToString() + Environment.NewLine;
            }
            // The folder of the executing assembly, so the output lands beside the program rather
            // than in the current working directory.
            string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // RFiles is created on first use. CreateDirectory does nothing if the folder already
            // exists, and the Exists check only skips that call.
            string dir = location + @"\RFiles";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }


            string path = dir + @"\myData.txt";
            // If the file already exists, a Yes/No prompt decides: Yes deletes it and carries on,
            // while No returns without writing anything or opening Explorer.
            if (File.Exists(path))
            {
                if (MessageBox.Show("فایل موجود است باز نویسی شود", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    File.Delete(path);
                }
                else
                {
                    return;
                }

            }
            // File.Create returns an open FileStream that does not allow sharing. Closing it at
            // once releases the handle; otherwise the StreamWriter below would fail to open the
            // same path with an IOException.
            File.Create(path).Close();
            // StreamWriter(path) overwrites the file and uses UTF-8 encoding. Close flushes the
            // text to disk.
            StreamWriter sswriter = new StreamWriter(path);
            sswriter.Write(text);
            sswriter.Close();

            // The "/select," switch makes Explorer open the containing folder with the file
            // highlighted. The quotes keep a path that contains spaces as one argument.
            string args = "/select, \"" + path + "\"";
            System.Diagnostics.Process.Start("explorer.exe", args);

        }

        #endregion
        /// <summary>
        /// Selects the device by USB_HID_Name, storing the handle and IDs into the device, P_id and
        /// V_id fields for all later commands. It then reads the model string and shows both the
        /// text and its ASCII codes joined by commas. This is the only handler shown that assigns
        /// the shared device.
        /// </summary>
        private void btnDeviceModel_Click(object sender, EventArgs e)
        {

            string device_ID = "";
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();
            // All four targets are passed by ref, so the chosen device and its IDs become form
            // state, not locals.
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_ID, ref P_id, ref V_id);
            int rx_ERRORCODE = 0;
            string device_model = "";
            // Clears the three output boxes before the read, so a failed read leaves them blank
            // instead of showing the previous result.
            SetStatus(txtDeviceModel, "");
            SetStatus(txtErrDeviceModel, "");
            SetStatus(txtCharDeviceModel, "");


            // These sleeps run on the UI thread, so the form stops responding for about 150 ms in
            // total around the model read.
            Thread.Sleep(50);
            ttrCommands.Read_Device_Model2(device, ref device_model, ref rx_ERRORCODE);
            Thread.Sleep(100);

            // The raw error code is displayed before any branch is taken, so it stays visible even
            // when a message box follows.
            txtErrDeviceModel.Text = rx_ERRORCODE.ToString();

            // A stream write failure is reported through Msb_ErrConnection and ends the handler,
            // so the model boxes stay empty.
            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ErrNone)
            {
                txtDeviceModel.Text = device_model;
                string s = device_model;
                // Each character becomes its ASCII code followed by a comma. For example, "AB"
                // appends "65," then "66,", giving "65,66," before the trailing comma is removed
                // below. Non-ASCII characters are encoded by Encoding.ASCII as 63.
                foreach (byte b in Encoding.ASCII.GetBytes(s))
                {
                    txtCharDeviceModel.AppendText(b.ToString() + ",");
                }
                // When the model string is empty, nothing is appended, and Remove(Length - 1, 1)
                // would be called with -1 and throw ArgumentOutOfRangeException. The guard skips
                // the trim in that case.
                if (!string.IsNullOrWhiteSpace(s))
                {
                    txtCharDeviceModel.Text = txtCharDeviceModel.Text.Remove(txtCharDeviceModel.Text.Length - 1, 1);
                }

            }

            // The device-selection error is checked last here, after the success branch, which
            // differs from the order used by the other handlers.
            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Hides three tab pages, puts the assembly version into the window title, then runs
        /// button2_Click as if the user had pressed it, passing the same sender and event
        /// arguments.
        /// </summary>
        private void frmTTR_Load(object sender, EventArgs e)
        {


            // Removing a page from TabPages only takes it out of the tab strip. The page and its
            // controls still exist, and handlers can still reach them in code.
            TabControl1.TabPages.Remove(TabPage2);
            TabControl1.TabPages.Remove(TabPage3);
            TabControl1.TabPages.Remove(tabPage4);

            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            this.Text = string.Format("TTR Commands Version {0}", ver);
            button2_Click(sender, e);
        }
        private void button5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends Turn_Off to the shared device. Only ERROR_DeviceSelected leads to a message box;
        /// any other returned code leaves no visible result on the form.
        /// </summary>
        private void btnTurnOff_Click(object sender, EventArgs e)
        {

            int rx_ERRORCODE = 0;
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();
            ttrCommands.Turn_Off(device, ref rx_ERRORCODE);
            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

        }

        private void button5_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks that the name and maximum size are filled in, asks for confirmation showing both
        /// values, calls Create_File, and on ErrNone refreshes the file list through
        /// btnReadFileProperty_Click. Every code other than the two handled errors and success
        /// falls through to a generic message box that shows the code.
        /// </summary>
        private void btnCreateFile_Click(object sender, EventArgs e)
        {


            int rx_ERRORCODE = 0;
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();

            // Both boxes must contain non-whitespace text. Otherwise a Persian prompt asks the
            // user to enter the input parameters, and nothing is sent to the device.
            if (String.IsNullOrWhiteSpace(txtFileName.Text) || String.IsNullOrWhiteSpace(txtFileMaxSize.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The confirmation shows the trimmed name and size. Any answer other than Yes cancels
            // before the device is contacted.
            if (MessageBox.Show("آیا قصد ایجاد فایل جدید را دارید؟" + Environment.NewLine + txtFileName.Text.Trim() + "  :نام فایل" + Environment.NewLine + txtFileMaxSize.Text.Trim() + "  :حداکثر سایز", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // The name is trimmed before sending. Convert.ToInt32 accepts surrounding spaces such
            // as " 100 ", but throws FormatException for text like "10k" and OverflowException for
            // values outside the int range.
            ttrCommands.Create_File(device, txtFileName.Text.Trim(), Convert.ToInt32(txtFileMaxSize.Text), ref rx_ERRORCODE);

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }


            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }



            // On success, the file property grid is reloaded with the same sender and arguments,
            // so the new file appears without a separate click.
            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("فایل با موفقیت ایجاد شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
                return;
            }

            // Reached for any code not handled above; the numeric code is shown next to a Persian
            // error message.
            MessageBox.Show(rx_ERRORCODE.ToString() + " " + Environment.NewLine + "خطا در ایجاد فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);



        }

        /// <summary>
        /// Reads the USB buffer size from the device and, on success, stores it in the static
        /// TTRCommands.BufferSize without showing anything. Success is checked first, then device
        /// selection, then stream write, with a generic error message for every other code.
        /// </summary>
        private void btnBufferSize_Click(object sender, EventArgs e)
        {

            // Pauses the UI thread for 100 ms before the request is sent.
            Thread.Sleep(100);

            int rx_ERRORCODE = 0;
            int rx_buffer = 0;


            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();
            ttrCommands.ReadUsb_BufferSize(device, ref rx_buffer, ref rx_ERRORCODE);

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ErrNone)
            {
                // BufferSize is assigned through the type name, so it is static. It is therefore
                // shared by every TTRCommands instance that later handlers create, even though
                // each handler builds a fresh object.
                TTRCommands.TTRCommands.BufferSize = rx_buffer;
                return;

            }


            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }


            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }


            MessageBox.Show(rx_ERRORCODE.ToString() + " " + Environment.NewLine + "خطا درخواندن سایز بافر=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);



        }

        /// <summary>
        /// Validates the program number, reads that user program's specification from the device,
        /// and spreads the returned name, size, date, time, start address, status and XOR value
        /// across the text boxes. The write handler later rebuilds its request from these same
        /// boxes.
        /// </summary>
        private void btnReadUserProgramSpecification_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNOAPPRead.Text))
            {
                MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            char[] validDigits = { '1', '2', '3' };
            // Length 1 together with IndexOfAny means the text must be exactly one of "1", "2" or
            // "3". For example, "4", "12" and "01" are all rejected, which keeps the
            // Convert.ToByte call below from failing.
            if (txtNOAPPRead.Text.Length != 1 || txtNOAPPRead.Text.IndexOfAny(validDigits) == -1)
            {
                MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            SetStatus(txtErrReadUserProgramSpecification, "");
            Thread.Sleep(100);
            int rx_ERRORCODE = 0;


            string rx_AP_name = "";
            string rx_AP_date = "";
            string rx_AP_Time = "";
            Int64 rx_AP_size = 0;
            int rx_AP_startAdd = 0;
            char rx_AP_status = ' ';
            int rx_AP_xor = 0;
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();

            // The program number goes in by value, and every specification field comes back
            // through ref along with the error code.
            ttrCommands.ReadUserProgramsSpecification(device, Convert.ToByte(txtNOAPPRead.Text), ref rx_AP_name,
                                                                                     ref rx_AP_size,
                                                                                     ref rx_AP_date,
                                                                                     ref rx_AP_Time,
                                                                                     ref rx_AP_startAdd,
                                                                                     ref rx_AP_status,
                                                                                     ref rx_AP_xor,
                                                                                     ref rx_ERRORCODE);
            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }


            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }



            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ErrNone)
            {

                txtReadName.Text = rx_AP_name.Trim();
                txtReadSize.Text = rx_AP_size.ToString();
                // The date is expected as an 8-character string split 4/2/2 into year, month and
                // day, and the time as a 6-character string split 2/2/2. A shorter string makes
                // Substring throw ArgumentOutOfRangeException.
                txtReadDateY.Text = rx_AP_date.Substring(0, 4);
                txtReadDateM.Text = rx_AP_date.Substring(4, 2);
                txtReadDateD.Text = rx_AP_date.Substring(6, 2);
                txtReadTimeH.Text = rx_AP_Time.Substring(0, 2);
                txtReadTimeM.Text = rx_AP_Time.Substring(2, 2);
                txtReadTimeS.Text = rx_AP_Time.Substring(4, 2);
                txtStartAdd.Text = rx_AP_startAdd.ToString();
                // The single status character is shown as a one-character string, which the write
                // handler converts back with Convert.ToChar.
                txtStatus.Text = Convert.ToString(rx_AP_status);
                txtXOR.Text = rx_AP_xor.ToString();



            }



            // Written for every outcome that reaches this point, including codes that are neither
            // ErrNone nor one of the two handled errors; in those cases the fields keep their
            // earlier values.
            txtErrReadUserProgramSpecification.Text = rx_ERRORCODE.ToString();

        }

        /// <summary>
        /// Reads a single byte, up, from the device and shows it in txt_UpNom. The write handler
        /// expects that same box to hold 1, 2 or 3.
        /// </summary>
        private void btnReadUserProgramInformation_Click(object sender, EventArgs e)
        {




            int rx_ERRORCODE = 0;
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();
            byte up = 0;

            // Clears both boxes, then waits 100 ms on the UI thread before the request.
            SetStatus(txt_UpNom, "");
            SetStatus(txtErrUserProgram, "");
            Thread.Sleep(100);

            ttrCommands.ReadUserProgramsInformation(device, ref up, ref rx_ERRORCODE);

            // The error code is displayed before the checks, so it remains visible even when a
            // message box ends the handler.
            txtErrUserProgram.Text = rx_ERRORCODE.ToString();

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }

            // Reached for ErrNone and for any other code that is not one of the two handled
            // errors, so up is displayed in all of those cases.
            txt_UpNom.Text = up.ToString();


        }

        /// <summary>
        /// Validates txt_UpNom as a single digit from 1 to 3, sends it with
        /// WriteUserProgramsInformation, then writes the value back and shows the error code.
        /// Unlike the read handler, the code box is filled only when neither handled error occurs.
        /// </summary>
        private void btnWriteUserProgramInformation_Click(object sender, EventArgs e)
        {


            SetStatus(txtErrUserProgram, "");
            Thread.Sleep(100);

            int rx_ERRORCODE = 0;
            char[] validDigits = { '1', '2', '3' };
            // The same one-character test as the specification handlers: "2" passes, while "0",
            // "4" and "22" are rejected before any conversion.
            if (txt_UpNom.Text.Length != 1 || txt_UpNom.Text.IndexOfAny(validDigits) == -1)
            {
                MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            byte up = Convert.ToByte(txt_UpNom.Text);


            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();

            ttrCommands.WriteUserProgramsInformation(device, up, ref rx_ERRORCODE);

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }

            // Writes the parsed byte back to the box. After the validation above, this is the same
            // single digit the user entered.
            txt_UpNom.Text = up.ToString();

            txtErrUserProgram.Text = rx_ERRORCODE.ToString();

        }

        /// <summary>
        /// Rebuilds a program specification from the boxes filled by
        /// btnReadUserProgramSpecification_Click, sends it for the numbered program, and on ErrNone
        /// waits 70 ms and reloads every specification through
        /// btnReadAllUserProgramSpecification_Click. The intended flow is to read the
        /// specification, edit the boxes, and then write it back.
        /// </summary>
        private void btnWriteUserProgramSpecification_Click(object sender, EventArgs e)
        {

            if (String.IsNullOrWhiteSpace(txtNOAPPRead.Text))
            {
                MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            char[] validDigits = { '1', '2', '3' };
            if (txtNOAPPRead.Text.Length != 1 || txtNOAPPRead.Text.IndexOfAny(validDigits) == -1)
            {
                MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }



            // Size and start address must be non-blank. Status must be exactly one character,
            // because Convert.ToChar(string) throws FormatException for any other length. The
            // name, date and time boxes are not checked here.
            if (string.IsNullOrWhiteSpace(txtReadSize.Text) || string.IsNullOrWhiteSpace(txtStartAdd.Text) || txtStatus.Text.Length != 1)
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            int rx_ERRORCODE = 0;


            string rx_AP_name = txtReadName.Text;
            // Year, month and day are joined with no separators, mirroring the 4/2/2 split on
            // read. Nothing pads the parts, so a one-digit month shortens the string.
            string rx_AP_date = txtReadDateY.Text + txtReadDateM.Text + txtReadDateD.Text;
            string rx_AP_Time = txtReadTimeH.Text + txtReadTimeM.Text + txtReadTimeS.Text;
            // Convert.ToInt64 and Convert.ToInt32 throw FormatException on non-numeric text and
            // OverflowException when a value is out of range.
            Int64 rx_AP_size = Convert.ToInt64(txtReadSize.Text);
            int rx_AP_startAdd = Convert.ToInt32(txtStartAdd.Text);
            char rx_AP_status = Convert.ToChar(txtStatus.Text);
            // The XOR argument is always sent as 0; the txtXOR box is not read by this handler.
            byte rx_AP_xor = 0;
            TTRCommands.TTRCommands ttrCommands = new TTRCommands.TTRCommands();


            ttrCommands.WriteUserProgramsSpecification(device, Convert.ToByte(txtNOAPPRead.Text), rx_AP_name,
                                                                                      rx_AP_size,
                                                                                      rx_AP_date,
                                                                                      rx_AP_Time,
                                                                                      rx_AP_startAdd,
                                                                                      rx_AP_status,
                                                                                      rx_AP_xor,
                                                                                      ref rx_ERRORCODE);


            // Filled before the checks, in the same box the read handler uses, so read and write
            // results share one display.
            txtErrReadUserProgramSpecification.Text = rx_ERRORCODE.ToString();

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + rx_ERRORCODE.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }


            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(rx_ERRORCODE);
                return;
            }

            if (rx_ERRORCODE == (int)TTRCommands.TTRCommands.Error_Response.ErrNone)
            {
                // Waits 70 ms on the UI thread before reloading the whole specification list, so
                // the grid shows the state after the write.
                Thread.Sleep(70);
                btnReadAllUserProgramSpecification_Click(sender, e);
            }


        }


    }
}
