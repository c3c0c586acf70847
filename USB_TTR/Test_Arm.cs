/*
 * Drives a USB HID device from a Windows Forms test panel by sending one command per button click.
 * Each handler builds a new TTRCommands, passes the shared `device` field, shows the integer error
 * code, and branches on Error_Response values. btnDeviceModel_Click passes `device`, `P_id` and
 * `V_id` by ref to select_Device, so the chosen device is stored in the form for the other
 * handlers to use. On load, three tab pages are removed and fill_combobox fills the lists and
 * seeds the date/time boxes from the local clock. ReadModelNumber and ToTextFile open the HID
 * device directly through HidSharp and write bytes to a text file.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using HidSharp;
using System.IO;
using System.Text;
using System.Linq; using System.Text.RegularExpressions;
using System.Threading;

namespace USB_TTR
{
public partial class Test_Arm: Form
{
 private System.ComponentModel.IContainer components;
 internal TextBox txtReadErrFileProperty;
 internal Label Label108;
 internal DataGridView dgvReadFileProperty;
 internal Button btnReadFileProperty;
 internal TabPage TabPage3;
 internal GroupBox GroupBox28;
 internal Label Label107;
 internal TextBox txtNOAPPRead;
 internal Label Label106;
 internal TextBox txtStatus;
 internal Label Label105;
 internal TextBox txtXOR;
 internal Label Label104;
 internal TextBox txtStartAdd;
 internal Label Label103;
 internal Label Label101;
 internal Label Label100;
 internal TextBox txtReadSize;
 internal Label Label99;
 internal TextBox txtReadName;
 internal Label Label102;
 internal TextBox txtErrReadUserProgramSpecification;
 internal Button btnReadUserProgramSpecification;
 internal Button btnCreateFile;
 internal Button btnDelFile;
 internal Label Label24;
 internal Label Label25;
 internal GroupBox GroupBox17;
 internal Button btnWriteBulk;
 internal Label lblMsg;
 internal Button btnVerifyData;
 internal Button btnReadDate;
 internal Button btnRenameFile;
 internal ToolTip ToolTip1;
 internal TextBox txtErrTurnOff;
 internal Button btnTurnOff;
 internal Label Label26;
 internal GroupBox GroupBox7;
 internal Label Label23;
 internal TextBox txtErrReadHardProperty;
 internal TextBox txtReserved;
 internal TextBox txtNOUC;
 internal TextBox txtNOF;
 internal Button btnReadHardProperty;
 internal Label Label77;
 internal TextBox txtSetDateTimeErr;
 internal Label Label66;
 internal Button btnSetDateTimeOfRTC;
 internal Label Label16;
 internal Label Label67;
 internal Label Label68;
 internal Label Label73;
 internal Label Label74;
 internal Label Label69;
 internal Button btnFormat;
 internal Label Label70;
 internal Label Label71;
 internal Label Label62;
 internal TextBox txtY;
 internal TextBox txtMo;
 internal Label Label72;
 internal TextBox txtD;
 internal Button btnReadDateTimeOfRTC;
 internal Button btnReadSettings;
 internal Button btnWriteSettings;
 internal Label Label14;
 internal TextBox txtReadDateTimeErr;
 internal NumericUpDown nudContrast;
 internal GroupBox gbLCDBacklight;
 internal TabPage TabPage1;
 internal GroupBox GroupBox2;
 internal GroupBox GroupBox20;
 internal TextBox txtTime;
 internal Label Label75;
 internal Label Label63;
 internal Label Label76;
 internal TextBox txtDay;
 internal TextBox txtDate;
 internal Label Label64;
 internal Label Label65;
 internal TextBox txtH;
 internal TextBox txtM;
 internal TextBox txtS;
 internal GroupBox GroupBox30;
 internal Label Label121;
 internal TextBox txtUniqueID;
 internal TextBox txtErrBeforeUniqueID;
 internal Label Label110;
 internal TextBox txtErrUniqueID;
 internal Button btnReadUniqueID;
 internal Button btnWriteUniqueID;
 internal TabControl TabControl1;
 internal TabPage TabPage2;
 private Label label13;
 private Label label19;
 private TextBox txtFileMaxSize;
 private Label label21;
 private TextBox txtFileName;
 private Label label27;
 internal Button btnWriteUserProgramSpecification;
 private CheckBox chkDeletePhysically;
 internal Button btnEmptyFile;
 internal Button btnReadFromOffset;
 internal TextBox txtFromOffs;
 internal TextBox txtNumOfss;
 private Label label35;
 internal Button btnOpenFile;
 internal Button btnCloseAllFiles;
 internal Button btn1stMicroEmptySector;
 internal Label label36;
 internal TextBox txtSetUP_Num;
 internal Label label38;
 internal Label label37;
 internal TextBox txtErrSetUP;
 internal Button btnSetUserProgramStatus;
 private GroupBox groupBox4;
 private TextBox txtRdPageNumOfBytes;
 private TextBox txtRdPageOffset;
 private TextBox txtRdPageNo;
 private Button btnReadPage;
 private Label label40;
 private Label label39;
 private Label label2;
 internal Button button2;
 internal Label label44;
 internal Label label45;
 internal Label label43;
 private ComboBox cmbWD;
 internal TextBox txtsecurity1;
 internal TextBox txtsecurity2;
 internal Label label46;
 internal Label label47;
 internal TextBox txtsecurity5;
 internal TextBox txtsecurity4;
 internal TextBox txtsecurity3;
 internal Label label50;
 internal Label label49;
 internal Label label48;
 internal Label label54;
 internal Label label53;
 internal Label label52;
 internal Label label51;
 private CheckBox chkEraseSector;
 private Label label55;
 private Label lblTotal;
 private Label lblFrom;
 private ProgressBar progressBar1;
 private System.ComponentModel.BackgroundWorker backgroundWorker1;
 private System.Windows.Forms.Timer timer1;
 private CheckBox chkUpdateLbl;
 internal GroupBox groupBox12;
 private DataGridView dgvProgramms;
 internal Button btnReadAllUserProgramSpecification;
 internal GroupBox groupBox8;
 private GroupBox groupBox11;
 private GroupBox groupBox5;
 private GroupBox groupBox13;
 internal Label label30;
 internal Label label33;
 internal Label label34;
 internal Label label56;
 internal Label label57;
 internal Label label60;
 internal TextBox txtReadTimeH;
 internal TextBox txtReadTimeM;
 internal TextBox txtReadTimeS;
 internal Label label20;
 internal Label label6;
 internal Label label7;
 internal Label label12;
 internal TextBox txtReadDateY;
 internal TextBox txtReadDateM;
 internal TextBox txtReadDateD;
 internal Label label3;
 private GroupBox groupBox14;
 internal Label label31;
 internal TextBox tvtErrVoltage;
 internal Button btnReadVoltage;
 private Label label32;
 internal TextBox txtVoltage;
 private Button btnWritePage;
 internal TextBox txtDflashNo;
 internal Label label81;
 internal TextBox txtDflashID;
 internal Label label82;
 internal TextBox txtErrReadDflashID;
 internal Button btnReadDflashID;
 internal Label lblRTCStat;
 internal Label label83;
 private GroupBox groupBox16;
 private GroupBox groupBox10;
 private ComboBox cmbEraseType;
 private TextBox txtPageOrSectorOrBlockNo;
 private Button btnEraseDflash;
 internal Label label42;
 internal Label label41;
 private ComboBox cmbSetUP_Status;
 internal Button btnquickDel;
 internal Button btnDeleteAllFiles;
 internal Button btnFormat_Dflash;
 private Label lblwait;
 internal Label label28;
 internal Label label58;
 internal TextBox txtErrUserProgram;
 internal Label label22;
 private ComboBox cmbFixedAddress;
 internal Button btnSendFrimWare;
 private Label label59;
 internal Button btnReadUserProgramInformation;
 internal TextBox txt_UpNom;
 internal Button btnWriteUserProgramInformation;
 private Label lbltotal2;
 private ProgressBar progressBar2;
 internal Button btnExecuteUserProgram;
 private Label lblfrom2;
 private TabPage tabPage4;
 internal GroupBox groupBox6;
 internal Label Label111;
 internal Label label10;
 internal TextBox txtVoltTime;
 internal Label label11;
 internal TextBox txtVoltDate;
 internal Label label85;
 internal TextBox txtVoltage_P;
 internal Label label86;
 internal TextBox txtStatusVoltage;
 internal Label Label109;
 internal Button btnReadBatteryVoltage;
 internal TextBox txtReadBatteryVoltageErr;
 internal GroupBox groupBox9;
 internal Label label87;
 internal Label label88;
 internal TextBox txtTimeLowPower;
 internal Label label91;
 internal TextBox txtDateLowPower;
 internal Label label92;
 internal Label label93;
 internal Label label94;
 internal TextBox txtTimeAPF;
 internal Label label95;
 internal TextBox txtDateAPF;
 internal Label label96;
 internal TextBox txtTimeUser;
 internal Label label97;
 internal TextBox txtDateUser;
 internal Label label98;
 internal Label label112;
 internal TextBox txtTypeOfPowerOff;
 internal Label label113;
 internal TextBox txtPowerOffStatusErr;
 internal Button btnPowerOffStatus;
 internal Button btnAutoCheck;
 private ComboBox cmbRRTCMod;
 private ComboBox cmbWRTCMod;
 internal GroupBox groupBox18;
 internal Label label116;
 internal Label label120;
 internal TextBox txtErrTime;
 internal Label label122;
 internal TextBox txtErrDate;
 internal Label label124;
 internal TextBox txtErrChar;
 internal Label label79;
 internal TextBox txtRTCErr;
 internal Label label78;
 internal TextBox txtFileErr;
 internal Label label125;
 internal TextBox txtBlueErr;
 internal Button button3;
 internal Label label114;
 internal TextBox txtErrorsErr;
 private Label label84;
 internal Label label115;
 private GroupBox groupBox19;
 internal Label label118;
 internal TextBox txtErrfrmW;
 internal TextBox txtCharUniqId;
 internal Label label123;
 internal Label label119;
 internal Label label126;
 internal TextBox txtLowPowerError;
 internal Label Label15;
 internal Label label17;
 internal TextBox txtErrContrast;
 private Button button4;
 internal Button button6;
 private TabPage tabPage5;
 internal GroupBox groupBox3;
 internal TextBox txtReportCountAscii;
 internal Button Zenremex;
 internal TextBox txtReportCount;
 internal Label label9;
 internal Label label29;
 internal TextBox txtErrReportCount;
 internal Label label61;
 internal GroupBox GroupBox15;
 internal TextBox txtCharDeviceModel;
 internal TextBox txtDeviceModel;
 internal Label Label89;
 internal Label Label90;
 internal TextBox txtErrDeviceModel;
 internal Button btnDeviceModel;
 internal Label Label117;
 internal GroupBox groupBox21;
 internal Label label130;
 internal TextBox txtRepTo;
 internal Label label129;
 internal TextBox txtRepFrom;
 internal TextBox txtReportAscii;
 internal TextBox txtReport;
 internal Label label80;
 internal Label label127;
 internal TextBox txtErrReport;
 internal Label label128;
 private DataGridView DgvMaster;
 private DataGridView Dgvdetail;
 private Button btnDeleteReport;
 private Button btnDeleteAllReports;
 internal TextBox txtReadTimeOut_ms;
 internal TextBox txtWriteTimeout_ms;
 internal Label Label1;
 internal Label label8;
 internal TextBox txtErrConnectToH10;
 internal Label Label4;
 internal Button btnConnectToH11;
 internal Label Label5;
 internal Label label18;
 internal Button btnBufferSize;
 internal TextBox txtBufferSize;
 internal GroupBox G1;
 private Label lblConnection;
 private Button btnOk;
 private Label lblDeviceName;
 private Button button5;
 private ComboBox cmbDeviceList;
 internal Button btnDFlashSize;
 internal TextBox txtDFlashSize;
 private Button button1;
 private TextBox txttest;
 internal GroupBox GroupBox1;

 /// <summary>
 /// Passed as the name filter both when listing devices in fill_combobox and when selecting one in
 /// btnDeviceModel_Click.
 /// </summary>
 string USB_HID_Name = "TTR10"; 
public Test_Arm()
{
    InitializeComponent();
    // BackgroundWorker throws InvalidOperationException on ReportProgress unless this flag is
    // true, so it is set right after the designer controls exist.
    backgroundWorker1.WorkerReportsProgress = true;
}


#region Plug & Play USB Device

private TTRCommands.report_type[] rep;
private bool isProcessRunning;
private int device_type = 0;
/// <summary>
/// Both IDs are passed by ref to select_Device, which may overwrite them with the selected device's
/// values.
/// </summary>
private int P_id = 0;
private   int V_id = 0;
/// <summary>
/// HID handle shared by every command handler; it starts as null and is assigned only through
/// select_Device's ref parameter, so commands run before a device is selected get a null device.
/// </summary>
private HidDevice device;
/// <summary>
/// Opens the first HID device matching fixed vendor and product IDs and returns one input report,
/// or null if the device cannot be opened. First() throws InvalidOperationException when no device
/// matches. The using block disposes the stream even though the buffer is returned from inside it.
/// </summary>
public    byte[] ReadModelNumber()
{
    var loader = new HidDeviceLoader();
     var dev = loader.GetDevices(49745, 8705, null, null).First();
    HidStream hidStream;
    if (!dev.TryOpen(out hidStream)) return null;
    using (hidStream)
    {
    // ReadTimeout is in milliseconds, so the blocking Read waits at most 10 seconds for a report.
    hidStream.ReadTimeout = 10000;
    byte[] inBuffer = hidStream.Read();

return inBuffer;
    }
}

//***************************************
public void ToTextFile(byte[] input)
{
    // Writes each input byte as a decimal number on its own line, so {1, 255} becomes "1",
    // newline, "255", newline.
    string buffer = "";
    foreach (byte b in input)
    {
        buffer = buffer + b + Environment.NewLine;
    }
    // The RFiles folder sits next to the running executable and is created on first use.
    string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+@"\RFiles";
    if (!Directory.Exists(path))
    { 
        Directory.CreateDirectory(path);
    }
    string fileName = path + @"\myData.txt";
    // When myData.txt already exists, the user is asked whether to overwrite it; answering No
    // returns without writing anything.
    if (File.Exists(fileName))
    {
        if (MessageBox.Show("فایل موجود است باز نویسی شود", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
            File.Delete(fileName);
        }else{
        return;
        }
    }
    File.Create(fileName).Close();
    
    StreamWriter file = new StreamWriter(fileName);
    file.Write(buffer);
    file.Close();
    
    // explorer.exe with /select opens the containing folder with the file highlighted; the quotes
    // keep paths that contain spaces in one argument.
    string argument = "/select, \"" + fileName + "\"";

    Process.Start("explorer.exe", argument);

}
#endregion

#region Process_txtfile
/// <summary>
/// Selects the device first, clears the three output boxes, then reads the model string. The error
/// code is always displayed. On success the model is shown both as text and as its ASCII byte
/// values.
/// </summary>
private void btnDeviceModel_Click(object sender, EventArgs e)
{
        string modelname = "";
        TTRCommands ttrCommands = new TTRCommands();


        ttrCommands.select_Device(this.USB_HID_Name, ref device, ref modelname, ref P_id, ref V_id); //Before the connection is established, the device that the user wants must be selected
      int errorCode=0;
            SetStatus(txtDeviceModel, "");
            SetStatus(txtErrDeviceModel, "");
            SetStatus(txtCharDeviceModel, "");
            Thread.Sleep(50);
            string ModelNumber = "";
            ttrCommands.Read_Device_Model2(device,  ref ModelNumber,  ref  errorCode);

            Thread.Sleep(100);
            txtErrDeviceModel.Text = errorCode.ToString();
            // A stream write failure is reported through Msb_ErrConnection and ends the handler
            // before the success and no-device checks.
            if (errorCode == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorCode);
                return;
            }
            if (errorCode == TTRCommands.Error_Response.ErrNone)
            {
                txtDeviceModel.Text = ModelNumber;
                string msg = ModelNumber;
                // Encoding.ASCII turns any non-ASCII character into '?' (63). For a model "AB" the
                // loop appends "65,66,".
                byte[] data = Encoding.ASCII.GetBytes(msg);
                foreach (byte b in data)
                {
                    txtCharDeviceModel.AppendText(b + ",");
                }
                // Strips the trailing comma, so "65,66," becomes "65,66". The guard matters for an
                // empty model: nothing was appended, and Remove with index -1 would throw
                // ArgumentOutOfRangeException.
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    txtCharDeviceModel.Text = txtCharDeviceModel.Text.Remove(txtCharDeviceModel.Text.Length - 1, 1);
                }
            }
            // The no-device dialog appears after the code has already been written to
            // txtErrDeviceModel.
            if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorCode.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
       
}


 #endregion
private void button5_Click(object sender, EventArgs e)
{
    fill_combobox();
   
    }
 

#region Sub_fom


/// <summary>
/// Refreshes the device list and rebuilds each fixed-choice list. Every list is cleared before it
/// is filled, so repeated calls from Load and from the refresh buttons do not duplicate items.
/// </summary>
public void fill_combobox()
{
    TTRCommands ttrCommands = new TTRCommands();
    ttrCommands.fillDeviceList(this.cmbDeviceList, this.USB_HID_Name); 
    cmbEraseType.Items.Clear();
    cmbEraseType.Items.Add("Chip");
    cmbEraseType.Items.Add("Sector");
    cmbEraseType.Items.Add("Block");
    cmbEraseType.Items.Add("Page");
    cmbWD.Items.Clear();
    cmbWD.Items.Add("Sunday");
    cmbWD.Items.Add("Monday");
    cmbWD.Items.Add("Tuesday");
    cmbWD.Items.Add("Wednesday");
    cmbWD.Items.Add("Thursday");
    cmbWD.Items.Add("Friday");
    cmbWD.Items.Add("Saturday");
    cmbFixedAddress.Items.Clear();
    cmbFixedAddress.Items.Add("Defaualt");
    cmbFixedAddress.Items.Add("65536");
    cmbFixedAddress.Items.Add("229376");
    cmbFixedAddress.Items.Add("393216");
    cmbRRTCMod.Items.Clear();
    cmbRRTCMod.Items.Add("date & weekday");
    cmbRRTCMod.Items.Add("only time");
    cmbRRTCMod.Items.Add("only weekday");
    cmbRRTCMod.Items.Add("date & time & weekday");
    // Index 3 in this four-item list is "date & time & weekday".
    cmbRRTCMod.SelectedIndex = 3;
    cmbWRTCMod.Items.Clear();
    cmbWRTCMod.Items.Add("date & weekday");
    cmbWRTCMod.Items.Add("only time");
    cmbWRTCMod.Items.Add("date & time & weekday");
    // The write list has only three items, so the same "date & time & weekday" choice is at index
    // 2 here.
    cmbWRTCMod.SelectedIndex = 2;
    DateTime DT = DateTime.Now;
    string SDT = null;
    // The format gives a fixed 14-character string: four digits for the year, then two each for
    // month, day, 24-hour hour, minute and second. The Substring offsets below depend on this. A
    // time of 14:07:09 ends the string with "140709", which fills txtH, txtM and txtS with "14",
    // "07" and "09".
    SDT =DT.ToString("yyyyMMddHHmmss");

    txtY.Text = SDT.Substring(0, 4);
    txtMo.Text =SDT.Substring(4, 2);
    txtD.Text = SDT.Substring(6, 2);                               

    txtH.Text= SDT.Substring(8, 2);
    txtM.Text = SDT.Substring(10, 2);
    txtS.Text = SDT.Substring(12, 2);
    // DayOfWeek.ToString yields English names such as "Monday". These equal the cmbWD items added
    // above, so SelectedItem finds the matching entry.
    SDT = DT.DayOfWeek.ToString();
    cmbWD.SelectedItem =SDT;
}

#endregion

/// <summary>
/// Removing the pages only detaches them from TabControl1; their controls still exist. The title
/// shows the executing assembly's version, and fill_combobox seeds the lists and clock fields.
/// </summary>
private void Test_Arm_Load(object sender, EventArgs e)
{
    TabControl1.TabPages.Remove(TabPage2);
    TabControl1.TabPages.Remove(TabPage3);
    TabControl1.TabPages.Remove(tabPage4);
    Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    this.Text = String.Format("ARM Commands Version {0}", version);
    fill_combobox();  
}

/// <summary>
/// Sends the turn-off command to the current device using the default timeouts of a new
/// TTRCommands. Every result code is displayed, but only the no-device code opens a dialog.
/// </summary>
private void btnTurnOff_Click(object sender, EventArgs e)
{

#region Device turn off


            int errorCode = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Turn_Off(device, ref errorCode);

          
            txtErrTurnOff.Text = errorCode.ToString();

           
            if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorCode.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
          
    
#endregion
   
}

/// <summary>
/// Does the same as button5_Click: it re-runs fill_combobox, which also resets the date/time boxes
/// to the current clock.
/// </summary>
private void button5_Click_1(object sender, EventArgs e)
{
    fill_combobox();
}

/// <summary>
/// Validates input, asks for confirmation, applies the timeouts, creates the file, and refreshes
/// the file-property view on success. Non-numeric text in the size or timeout boxes makes
/// Convert.ToInt32 throw FormatException, which is not caught here.
/// </summary>
private void btnCreateFile_Click(object sender, EventArgs e)
{
    int errorCode = 0;
    TTRCommands ttrCommands = new TTRCommands();


    // Both the name and the maximum size must be non-blank; otherwise an error dialog (in Persian)
    // asks for the inputs and nothing is sent.
    if (string.IsNullOrWhiteSpace(txtFileName.Text) || string.IsNullOrWhiteSpace(txtFileMaxSize.Text))
    {
        MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        return;
    }
    // The confirmation dialog shows the trimmed name and size. Answering No returns before any
    // device I/O.
    if (MessageBox.Show("آیا قصد ایجاد فایل جدید را دارید؟" + Environment.NewLine + txtFileName.Text.Trim() + "  :نام فایل" + Environment.NewLine + txtFileMaxSize.Text.Trim() + "  :حداکثر سایز", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
    {
     
    }
    else
    {
        return;
    }

    // The timeouts entered in milliseconds apply only to this TTRCommands instance and must be set
    // before Create_File is called.
    ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);
    ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);

    // The trimmed file name and the parsed maximum size are sent; errorCode is filled by ref.
    ttrCommands.Create_File(device, txtFileName.Text.Trim(), Convert.ToInt32(txtFileMaxSize.Text), ref  errorCode);

    if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
    {
        MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorCode.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        return;
    }
    if (errorCode == TTRCommands.Error_Response.Err_Stream_Write)
    {
        Msb_ErrConnection(errorCode);
        return;
    }
    // On success, the file-property handler is called directly with the same sender and event
    // arguments, so the grid shows the new file.
    if (errorCode == TTRCommands.Error_Response.ErrNone)
    {
        MessageBox.Show("فایل با موفقیت ایجاد شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        btnReadFileProperty_Click(sender, e);
    }
    else
    {
        // Any other code is shown in a dialog together with a Persian file-creation error message.
        MessageBox.Show(errorCode.ToString() + " "+Environment.NewLine+ "خطا در ایجاد فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }
}



/// <summary>
/// Clears the size box, reads the device's USB buffer size, and on success writes it both to the
/// box and to the static TTRCommands.BufferSize. Later TTRCommands instances therefore see the new
/// size.
/// </summary>
private void btnBufferSize_Click(object sender, EventArgs e)
{
    SetStatus(txtBufferSize,"");
        Thread.Sleep(100);
        int errorCode = 0;
        int p_size = 0;
        TTRCommands ttrCommands = new TTRCommands();
        ttrCommands.ReadUsb_BufferSize(device, ref  p_size,ref errorCode);


        if (errorCode == TTRCommands.Error_Response.ErrNone)
        {
          
            txtBufferSize.Text = Convert.ToString(p_size);
            // BufferSize is set through the type name, so this value is static and shared by all
            // TTRCommands instances, not only the local one.
            TTRCommands.BufferSize = p_size;
            return;
        }
        if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
        {
            MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorCode.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }
        if (errorCode == TTRCommands.Error_Response.Err_Stream_Write)
        {
            Msb_ErrConnection(errorCode);
            return;
        }
        // Any code not handled above, including codes other than success, no device or stream
        // write failure, ends in a generic buffer-size error dialog.
        MessageBox.Show(errorCode.ToString()+" "+Environment.NewLine + "خطا درخواندن سایز بافر=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      
    }
}
}
