using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using HidSharp;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using System.Text;
using System.Windows.Forms;

namespace USB_TTR
{
	public partial class Test_Arm : Form
	{
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtReadErrFileProperty = new TextBox();
			this.Label108 = new Label();
			this.dgvReadFileProperty = new DataGridView();
			this.btnReadFileProperty = new Button();
			this.TabPage3 = new TabPage();
			this.groupBox19 = new GroupBox();
			this.btnReadUserProgramInformation = new Button();
			this.label28 = new Label();
			this.txt_UpNom = new TextBox();
			this.btnWriteUserProgramInformation = new Button();
			this.label22 = new Label();
			this.txtErrUserProgram = new TextBox();
			this.groupBox8 = new GroupBox();
			this.label58 = new Label();
			this.label118 = new Label();
			this.cmbFixedAddress = new ComboBox();
			this.btnSendFrimWare = new Button();
			this.label59 = new Label();
			this.txtErrfrmW = new TextBox();
			this.lbltotal2 = new Label();
			this.progressBar2 = new ProgressBar();
			this.btnExecuteUserProgram = new Button();
			this.lblfrom2 = new Label();
			this.groupBox12 = new GroupBox();
			this.cmbSetUP_Status = new ComboBox();
			this.btnReadAllUserProgramSpecification = new Button();
			this.label36 = new Label();
			this.dgvProgramms = new DataGridView();
			this.txtSetUP_Num = new TextBox();
			this.label38 = new Label();
			this.btnSetUserProgramStatus = new Button();
			this.label37 = new Label();
			this.txtErrSetUP = new TextBox();
			this.GroupBox28 = new GroupBox();
			this.label33 = new Label();
			this.label30 = new Label();
			this.label34 = new Label();
			this.label20 = new Label();
			this.label56 = new Label();
			this.label6 = new Label();
			this.label57 = new Label();
			this.Label107 = new Label();
			this.label60 = new Label();
			this.label7 = new Label();
			this.txtReadTimeH = new TextBox();
			this.txtNOAPPRead = new TextBox();
			this.txtReadTimeM = new TextBox();
			this.txtReadTimeS = new TextBox();
			this.label12 = new Label();
			this.Label106 = new Label();
			this.txtStatus = new TextBox();
			this.Label105 = new Label();
			this.txtXOR = new TextBox();
			this.Label104 = new Label();
			this.txtReadDateY = new TextBox();
			this.txtReadDateM = new TextBox();
			this.txtStartAdd = new TextBox();
			this.Label103 = new Label();
			this.txtReadDateD = new TextBox();
			this.Label101 = new Label();
			this.Label100 = new Label();
			this.txtReadSize = new TextBox();
			this.Label99 = new Label();
			this.txtReadName = new TextBox();
			this.Label102 = new Label();
			this.txtErrReadUserProgramSpecification = new TextBox();
			this.btnWriteUserProgramSpecification = new Button();
			this.btnReadUserProgramSpecification = new Button();
			this.btnCreateFile = new Button();
			this.btnDelFile = new Button();
			this.Label24 = new Label();
			this.Label25 = new Label();
			this.GroupBox17 = new GroupBox();
			this.button6 = new Button();
			this.btnAutoCheck = new Button();
			this.btnFormat_Dflash = new Button();
			this.groupBox13 = new GroupBox();
			this.btnReadFromOffset = new Button();
			this.label21 = new Label();
			this.label35 = new Label();
			this.txtNumOfss = new TextBox();
			this.txtFromOffs = new TextBox();
			this.groupBox11 = new GroupBox();
			this.chkDeletePhysically = new CheckBox();
			this.btnquickDel = new Button();
			this.btnDeleteAllFiles = new Button();
			this.groupBox5 = new GroupBox();
			this.label27 = new Label();
			this.txtFileName = new TextBox();
			this.txtFileMaxSize = new TextBox();
			this.label19 = new Label();
			this.label13 = new Label();
			this.chkUpdateLbl = new CheckBox();
			this.label55 = new Label();
			this.lblTotal = new Label();
			this.lblFrom = new Label();
			this.progressBar1 = new ProgressBar();
			this.groupBox4 = new GroupBox();
			this.btnWritePage = new Button();
			this.txtRdPageNumOfBytes = new TextBox();
			this.txtRdPageOffset = new TextBox();
			this.txtRdPageNo = new TextBox();
			this.btnReadPage = new Button();
			this.label84 = new Label();
			this.label40 = new Label();
			this.label39 = new Label();
			this.label2 = new Label();
			this.btnOpenFile = new Button();
			this.btn1stMicroEmptySector = new Button();
			this.btnCloseAllFiles = new Button();
			this.btnWriteBulk = new Button();
			this.btnVerifyData = new Button();
			this.btnReadDate = new Button();
			this.btnEmptyFile = new Button();
			this.btnRenameFile = new Button();
			this.lblMsg = new Label();
			this.button4 = new Button();
			this.lblwait = new Label();
			this.txtErrTurnOff = new TextBox();
			this.btnTurnOff = new Button();
			this.Label26 = new Label();
			this.GroupBox7 = new GroupBox();
			this.btnFormat = new Button();
			this.Label23 = new Label();
			this.txtErrReadHardProperty = new TextBox();
			this.txtReserved = new TextBox();
			this.txtNOUC = new TextBox();
			this.txtNOF = new TextBox();
			this.btnReadHardProperty = new Button();
			this.Label77 = new Label();
			this.txtSetDateTimeErr = new TextBox();
			this.Label66 = new Label();
			this.btnSetDateTimeOfRTC = new Button();
			this.Label16 = new Label();
			this.Label67 = new Label();
			this.Label68 = new Label();
			this.Label73 = new Label();
			this.Label74 = new Label();
			this.Label69 = new Label();
			this.Label70 = new Label();
			this.Label71 = new Label();
			this.Label62 = new Label();
			this.txtY = new TextBox();
			this.txtMo = new TextBox();
			this.Label72 = new Label();
			this.txtD = new TextBox();
			this.btnReadDateTimeOfRTC = new Button();
			this.btnReadSettings = new Button();
			this.btnWriteSettings = new Button();
			this.Label14 = new Label();
			this.txtReadDateTimeErr = new TextBox();
			this.nudContrast = new NumericUpDown();
			this.gbLCDBacklight = new GroupBox();
			this.Label15 = new Label();
			this.label17 = new Label();
			this.txtErrContrast = new TextBox();
			this.TabPage1 = new TabPage();
			this.groupBox16 = new GroupBox();
			this.label83 = new Label();
			this.btnReadDflashID = new Button();
			this.txtDflashNo = new TextBox();
			this.label81 = new Label();
			this.txtErrReadDflashID = new TextBox();
			this.txtDflashID = new TextBox();
			this.label82 = new Label();
			this.GroupBox2 = new GroupBox();
			this.GroupBox20 = new GroupBox();
			this.lblRTCStat = new Label();
			this.cmbRRTCMod = new ComboBox();
			this.cmbWRTCMod = new ComboBox();
			this.cmbWD = new ComboBox();
			this.label3 = new Label();
			this.label45 = new Label();
			this.label43 = new Label();
			this.button2 = new Button();
			this.txtTime = new TextBox();
			this.Label75 = new Label();
			this.Label63 = new Label();
			this.Label76 = new Label();
			this.txtDay = new TextBox();
			this.txtDate = new TextBox();
			this.Label64 = new Label();
			this.Label65 = new Label();
			this.txtH = new TextBox();
			this.txtM = new TextBox();
			this.txtS = new TextBox();
			this.GroupBox30 = new GroupBox();
			this.txtCharUniqId = new TextBox();
			this.chkEraseSector = new CheckBox();
			this.txtsecurity1 = new TextBox();
			this.label123 = new Label();
			this.label54 = new Label();
			this.label53 = new Label();
			this.label52 = new Label();
			this.label51 = new Label();
			this.label119 = new Label();
			this.label44 = new Label();
			this.txtsecurity5 = new TextBox();
			this.txtsecurity4 = new TextBox();
			this.txtsecurity3 = new TextBox();
			this.txtsecurity2 = new TextBox();
			this.label46 = new Label();
			this.label50 = new Label();
			this.Label121 = new Label();
			this.label49 = new Label();
			this.txtUniqueID = new TextBox();
			this.label48 = new Label();
			this.txtErrBeforeUniqueID = new TextBox();
			this.label47 = new Label();
			this.Label110 = new Label();
			this.txtErrUniqueID = new TextBox();
			this.btnReadUniqueID = new Button();
			this.btnWriteUniqueID = new Button();
			this.TabControl1 = new TabControl();
			this.tabPage5 = new TabPage();
			this.Dgvdetail = new DataGridView();
			this.DgvMaster = new DataGridView();
			this.groupBox21 = new GroupBox();
			this.label130 = new Label();
			this.txtRepTo = new TextBox();
			this.label129 = new Label();
			this.txtRepFrom = new TextBox();
			this.txtReportAscii = new TextBox();
			this.txtReport = new TextBox();
			this.label80 = new Label();
			this.label127 = new Label();
			this.txtErrReport = new TextBox();
			this.label128 = new Label();
			this.groupBox3 = new GroupBox();
			this.txtReportCountAscii = new TextBox();
			this.Zenremex = new Button();
			this.txtReportCount = new TextBox();
			this.label9 = new Label();
			this.label29 = new Label();
			this.txtErrReportCount = new TextBox();
			this.label61 = new Label();
			this.GroupBox15 = new GroupBox();
			this.txtCharDeviceModel = new TextBox();
			this.txtDeviceModel = new TextBox();
			this.Label89 = new Label();
			this.Label90 = new Label();
			this.txtErrDeviceModel = new TextBox();
			this.btnDeviceModel = new Button();
			this.Label117 = new Label();
			this.TabPage2 = new TabPage();
			this.groupBox10 = new GroupBox();
			this.cmbEraseType = new ComboBox();
			this.txtPageOrSectorOrBlockNo = new TextBox();
			this.btnEraseDflash = new Button();
			this.label42 = new Label();
			this.label41 = new Label();
			this.groupBox14 = new GroupBox();
			this.label31 = new Label();
			this.tvtErrVoltage = new TextBox();
			this.btnReadVoltage = new Button();
			this.label32 = new Label();
			this.txtVoltage = new TextBox();
			this.tabPage4 = new TabPage();
			this.groupBox6 = new GroupBox();
			this.Label111 = new Label();
			this.label10 = new Label();
			this.txtVoltTime = new TextBox();
			this.label11 = new Label();
			this.txtVoltDate = new TextBox();
			this.label85 = new Label();
			this.txtVoltage_P = new TextBox();
			this.label86 = new Label();
			this.txtStatusVoltage = new TextBox();
			this.Label109 = new Label();
			this.btnReadBatteryVoltage = new Button();
			this.txtReadBatteryVoltageErr = new TextBox();
			this.groupBox18 = new GroupBox();
			this.label126 = new Label();
			this.txtLowPowerError = new TextBox();
			this.label116 = new Label();
			this.label120 = new Label();
			this.txtErrTime = new TextBox();
			this.label122 = new Label();
			this.txtErrDate = new TextBox();
			this.label124 = new Label();
			this.txtErrChar = new TextBox();
			this.label79 = new Label();
			this.txtRTCErr = new TextBox();
			this.label78 = new Label();
			this.txtFileErr = new TextBox();
			this.label125 = new Label();
			this.txtBlueErr = new TextBox();
			this.button3 = new Button();
			this.label114 = new Label();
			this.label115 = new Label();
			this.txtErrorsErr = new TextBox();
			this.groupBox9 = new GroupBox();
			this.label87 = new Label();
			this.label88 = new Label();
			this.txtTimeLowPower = new TextBox();
			this.label91 = new Label();
			this.txtDateLowPower = new TextBox();
			this.label92 = new Label();
			this.label93 = new Label();
			this.label94 = new Label();
			this.txtTimeAPF = new TextBox();
			this.label95 = new Label();
			this.txtDateAPF = new TextBox();
			this.label96 = new Label();
			this.txtTimeUser = new TextBox();
			this.label97 = new Label();
			this.txtDateUser = new TextBox();
			this.label98 = new Label();
			this.label112 = new Label();
			this.txtTypeOfPowerOff = new TextBox();
			this.label113 = new Label();
			this.txtPowerOffStatusErr = new TextBox();
			this.btnPowerOffStatus = new Button();
			this.ToolTip1 = new ToolTip(this.components);
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.btnDeleteReport = new Button();
			this.btnDeleteAllReports = new Button();
			this.txtReadTimeOut_ms = new TextBox();
			this.txtWriteTimeout_ms = new TextBox();
			this.Label1 = new Label();
			this.label8 = new Label();
			this.txtErrConnectToH10 = new TextBox();
			this.Label4 = new Label();
			this.btnConnectToH11 = new Button();
			this.Label5 = new Label();
			this.label18 = new Label();
			this.btnBufferSize = new Button();
			this.txtBufferSize = new TextBox();
			this.G1 = new GroupBox();
			this.cmbDeviceList = new ComboBox();
			this.button5 = new Button();
			this.lblDeviceName = new Label();
			this.btnOk = new Button();
			this.lblConnection = new Label();
			this.btnDFlashSize = new Button();
			this.txtDFlashSize = new TextBox();
			this.button1 = new Button();
			this.txttest = new TextBox();
			this.GroupBox1 = new GroupBox();
			((System.ComponentModel.ISupportInitialize)this.dgvReadFileProperty).BeginInit();
			this.TabPage3.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvProgramms).BeginInit();
			this.GroupBox28.SuspendLayout();
			this.GroupBox17.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.GroupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.nudContrast).BeginInit();
			this.gbLCDBacklight.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.groupBox16.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox20.SuspendLayout();
			this.GroupBox30.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.Dgvdetail).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.DgvMaster).BeginInit();
			this.groupBox21.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.GroupBox15.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox18.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.G1.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//txtReadErrFileProperty
			//
			this.txtReadErrFileProperty.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadErrFileProperty.ForeColor = Color.Red;
			this.txtReadErrFileProperty.Location = new Point(393, 30);
			this.txtReadErrFileProperty.Name = "txtReadErrFileProperty";
			this.txtReadErrFileProperty.Size = new Size(454, 22);
			this.txtReadErrFileProperty.TabIndex = 11;
			//
			//Label108
			//
			this.Label108.AutoSize = true;
			this.Label108.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label108.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label108.Location = new Point(338, 33);
			this.Label108.Name = "Label108";
			this.Label108.Size = new Size(37, 14);
			this.Label108.TabIndex = 10;
			this.Label108.Text = "Error:";
			//
			//dgvReadFileProperty
			//
			this.dgvReadFileProperty.AllowUserToAddRows = false;
			this.dgvReadFileProperty.AllowUserToDeleteRows = false;
			this.dgvReadFileProperty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvReadFileProperty.Location = new Point(14, 68);
			this.dgvReadFileProperty.Name = "dgvReadFileProperty";
			this.dgvReadFileProperty.ReadOnly = true;
			this.dgvReadFileProperty.Size = new Size(844, 177);
			this.dgvReadFileProperty.TabIndex = 1;
			//
			//btnReadFileProperty
			//
			this.btnReadFileProperty.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadFileProperty.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadFileProperty.Location = new Point(33, 23);
			this.btnReadFileProperty.Name = "btnReadFileProperty";
			this.btnReadFileProperty.Size = new Size(164, 34);
			this.btnReadFileProperty.TabIndex = 0;
			this.btnReadFileProperty.Text = "Read File Property";
			this.btnReadFileProperty.UseVisualStyleBackColor = true;
			this.btnReadFileProperty.Click += new EventHandler(this.btnReadFileProperty_Click);
			//
			//TabPage3
			//
			this.TabPage3.BackColor = SystemColors.Control;
			this.TabPage3.Controls.Add(this.groupBox19);
			this.TabPage3.Controls.Add(this.groupBox8);
			this.TabPage3.Controls.Add(this.groupBox12);
			this.TabPage3.Controls.Add(this.GroupBox28);
			this.TabPage3.Location = new Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Padding = new Padding(3);
			this.TabPage3.Size = new Size(1069, 587);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "برنامه ها";
			//
			//groupBox19
			//
			this.groupBox19.Controls.Add(this.btnReadUserProgramInformation);
			this.groupBox19.Controls.Add(this.label28);
			this.groupBox19.Controls.Add(this.txt_UpNom);
			this.groupBox19.Controls.Add(this.btnWriteUserProgramInformation);
			this.groupBox19.Controls.Add(this.label22);
			this.groupBox19.Controls.Add(this.txtErrUserProgram);
			this.groupBox19.Font = new Font("Tahoma", 9.0f, FontStyle.Bold);
			this.groupBox19.ForeColor = Color.FromArgb(192, 0, 192);
			this.groupBox19.Location = new Point(41, 222);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new Size(541, 100);
			this.groupBox19.TabIndex = 74;
			this.groupBox19.TabStop = false;
			this.groupBox19.Text = "Program Information";
			//
			//btnReadUserProgramInformation
			//
			this.btnReadUserProgramInformation.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadUserProgramInformation.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadUserProgramInformation.Location = new Point(71, 21);
			this.btnReadUserProgramInformation.Name = "btnReadUserProgramInformation";
			this.btnReadUserProgramInformation.Size = new Size(201, 27);
			this.btnReadUserProgramInformation.TabIndex = 67;
			this.btnReadUserProgramInformation.Text = "Read User Program Information";
			this.btnReadUserProgramInformation.UseVisualStyleBackColor = true;
			this.btnReadUserProgramInformation.Click += new EventHandler(this.btnReadUserProgramInformation_Click);
			//
			//label28
			//
			this.label28.AutoSize = true;
			this.label28.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label28.ForeColor = Color.FromArgb(0, 0, 0);
			this.label28.Location = new Point(376, 70);
			this.label28.Name = "label28";
			this.label28.Size = new Size(37, 14);
			this.label28.TabIndex = 71;
			this.label28.Text = "Error:";
			//
			//txt_UpNom
			//
			this.txt_UpNom.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.txt_UpNom.ForeColor = Color.FromArgb(0, 0, 192);
			this.txt_UpNom.Location = new Point(425, 25);
			this.txt_UpNom.MaxLength = 1;
			this.txt_UpNom.Name = "txt_UpNom";
			this.txt_UpNom.Size = new Size(46, 22);
			this.txt_UpNom.TabIndex = 72;
			this.txt_UpNom.TextAlign = HorizontalAlignment.Center;
			//
			//btnWriteUserProgramInformation
			//
			this.btnWriteUserProgramInformation.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnWriteUserProgramInformation.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnWriteUserProgramInformation.Location = new Point(71, 58);
			this.btnWriteUserProgramInformation.Name = "btnWriteUserProgramInformation";
			this.btnWriteUserProgramInformation.Size = new Size(201, 27);
			this.btnWriteUserProgramInformation.TabIndex = 68;
			this.btnWriteUserProgramInformation.Text = "Write User Program Information";
			this.btnWriteUserProgramInformation.UseVisualStyleBackColor = true;
			this.btnWriteUserProgramInformation.Click += new EventHandler(this.btnWriteUserProgramInformation_Click);
			//
			//label22
			//
			this.label22.AutoSize = true;
			this.label22.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label22.ForeColor = Color.FromArgb(0, 0, 0);
			this.label22.Location = new Point(286, 28);
			this.label22.Name = "label22";
			this.label22.Size = new Size(135, 14);
			this.label22.TabIndex = 73;
			this.label22.Text = "شماره برنامه پیش فرض :";
			//
			//txtErrUserProgram
			//
			this.txtErrUserProgram.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrUserProgram.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrUserProgram.Location = new Point(425, 65);
			this.txtErrUserProgram.Name = "txtErrUserProgram";
			this.txtErrUserProgram.Size = new Size(46, 22);
			this.txtErrUserProgram.TabIndex = 70;
			//
			//groupBox8
			//
			this.groupBox8.Controls.Add(this.label58);
			this.groupBox8.Controls.Add(this.label118);
			this.groupBox8.Controls.Add(this.cmbFixedAddress);
			this.groupBox8.Controls.Add(this.btnSendFrimWare);
			this.groupBox8.Controls.Add(this.label59);
			this.groupBox8.Controls.Add(this.txtErrfrmW);
			this.groupBox8.Controls.Add(this.lbltotal2);
			this.groupBox8.Controls.Add(this.progressBar2);
			this.groupBox8.Controls.Add(this.btnExecuteUserProgram);
			this.groupBox8.Controls.Add(this.lblfrom2);
			this.groupBox8.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.groupBox8.ForeColor = Color.FromArgb(192, 0, 192);
			this.groupBox8.Location = new Point(41, 320);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new Size(541, 155);
			this.groupBox8.TabIndex = 68;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Firmware";
			//
			//label58
			//
			this.label58.AutoSize = true;
			this.label58.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label58.ForeColor = Color.FromArgb(0, 0, 0);
			this.label58.Location = new Point(304, 28);
			this.label58.Name = "label58";
			this.label58.Size = new Size(43, 14);
			this.label58.TabIndex = 76;
			this.label58.Text = "آدرس :";
			this.label58.Visible = false;
			//
			//label118
			//
			this.label118.AutoSize = true;
			this.label118.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label118.ForeColor = Color.FromArgb(0, 0, 0);
			this.label118.Location = new Point(304, 66);
			this.label118.Name = "label118";
			this.label118.Size = new Size(37, 14);
			this.label118.TabIndex = 71;
			this.label118.Text = "Error:";
			//
			//cmbFixedAddress
			//
			this.cmbFixedAddress.FormattingEnabled = true;
			this.cmbFixedAddress.Location = new Point(353, 25);
			this.cmbFixedAddress.Name = "cmbFixedAddress";
			this.cmbFixedAddress.Size = new Size(121, 22);
			this.cmbFixedAddress.TabIndex = 75;
			this.cmbFixedAddress.Visible = false;
			//
			//btnSendFrimWare
			//
			this.btnSendFrimWare.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnSendFrimWare.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnSendFrimWare.Location = new Point(71, 21);
			this.btnSendFrimWare.Name = "btnSendFrimWare";
			this.btnSendFrimWare.Size = new Size(201, 27);
			this.btnSendFrimWare.TabIndex = 69;
			this.btnSendFrimWare.Text = "Send Firmware";
			this.btnSendFrimWare.UseVisualStyleBackColor = true;
			this.btnSendFrimWare.Click += new EventHandler(this.btnSendFrimWare_Click);
			//
			//label59
			//
			this.label59.AutoSize = true;
			this.label59.Location = new Point(418, 117);
			this.label59.Name = "label59";
			this.label59.Size = new Size(14, 14);
			this.label59.TabIndex = 78;
			this.label59.Text = "/";
			//
			//txtErrfrmW
			//
			this.txtErrfrmW.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrfrmW.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrfrmW.Location = new Point(353, 61);
			this.txtErrfrmW.Name = "txtErrfrmW";
			this.txtErrfrmW.Size = new Size(46, 22);
			this.txtErrfrmW.TabIndex = 70;
			//
			//lbltotal2
			//
			this.lbltotal2.AutoSize = true;
			this.lbltotal2.Location = new Point(443, 117);
			this.lbltotal2.Name = "lbltotal2";
			this.lbltotal2.Size = new Size(15, 14);
			this.lbltotal2.TabIndex = 80;
			this.lbltotal2.Text = "0";
			//
			//progressBar2
			//
			this.progressBar2.Location = new Point(71, 114);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new Size(288, 23);
			this.progressBar2.TabIndex = 77;
			//
			//btnExecuteUserProgram
			//
			this.btnExecuteUserProgram.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnExecuteUserProgram.ForeColor = SystemColors.ControlText;
			this.btnExecuteUserProgram.Location = new Point(71, 58);
			this.btnExecuteUserProgram.Name = "btnExecuteUserProgram";
			this.btnExecuteUserProgram.Size = new Size(201, 26);
			this.btnExecuteUserProgram.TabIndex = 74;
			this.btnExecuteUserProgram.Text = "Execute User Program";
			this.btnExecuteUserProgram.UseVisualStyleBackColor = true;
			this.btnExecuteUserProgram.Click += new EventHandler(this.btnExecuteUserProgram_Click);
			//
			//lblfrom2
			//
			this.lblfrom2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblfrom2.AutoSize = true;
			this.lblfrom2.Location = new Point(379, 118);
			this.lblfrom2.Name = "lblfrom2";
			this.lblfrom2.Size = new Size(15, 14);
			this.lblfrom2.TabIndex = 79;
			this.lblfrom2.Text = "0";
			//
			//groupBox12
			//
			this.groupBox12.Controls.Add(this.cmbSetUP_Status);
			this.groupBox12.Controls.Add(this.btnReadAllUserProgramSpecification);
			this.groupBox12.Controls.Add(this.label36);
			this.groupBox12.Controls.Add(this.dgvProgramms);
			this.groupBox12.Controls.Add(this.txtSetUP_Num);
			this.groupBox12.Controls.Add(this.label38);
			this.groupBox12.Controls.Add(this.btnSetUserProgramStatus);
			this.groupBox12.Controls.Add(this.label37);
			this.groupBox12.Controls.Add(this.txtErrSetUP);
			this.groupBox12.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.groupBox12.ForeColor = Color.FromArgb(192, 0, 192);
			this.groupBox12.Location = new Point(41, 3);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new Size(1013, 219);
			this.groupBox12.TabIndex = 67;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "User Program Specification";
			//
			//cmbSetUP_Status
			//
			this.cmbSetUP_Status.FormattingEnabled = true;
			this.cmbSetUP_Status.Items.AddRange(new object[] {
			"V",
			"I",
			"D"});
			this.cmbSetUP_Status.Location = new Point(669, 191);
			this.cmbSetUP_Status.Name = "cmbSetUP_Status";
			this.cmbSetUP_Status.Size = new Size(46, 22);
			this.cmbSetUP_Status.TabIndex = 24;
			//
			//btnReadAllUserProgramSpecification
			//
			this.btnReadAllUserProgramSpecification.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadAllUserProgramSpecification.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadAllUserProgramSpecification.Location = new Point(9, 21);
			this.btnReadAllUserProgramSpecification.Name = "btnReadAllUserProgramSpecification";
			this.btnReadAllUserProgramSpecification.Size = new Size(83, 27);
			this.btnReadAllUserProgramSpecification.TabIndex = 68;
			this.btnReadAllUserProgramSpecification.Text = "Read ";
			this.btnReadAllUserProgramSpecification.UseVisualStyleBackColor = true;
			this.btnReadAllUserProgramSpecification.Click += new EventHandler(this.btnReadAllUserProgramSpecification_Click);
			//
			//label36
			//
			this.label36.AutoSize = true;
			this.label36.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label36.ForeColor = Color.FromArgb(0, 0, 0);
			this.label36.Location = new Point(581, 163);
			this.label36.Name = "label36";
			this.label36.Size = new Size(80, 14);
			this.label36.TabIndex = 23;
			this.label36.Text = "شماره برنامه :";
			//
			//dgvProgramms
			//
			this.dgvProgramms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProgramms.Location = new Point(124, 21);
			this.dgvProgramms.Name = "dgvProgramms";
			this.dgvProgramms.ReadOnly = true;
			this.dgvProgramms.Size = new Size(816, 123);
			this.dgvProgramms.TabIndex = 0;
			this.dgvProgramms.SelectionChanged += new EventHandler(this.dgvProgramms_SelectionChanged);
			//
			//txtSetUP_Num
			//
			this.txtSetUP_Num.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.txtSetUP_Num.ForeColor = Color.FromArgb(0, 0, 192);
			this.txtSetUP_Num.Location = new Point(669, 160);
			this.txtSetUP_Num.MaxLength = 1;
			this.txtSetUP_Num.Name = "txtSetUP_Num";
			this.txtSetUP_Num.ShortcutsEnabled = false;
			this.txtSetUP_Num.Size = new Size(46, 22);
			this.txtSetUP_Num.TabIndex = 22;
			this.txtSetUP_Num.TextAlign = HorizontalAlignment.Center;
			this.txtSetUP_Num.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//label38
			//
			this.label38.AutoSize = true;
			this.label38.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label38.ForeColor = Color.FromArgb(0, 0, 0);
			this.label38.Location = new Point(615, 195);
			this.label38.Name = "label38";
			this.label38.Size = new Size(46, 14);
			this.label38.TabIndex = 21;
			this.label38.Text = "وضعیت:";
			//
			//btnSetUserProgramStatus
			//
			this.btnSetUserProgramStatus.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnSetUserProgramStatus.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnSetUserProgramStatus.Location = new Point(358, 159);
			this.btnSetUserProgramStatus.Name = "btnSetUserProgramStatus";
			this.btnSetUserProgramStatus.Size = new Size(201, 27);
			this.btnSetUserProgramStatus.TabIndex = 0;
			this.btnSetUserProgramStatus.Text = "Set User Program Status";
			this.btnSetUserProgramStatus.UseVisualStyleBackColor = true;
			this.btnSetUserProgramStatus.Click += new EventHandler(this.btnSetUserProgramStatus_Click);
			//
			//label37
			//
			this.label37.AutoSize = true;
			this.label37.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label37.ForeColor = Color.FromArgb(0, 0, 0);
			this.label37.Location = new Point(750, 163);
			this.label37.Name = "label37";
			this.label37.Size = new Size(37, 14);
			this.label37.TabIndex = 2;
			this.label37.Text = "Error:";
			//
			//txtErrSetUP
			//
			this.txtErrSetUP.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrSetUP.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrSetUP.Location = new Point(797, 159);
			this.txtErrSetUP.Name = "txtErrSetUP";
			this.txtErrSetUP.Size = new Size(46, 22);
			this.txtErrSetUP.TabIndex = 1;
			//
			//GroupBox28
			//
			this.GroupBox28.Controls.Add(this.label33);
			this.GroupBox28.Controls.Add(this.label30);
			this.GroupBox28.Controls.Add(this.label34);
			this.GroupBox28.Controls.Add(this.label20);
			this.GroupBox28.Controls.Add(this.label56);
			this.GroupBox28.Controls.Add(this.label6);
			this.GroupBox28.Controls.Add(this.label57);
			this.GroupBox28.Controls.Add(this.Label107);
			this.GroupBox28.Controls.Add(this.label60);
			this.GroupBox28.Controls.Add(this.label7);
			this.GroupBox28.Controls.Add(this.txtReadTimeH);
			this.GroupBox28.Controls.Add(this.txtNOAPPRead);
			this.GroupBox28.Controls.Add(this.txtReadTimeM);
			this.GroupBox28.Controls.Add(this.txtReadTimeS);
			this.GroupBox28.Controls.Add(this.label12);
			this.GroupBox28.Controls.Add(this.Label106);
			this.GroupBox28.Controls.Add(this.txtStatus);
			this.GroupBox28.Controls.Add(this.Label105);
			this.GroupBox28.Controls.Add(this.txtXOR);
			this.GroupBox28.Controls.Add(this.Label104);
			this.GroupBox28.Controls.Add(this.txtReadDateY);
			this.GroupBox28.Controls.Add(this.txtReadDateM);
			this.GroupBox28.Controls.Add(this.txtStartAdd);
			this.GroupBox28.Controls.Add(this.Label103);
			this.GroupBox28.Controls.Add(this.txtReadDateD);
			this.GroupBox28.Controls.Add(this.Label101);
			this.GroupBox28.Controls.Add(this.Label100);
			this.GroupBox28.Controls.Add(this.txtReadSize);
			this.GroupBox28.Controls.Add(this.Label99);
			this.GroupBox28.Controls.Add(this.txtReadName);
			this.GroupBox28.Controls.Add(this.Label102);
			this.GroupBox28.Controls.Add(this.txtErrReadUserProgramSpecification);
			this.GroupBox28.Controls.Add(this.btnWriteUserProgramSpecification);
			this.GroupBox28.Controls.Add(this.btnReadUserProgramSpecification);
			this.GroupBox28.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox28.ForeColor = Color.FromArgb(192, 0, 192);
			this.GroupBox28.Location = new Point(588, 286);
			this.GroupBox28.Name = "GroupBox28";
			this.GroupBox28.Size = new Size(466, 192);
			this.GroupBox28.TabIndex = 21;
			this.GroupBox28.TabStop = false;
			this.GroupBox28.Text = "Read User Program Specification";
			this.GroupBox28.Visible = false;
			//
			//label33
			//
			this.label33.AutoSize = true;
			this.label33.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label33.ForeColor = Color.FromArgb(0, 0, 0);
			this.label33.Location = new Point(179, 96);
			this.label33.Name = "label33";
			this.label33.Size = new Size(14, 14);
			this.label33.TabIndex = 81;
			this.label33.Text = "S";
			this.label33.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label30
			//
			this.label30.AutoSize = true;
			this.label30.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.label30.ForeColor = Color.FromArgb(0, 0, 0);
			this.label30.Location = new Point(424, 80);
			this.label30.Name = "label30";
			this.label30.Size = new Size(14, 14);
			this.label30.TabIndex = 77;
			this.label30.Text = "/";
			this.label30.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label34
			//
			this.label34.AutoSize = true;
			this.label34.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label34.ForeColor = Color.FromArgb(0, 0, 0);
			this.label34.Location = new Point(130, 94);
			this.label34.Name = "label34";
			this.label34.Size = new Size(16, 14);
			this.label34.TabIndex = 80;
			this.label34.Text = "M";
			this.label34.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label20
			//
			this.label20.AutoSize = true;
			this.label20.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.label20.ForeColor = Color.FromArgb(0, 0, 0);
			this.label20.Location = new Point(384, 79);
			this.label20.Name = "label20";
			this.label20.Size = new Size(14, 14);
			this.label20.TabIndex = 78;
			this.label20.Text = "/";
			this.label20.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label56
			//
			this.label56.AutoSize = true;
			this.label56.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label56.ForeColor = Color.FromArgb(0, 0, 0);
			this.label56.Location = new Point(82, 94);
			this.label56.Name = "label56";
			this.label56.Size = new Size(15, 14);
			this.label56.TabIndex = 79;
			this.label56.Text = "H";
			this.label56.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label6.ForeColor = Color.FromArgb(0, 0, 0);
			this.label6.Location = new Point(442, 56);
			this.label6.Name = "label6";
			this.label6.Size = new Size(15, 14);
			this.label6.TabIndex = 85;
			this.label6.Text = "D";
			this.label6.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label57
			//
			this.label57.AutoSize = true;
			this.label57.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.label57.ForeColor = Color.FromArgb(0, 0, 0);
			this.label57.Location = new Point(157, 117);
			this.label57.Name = "label57";
			this.label57.Size = new Size(11, 14);
			this.label57.TabIndex = 76;
			this.label57.Text = ":";
			this.label57.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label107
			//
			this.Label107.AutoSize = true;
			this.Label107.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label107.ForeColor = Color.Blue;
			this.Label107.Location = new Point(318, 156);
			this.Label107.Name = "Label107";
			this.Label107.Size = new Size(76, 14);
			this.Label107.TabIndex = 23;
			this.Label107.Text = "شماره برنامه:";
			//
			//label60
			//
			this.label60.AutoSize = true;
			this.label60.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.label60.ForeColor = Color.FromArgb(0, 0, 0);
			this.label60.Location = new Point(108, 117);
			this.label60.Name = "label60";
			this.label60.Size = new Size(11, 14);
			this.label60.TabIndex = 75;
			this.label60.Text = ":";
			this.label60.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label7
			//
			this.label7.AutoSize = true;
			this.label7.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label7.ForeColor = Color.FromArgb(0, 0, 0);
			this.label7.Location = new Point(404, 56);
			this.label7.Name = "label7";
			this.label7.Size = new Size(16, 14);
			this.label7.TabIndex = 84;
			this.label7.Text = "M";
			this.label7.TextAlign = ContentAlignment.MiddleCenter;
			//
			//txtReadTimeH
			//
			this.txtReadTimeH.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadTimeH.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadTimeH.Location = new Point(72, 113);
			this.txtReadTimeH.MaxLength = 2;
			this.txtReadTimeH.Name = "txtReadTimeH";
			this.txtReadTimeH.ShortcutsEnabled = false;
			this.txtReadTimeH.Size = new Size(34, 22);
			this.txtReadTimeH.TabIndex = 69;
			this.txtReadTimeH.TextAlign = HorizontalAlignment.Center;
			this.txtReadTimeH.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtNOAPPRead
			//
			this.txtNOAPPRead.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.txtNOAPPRead.ForeColor = Color.FromArgb(0, 0, 192);
			this.txtNOAPPRead.Location = new Point(395, 152);
			this.txtNOAPPRead.MaxLength = 1;
			this.txtNOAPPRead.Name = "txtNOAPPRead";
			this.txtNOAPPRead.Size = new Size(35, 22);
			this.txtNOAPPRead.TabIndex = 22;
			this.txtNOAPPRead.Text = "1";
			this.txtNOAPPRead.TextAlign = HorizontalAlignment.Center;
			this.txtNOAPPRead.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtReadTimeM
			//
			this.txtReadTimeM.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadTimeM.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadTimeM.Location = new Point(121, 113);
			this.txtReadTimeM.MaxLength = 2;
			this.txtReadTimeM.Name = "txtReadTimeM";
			this.txtReadTimeM.ShortcutsEnabled = false;
			this.txtReadTimeM.Size = new Size(34, 22);
			this.txtReadTimeM.TabIndex = 70;
			this.txtReadTimeM.TextAlign = HorizontalAlignment.Center;
			this.txtReadTimeM.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtReadTimeS
			//
			this.txtReadTimeS.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadTimeS.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadTimeS.Location = new Point(170, 113);
			this.txtReadTimeS.MaxLength = 2;
			this.txtReadTimeS.Name = "txtReadTimeS";
			this.txtReadTimeS.ShortcutsEnabled = false;
			this.txtReadTimeS.Size = new Size(34, 22);
			this.txtReadTimeS.TabIndex = 71;
			this.txtReadTimeS.TextAlign = HorizontalAlignment.Center;
			this.txtReadTimeS.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//label12
			//
			this.label12.AutoSize = true;
			this.label12.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label12.ForeColor = Color.FromArgb(0, 0, 0);
			this.label12.Location = new Point(354, 56);
			this.label12.Name = "label12";
			this.label12.Size = new Size(15, 14);
			this.label12.TabIndex = 83;
			this.label12.Text = "Y";
			this.label12.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label106
			//
			this.Label106.AutoSize = true;
			this.Label106.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label106.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label106.Location = new Point(215, 156);
			this.Label106.Name = "Label106";
			this.Label106.Size = new Size(46, 14);
			this.Label106.TabIndex = 21;
			this.Label106.Text = "وضعیت:";
			//
			//txtStatus
			//
			this.txtStatus.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtStatus.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtStatus.Location = new Point(261, 153);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new Size(46, 22);
			this.txtStatus.TabIndex = 20;
			//
			//Label105
			//
			this.Label105.AutoSize = true;
			this.Label105.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label105.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label105.Location = new Point(116, 156);
			this.Label105.Name = "Label105";
			this.Label105.Size = new Size(58, 14);
			this.Label105.TabIndex = 19;
			this.Label105.Text = "چک سام:";
			//
			//txtXOR
			//
			this.txtXOR.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtXOR.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtXOR.Location = new Point(174, 152);
			this.txtXOR.Name = "txtXOR";
			this.txtXOR.Size = new Size(35, 22);
			this.txtXOR.TabIndex = 18;
			//
			//Label104
			//
			this.Label104.AutoSize = true;
			this.Label104.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label104.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label104.Location = new Point(247, 114);
			this.Label104.Name = "Label104";
			this.Label104.Size = new Size(122, 14);
			this.Label104.TabIndex = 17;
			this.Label104.Text = "ادرس شروع در حافظه:";
			//
			//txtReadDateY
			//
			this.txtReadDateY.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadDateY.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadDateY.Location = new Point(346, 70);
			this.txtReadDateY.MaxLength = 4;
			this.txtReadDateY.Name = "txtReadDateY";
			this.txtReadDateY.ShortcutsEnabled = false;
			this.txtReadDateY.Size = new Size(35, 22);
			this.txtReadDateY.TabIndex = 74;
			this.txtReadDateY.TextAlign = HorizontalAlignment.Center;
			this.txtReadDateY.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtReadDateM
			//
			this.txtReadDateM.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadDateM.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadDateM.Location = new Point(401, 70);
			this.txtReadDateM.MaxLength = 2;
			this.txtReadDateM.Name = "txtReadDateM";
			this.txtReadDateM.ShortcutsEnabled = false;
			this.txtReadDateM.Size = new Size(22, 22);
			this.txtReadDateM.TabIndex = 73;
			this.txtReadDateM.TextAlign = HorizontalAlignment.Center;
			this.txtReadDateM.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtStartAdd
			//
			this.txtStartAdd.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtStartAdd.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtStartAdd.Location = new Point(369, 110);
			this.txtStartAdd.Name = "txtStartAdd";
			this.txtStartAdd.ShortcutsEnabled = false;
			this.txtStartAdd.Size = new Size(67, 22);
			this.txtStartAdd.TabIndex = 16;
			this.txtStartAdd.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//Label103
			//
			this.Label103.AutoSize = true;
			this.Label103.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label103.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label103.Location = new Point(17, 114);
			this.Label103.Name = "Label103";
			this.Label103.Size = new Size(45, 14);
			this.Label103.TabIndex = 15;
			this.Label103.Text = "ساعت:";
			//
			//txtReadDateD
			//
			this.txtReadDateD.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadDateD.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadDateD.Location = new Point(438, 70);
			this.txtReadDateD.MaxLength = 2;
			this.txtReadDateD.Name = "txtReadDateD";
			this.txtReadDateD.ShortcutsEnabled = false;
			this.txtReadDateD.Size = new Size(25, 22);
			this.txtReadDateD.TabIndex = 72;
			this.txtReadDateD.TextAlign = HorizontalAlignment.Center;
			this.txtReadDateD.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//Label101
			//
			this.Label101.AutoSize = true;
			this.Label101.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label101.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label101.Location = new Point(312, 73);
			this.Label101.Name = "Label101";
			this.Label101.Size = new Size(33, 14);
			this.Label101.TabIndex = 13;
			this.Label101.Text = "تاریخ:";
			//
			//Label100
			//
			this.Label100.AutoSize = true;
			this.Label100.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label100.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label100.Location = new Point(205, 73);
			this.Label100.Name = "Label100";
			this.Label100.Size = new Size(35, 14);
			this.Label100.TabIndex = 11;
			this.Label100.Text = "سایز:";
			//
			//txtReadSize
			//
			this.txtReadSize.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadSize.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadSize.Location = new Point(242, 69);
			this.txtReadSize.Name = "txtReadSize";
			this.txtReadSize.ShortcutsEnabled = false;
			this.txtReadSize.Size = new Size(59, 22);
			this.txtReadSize.TabIndex = 10;
			this.txtReadSize.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//Label99
			//
			this.Label99.AutoSize = true;
			this.Label99.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label99.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label99.Location = new Point(11, 73);
			this.Label99.Name = "Label99";
			this.Label99.Size = new Size(25, 14);
			this.Label99.TabIndex = 9;
			this.Label99.Text = "نام:";
			//
			//txtReadName
			//
			this.txtReadName.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadName.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadName.Location = new Point(42, 69);
			this.txtReadName.MaxLength = 20;
			this.txtReadName.Name = "txtReadName";
			this.txtReadName.Size = new Size(156, 22);
			this.txtReadName.TabIndex = 8;
			//
			//Label102
			//
			this.Label102.AutoSize = true;
			this.Label102.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label102.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label102.Location = new Point(20, 156);
			this.Label102.Name = "Label102";
			this.Label102.Size = new Size(37, 14);
			this.Label102.TabIndex = 2;
			this.Label102.Text = "Error:";
			//
			//txtErrReadUserProgramSpecification
			//
			this.txtErrReadUserProgramSpecification.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrReadUserProgramSpecification.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrReadUserProgramSpecification.Location = new Point(60, 152);
			this.txtErrReadUserProgramSpecification.Name = "txtErrReadUserProgramSpecification";
			this.txtErrReadUserProgramSpecification.Size = new Size(46, 22);
			this.txtErrReadUserProgramSpecification.TabIndex = 1;
			//
			//btnWriteUserProgramSpecification
			//
			this.btnWriteUserProgramSpecification.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnWriteUserProgramSpecification.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnWriteUserProgramSpecification.Location = new Point(235, 27);
			this.btnWriteUserProgramSpecification.Name = "btnWriteUserProgramSpecification";
			this.btnWriteUserProgramSpecification.Size = new Size(201, 27);
			this.btnWriteUserProgramSpecification.TabIndex = 0;
			this.btnWriteUserProgramSpecification.Text = "Write User Program Specification";
			this.btnWriteUserProgramSpecification.UseVisualStyleBackColor = true;
			this.btnWriteUserProgramSpecification.Click += new EventHandler(this.btnWriteUserProgramSpecification_Click);
			//
			//btnReadUserProgramSpecification
			//
			this.btnReadUserProgramSpecification.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadUserProgramSpecification.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadUserProgramSpecification.Location = new Point(28, 27);
			this.btnReadUserProgramSpecification.Name = "btnReadUserProgramSpecification";
			this.btnReadUserProgramSpecification.Size = new Size(201, 27);
			this.btnReadUserProgramSpecification.TabIndex = 0;
			this.btnReadUserProgramSpecification.Text = "Read User Program Specification";
			this.btnReadUserProgramSpecification.UseVisualStyleBackColor = true;
			this.btnReadUserProgramSpecification.Click += new EventHandler(this.btnReadUserProgramSpecification_Click);
			//
			//btnCreateFile
			//
			this.btnCreateFile.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnCreateFile.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnCreateFile.Location = new Point(84, 14);
			this.btnCreateFile.Name = "btnCreateFile";
			this.btnCreateFile.Size = new Size(75, 27);
			this.btnCreateFile.TabIndex = 12;
			this.btnCreateFile.Text = "Create File";
			this.btnCreateFile.UseVisualStyleBackColor = true;
			this.btnCreateFile.Click += new EventHandler(this.btnCreateFile_Click);
			//
			//btnDelFile
			//
			this.btnDelFile.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnDelFile.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnDelFile.Location = new Point(6, 14);
			this.btnDelFile.Name = "btnDelFile";
			this.btnDelFile.Size = new Size(75, 36);
			this.btnDelFile.TabIndex = 13;
			this.btnDelFile.Text = "Delete File";
			this.btnDelFile.UseVisualStyleBackColor = true;
			this.btnDelFile.Click += new EventHandler(this.btnDelFile_Click);
			//
			//Label24
			//
			this.Label24.AutoSize = true;
			this.Label24.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label24.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label24.Location = new Point(19, 108);
			this.Label24.Name = "Label24";
			this.Label24.Size = new Size(34, 14);
			this.Label24.TabIndex = 37;
			this.Label24.Text = "NOF:";
			//
			//Label25
			//
			this.Label25.AutoSize = true;
			this.Label25.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label25.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label25.Location = new Point(6, 134);
			this.Label25.Name = "Label25";
			this.Label25.Size = new Size(43, 14);
			this.Label25.TabIndex = 38;
			this.Label25.Text = "NOUC:";
			//
			//GroupBox17
			//
			this.GroupBox17.Controls.Add(this.button6);
			this.GroupBox17.Controls.Add(this.btnAutoCheck);
			this.GroupBox17.Controls.Add(this.btnFormat_Dflash);
			this.GroupBox17.Controls.Add(this.groupBox13);
			this.GroupBox17.Controls.Add(this.groupBox11);
			this.GroupBox17.Controls.Add(this.groupBox5);
			this.GroupBox17.Controls.Add(this.chkUpdateLbl);
			this.GroupBox17.Controls.Add(this.label55);
			this.GroupBox17.Controls.Add(this.lblTotal);
			this.GroupBox17.Controls.Add(this.lblFrom);
			this.GroupBox17.Controls.Add(this.progressBar1);
			this.GroupBox17.Controls.Add(this.groupBox4);
			this.GroupBox17.Controls.Add(this.btnOpenFile);
			this.GroupBox17.Controls.Add(this.btn1stMicroEmptySector);
			this.GroupBox17.Controls.Add(this.btnCloseAllFiles);
			this.GroupBox17.Controls.Add(this.btnWriteBulk);
			this.GroupBox17.Controls.Add(this.btnVerifyData);
			this.GroupBox17.Controls.Add(this.btnReadDate);
			this.GroupBox17.Controls.Add(this.btnEmptyFile);
			this.GroupBox17.Controls.Add(this.btnRenameFile);
			this.GroupBox17.Controls.Add(this.txtReadErrFileProperty);
			this.GroupBox17.Controls.Add(this.Label108);
			this.GroupBox17.Controls.Add(this.dgvReadFileProperty);
			this.GroupBox17.Controls.Add(this.btnReadFileProperty);
			this.GroupBox17.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox17.ForeColor = Color.Blue;
			this.GroupBox17.Location = new Point(191, 6);
			this.GroupBox17.Name = "GroupBox17";
			this.GroupBox17.Size = new Size(870, 469);
			this.GroupBox17.TabIndex = 5;
			this.GroupBox17.TabStop = false;
			this.GroupBox17.Text = "لیست فایل های موجود در پایانه";
			//
			//button6
			//
			this.button6.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.button6.ForeColor = Color.FromArgb(0, 0, 0);
			this.button6.Location = new Point(172, 362);
			this.button6.Name = "button6";
			this.button6.Size = new Size(120, 26);
			this.button6.TabIndex = 61;
			this.button6.Text = "DeviceModel2";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new EventHandler(this.button6_Click);
			//
			//btnAutoCheck
			//
			this.btnAutoCheck.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnAutoCheck.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnAutoCheck.Location = new Point(415, 433);
			this.btnAutoCheck.Name = "btnAutoCheck";
			this.btnAutoCheck.Size = new Size(93, 26);
			this.btnAutoCheck.TabIndex = 58;
			this.btnAutoCheck.Text = "Auto Check";
			this.btnAutoCheck.UseVisualStyleBackColor = true;
			this.btnAutoCheck.Click += new EventHandler(this.btnAutoCheck_Click);
			//
			//btnFormat_Dflash
			//
			this.btnFormat_Dflash.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnFormat_Dflash.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnFormat_Dflash.Location = new Point(310, 432);
			this.btnFormat_Dflash.Name = "btnFormat_Dflash";
			this.btnFormat_Dflash.Size = new Size(93, 26);
			this.btnFormat_Dflash.TabIndex = 58;
			this.btnFormat_Dflash.Text = "Format Dflash";
			this.btnFormat_Dflash.UseVisualStyleBackColor = true;
			this.btnFormat_Dflash.Click += new EventHandler(this.btnFormat_Dflash_Click);
			//
			//groupBox13
			//
			this.groupBox13.Controls.Add(this.btnReadFromOffset);
			this.groupBox13.Controls.Add(this.label21);
			this.groupBox13.Controls.Add(this.label35);
			this.groupBox13.Controls.Add(this.txtNumOfss);
			this.groupBox13.Controls.Add(this.txtFromOffs);
			this.groupBox13.Location = new Point(312, 352);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new Size(199, 74);
			this.groupBox13.TabIndex = 65;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Read Data";
			//
			//btnReadFromOffset
			//
			this.btnReadFromOffset.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadFromOffset.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadFromOffset.Location = new Point(12, 21);
			this.btnReadFromOffset.Name = "btnReadFromOffset";
			this.btnReadFromOffset.Size = new Size(75, 47);
			this.btnReadFromOffset.TabIndex = 58;
			this.btnReadFromOffset.Text = "Read File Data";
			this.btnReadFromOffset.UseVisualStyleBackColor = true;
			this.btnReadFromOffset.Click += new EventHandler(this.btnReadFromOffset_Click);
			//
			//label21
			//
			this.label21.AutoSize = true;
			this.label21.Location = new Point(88, 28);
			this.label21.Name = "label21";
			this.label21.Size = new Size(48, 14);
			this.label21.TabIndex = 45;
			this.label21.Text = "offset:";
			//
			//label35
			//
			this.label35.AutoSize = true;
			this.label35.Location = new Point(96, 52);
			this.label35.Name = "label35";
			this.label35.Size = new Size(38, 14);
			this.label35.TabIndex = 45;
			this.label35.Text = "num:";
			//
			//txtNumOfss
			//
			this.txtNumOfss.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtNumOfss.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtNumOfss.Location = new Point(136, 49);
			this.txtNumOfss.Name = "txtNumOfss";
			this.txtNumOfss.ShortcutsEnabled = false;
			this.txtNumOfss.Size = new Size(58, 22);
			this.txtNumOfss.TabIndex = 39;
			this.txtNumOfss.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtFromOffs
			//
			this.txtFromOffs.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtFromOffs.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtFromOffs.Location = new Point(136, 20);
			this.txtFromOffs.Name = "txtFromOffs";
			this.txtFromOffs.ShortcutsEnabled = false;
			this.txtFromOffs.Size = new Size(58, 22);
			this.txtFromOffs.TabIndex = 39;
			this.txtFromOffs.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//groupBox11
			//
			this.groupBox11.Controls.Add(this.chkDeletePhysically);
			this.groupBox11.Controls.Add(this.btnquickDel);
			this.groupBox11.Controls.Add(this.btnDeleteAllFiles);
			this.groupBox11.Controls.Add(this.btnDelFile);
			this.groupBox11.Location = new Point(241, 251);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new Size(249, 82);
			this.groupBox11.TabIndex = 64;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Delete File";
			//
			//chkDeletePhysically
			//
			this.chkDeletePhysically.AutoSize = true;
			this.chkDeletePhysically.Checked = true;
			this.chkDeletePhysically.CheckState = CheckState.Checked;
			this.chkDeletePhysically.Location = new Point(27, 56);
			this.chkDeletePhysically.Name = "chkDeletePhysically";
			this.chkDeletePhysically.Size = new Size(127, 18);
			this.chkDeletePhysically.TabIndex = 57;
			this.chkDeletePhysically.Text = "Delete Physically";
			this.chkDeletePhysically.UseVisualStyleBackColor = true;
			//
			//btnquickDel
			//
			this.btnquickDel.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnquickDel.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnquickDel.Location = new Point(160, 13);
			this.btnquickDel.Name = "btnquickDel";
			this.btnquickDel.Size = new Size(83, 37);
			this.btnquickDel.TabIndex = 13;
			this.btnquickDel.Text = "quick delete all files";
			this.btnquickDel.UseVisualStyleBackColor = true;
			this.btnquickDel.Click += new EventHandler(this.btnquickDel_Click);
			//
			//btnDeleteAllFiles
			//
			this.btnDeleteAllFiles.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnDeleteAllFiles.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnDeleteAllFiles.Location = new Point(82, 14);
			this.btnDeleteAllFiles.Name = "btnDeleteAllFiles";
			this.btnDeleteAllFiles.Size = new Size(75, 36);
			this.btnDeleteAllFiles.TabIndex = 13;
			this.btnDeleteAllFiles.Text = "Delete All Files";
			this.btnDeleteAllFiles.UseVisualStyleBackColor = true;
			this.btnDeleteAllFiles.Click += new EventHandler(this.btnDeleteAllFiles_Click);
			//
			//groupBox5
			//
			this.groupBox5.Controls.Add(this.label27);
			this.groupBox5.Controls.Add(this.txtFileName);
			this.groupBox5.Controls.Add(this.txtFileMaxSize);
			this.groupBox5.Controls.Add(this.label19);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Controls.Add(this.btnCreateFile);
			this.groupBox5.Location = new Point(14, 251);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(221, 99);
			this.groupBox5.TabIndex = 64;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Create file";
			//
			//label27
			//
			this.label27.AutoSize = true;
			this.label27.Location = new Point(1, 47);
			this.label27.Name = "label27";
			this.label27.Size = new Size(63, 14);
			this.label27.TabIndex = 41;
			this.label27.Text = "FileName:";
			//
			//txtFileName
			//
			this.txtFileName.Location = new Point(83, 44);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new Size(107, 22);
			this.txtFileName.TabIndex = 38;
			this.txtFileName.Text = "t1                 ";
			//
			//txtFileMaxSize
			//
			this.txtFileMaxSize.Location = new Point(83, 72);
			this.txtFileMaxSize.Name = "txtFileMaxSize";
			this.txtFileMaxSize.ShortcutsEnabled = false;
			this.txtFileMaxSize.Size = new Size(90, 22);
			this.txtFileMaxSize.TabIndex = 46;
			this.txtFileMaxSize.Text = "10000";
			this.txtFileMaxSize.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//label19
			//
			this.label19.AutoSize = true;
			this.label19.Location = new Point(1, 75);
			this.label19.Name = "label19";
			this.label19.Size = new Size(79, 14);
			this.label19.TabIndex = 49;
			this.label19.Text = "FileMaxSize:";
			//
			//label13
			//
			this.label13.AutoSize = true;
			this.label13.Location = new Point(175, 75);
			this.label13.Name = "label13";
			this.label13.Size = new Size(41, 14);
			this.label13.TabIndex = 51;
			this.label13.Text = "Bytes";
			//
			//chkUpdateLbl
			//
			this.chkUpdateLbl.AutoSize = true;
			this.chkUpdateLbl.Checked = true;
			this.chkUpdateLbl.CheckState = CheckState.Checked;
			this.chkUpdateLbl.Location = new Point(18, 371);
			this.chkUpdateLbl.Name = "chkUpdateLbl";
			this.chkUpdateLbl.Size = new Size(148, 18);
			this.chkUpdateLbl.TabIndex = 63;
			this.chkUpdateLbl.Text = "Show Num Of Bytes";
			this.chkUpdateLbl.UseVisualStyleBackColor = true;
			//
			//label55
			//
			this.label55.AutoSize = true;
			this.label55.Location = new Point(165, 433);
			this.label55.Name = "label55";
			this.label55.Size = new Size(14, 14);
			this.label55.TabIndex = 62;
			this.label55.Text = "/";
			//
			//lblTotal
			//
			this.lblTotal.AutoSize = true;
			this.lblTotal.Location = new Point(180, 430);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new Size(15, 14);
			this.lblTotal.TabIndex = 62;
			this.lblTotal.Text = "0";
			//
			//lblFrom
			//
			this.lblFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblFrom.AutoSize = true;
			this.lblFrom.Location = new Point(111, 430);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(15, 14);
			this.lblFrom.TabIndex = 62;
			this.lblFrom.Text = "0";
			//
			//progressBar1
			//
			this.progressBar1.Location = new Point(17, 394);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(288, 23);
			this.progressBar1.TabIndex = 61;
			//
			//groupBox4
			//
			this.groupBox4.Controls.Add(this.btnWritePage);
			this.groupBox4.Controls.Add(this.txtRdPageNumOfBytes);
			this.groupBox4.Controls.Add(this.txtRdPageOffset);
			this.groupBox4.Controls.Add(this.txtRdPageNo);
			this.groupBox4.Controls.Add(this.btnReadPage);
			this.groupBox4.Controls.Add(this.label84);
			this.groupBox4.Controls.Add(this.label40);
			this.groupBox4.Controls.Add(this.label39);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Location = new Point(512, 347);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(338, 79);
			this.groupBox4.TabIndex = 60;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Read Dflash Page";
			//
			//btnWritePage
			//
			this.btnWritePage.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnWritePage.Location = new Point(143, 47);
			this.btnWritePage.Name = "btnWritePage";
			this.btnWritePage.Size = new Size(103, 26);
			this.btnWritePage.TabIndex = 47;
			this.btnWritePage.Text = "Write Page";
			this.btnWritePage.UseVisualStyleBackColor = true;
			this.btnWritePage.Click += new EventHandler(this.btnWritePage_Click);
			//
			//txtRdPageNumOfBytes
			//
			this.txtRdPageNumOfBytes.Location = new Point(279, 19);
			this.txtRdPageNumOfBytes.Name = "txtRdPageNumOfBytes";
			this.txtRdPageNumOfBytes.ShortcutsEnabled = false;
			this.txtRdPageNumOfBytes.Size = new Size(47, 22);
			this.txtRdPageNumOfBytes.TabIndex = 26;
			this.txtRdPageNumOfBytes.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtRdPageOffset
			//
			this.txtRdPageOffset.Location = new Point(156, 19);
			this.txtRdPageOffset.Name = "txtRdPageOffset";
			this.txtRdPageOffset.ShortcutsEnabled = false;
			this.txtRdPageOffset.Size = new Size(55, 22);
			this.txtRdPageOffset.TabIndex = 25;
			this.txtRdPageOffset.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtRdPageNo
			//
			this.txtRdPageNo.Location = new Point(59, 19);
			this.txtRdPageNo.Name = "txtRdPageNo";
			this.txtRdPageNo.ShortcutsEnabled = false;
			this.txtRdPageNo.Size = new Size(51, 22);
			this.txtRdPageNo.TabIndex = 24;
			this.txtRdPageNo.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//btnReadPage
			//
			this.btnReadPage.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadPage.Location = new Point(34, 47);
			this.btnReadPage.Name = "btnReadPage";
			this.btnReadPage.Size = new Size(103, 26);
			this.btnReadPage.TabIndex = 21;
			this.btnReadPage.Text = "Read Page";
			this.btnReadPage.UseVisualStyleBackColor = true;
			this.btnReadPage.Click += new EventHandler(this.btnReadPage_Click);
			//
			//label84
			//
			this.label84.AutoSize = true;
			this.label84.Font = new Font("Tahoma", 8.0f, FontStyle.Bold);
			this.label84.Location = new Point(274, 47);
			this.label84.Name = "label84";
			this.label84.Size = new Size(61, 13);
			this.label84.TabIndex = 45;
			this.label84.Text = "Max=264";
			//
			//label40
			//
			this.label40.AutoSize = true;
			this.label40.Location = new Point(211, 22);
			this.label40.Name = "label40";
			this.label40.Size = new Size(68, 14);
			this.label40.TabIndex = 45;
			this.label40.Text = "#OfBytes:";
			//
			//label39
			//
			this.label39.AutoSize = true;
			this.label39.Location = new Point(111, 22);
			this.label39.Name = "label39";
			this.label39.Size = new Size(49, 14);
			this.label39.TabIndex = 45;
			this.label39.Text = "Offset:";
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(5, 22);
			this.label2.Name = "label2";
			this.label2.Size = new Size(57, 14);
			this.label2.TabIndex = 45;
			this.label2.Text = "PageNo:";
			//
			//btnOpenFile
			//
			this.btnOpenFile.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnOpenFile.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnOpenFile.Location = new Point(496, 298);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new Size(88, 35);
			this.btnOpenFile.TabIndex = 59;
			this.btnOpenFile.Text = "Open File";
			this.btnOpenFile.UseVisualStyleBackColor = true;
			this.btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
			//
			//btn1stMicroEmptySector
			//
			this.btn1stMicroEmptySector.Font = new Font("Tahoma", 8.0f);
			this.btn1stMicroEmptySector.ForeColor = Color.FromArgb(0, 0, 0);
			this.btn1stMicroEmptySector.Location = new Point(691, 298);
			this.btn1stMicroEmptySector.Name = "btn1stMicroEmptySector";
			this.btn1stMicroEmptySector.Size = new Size(87, 35);
			this.btn1stMicroEmptySector.TabIndex = 59;
			this.btn1stMicroEmptySector.Text = "1st Micro Empty Sector";
			this.btn1stMicroEmptySector.UseVisualStyleBackColor = true;
			this.btn1stMicroEmptySector.Click += new EventHandler(this.btn1stMicroEmptySector_Click);
			//
			//btnCloseAllFiles
			//
			this.btnCloseAllFiles.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnCloseAllFiles.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnCloseAllFiles.Location = new Point(589, 298);
			this.btnCloseAllFiles.Name = "btnCloseAllFiles";
			this.btnCloseAllFiles.Size = new Size(95, 35);
			this.btnCloseAllFiles.TabIndex = 59;
			this.btnCloseAllFiles.Text = "Close All Files";
			this.btnCloseAllFiles.UseVisualStyleBackColor = true;
			this.btnCloseAllFiles.Click += new EventHandler(this.btnCloseAllFiles_Click);
			//
			//btnWriteBulk
			//
			this.btnWriteBulk.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnWriteBulk.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnWriteBulk.Location = new Point(691, 257);
			this.btnWriteBulk.Name = "btnWriteBulk";
			this.btnWriteBulk.Size = new Size(87, 35);
			this.btnWriteBulk.TabIndex = 20;
			this.btnWriteBulk.Text = "Write Bulk";
			this.btnWriteBulk.UseVisualStyleBackColor = true;
			this.btnWriteBulk.Click += new EventHandler(this.btnWriteBulk_Click);
			//
			//btnVerifyData
			//
			this.btnVerifyData.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnVerifyData.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnVerifyData.Location = new Point(785, 298);
			this.btnVerifyData.Name = "btnVerifyData";
			this.btnVerifyData.Size = new Size(75, 35);
			this.btnVerifyData.TabIndex = 18;
			this.btnVerifyData.Text = "Verify Data";
			this.btnVerifyData.UseVisualStyleBackColor = true;
			this.btnVerifyData.Click += new EventHandler(this.btnVerifyData_Click);
			//
			//btnReadDate
			//
			this.btnReadDate.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadDate.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadDate.Location = new Point(785, 257);
			this.btnReadDate.Name = "btnReadDate";
			this.btnReadDate.Size = new Size(75, 35);
			this.btnReadDate.TabIndex = 17;
			this.btnReadDate.Text = "Read Bulk";
			this.btnReadDate.UseVisualStyleBackColor = true;
			this.btnReadDate.Click += new EventHandler(this.btnReadDate_Click);
			//
			//btnEmptyFile
			//
			this.btnEmptyFile.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnEmptyFile.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnEmptyFile.Location = new Point(589, 257);
			this.btnEmptyFile.Name = "btnEmptyFile";
			this.btnEmptyFile.Size = new Size(96, 35);
			this.btnEmptyFile.TabIndex = 14;
			this.btnEmptyFile.Text = "Empty File";
			this.btnEmptyFile.UseVisualStyleBackColor = true;
			this.btnEmptyFile.Click += new EventHandler(this.btnEmptyFile_Click);
			//
			//btnRenameFile
			//
			this.btnRenameFile.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnRenameFile.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnRenameFile.Location = new Point(495, 257);
			this.btnRenameFile.Name = "btnRenameFile";
			this.btnRenameFile.Size = new Size(88, 35);
			this.btnRenameFile.TabIndex = 14;
			this.btnRenameFile.Text = "Rename File";
			this.btnRenameFile.UseVisualStyleBackColor = true;
			this.btnRenameFile.Click += new EventHandler(this.btnRenameFile_Click);
			//
			//lblMsg
			//
			this.lblMsg.AutoSize = true;
			this.lblMsg.Font = new Font("Tahoma", 12.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.lblMsg.ForeColor = Color.Red;
			this.lblMsg.Location = new Point(232, 563);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new Size(296, 19);
			this.lblMsg.TabIndex = 19;
			this.lblMsg.Text = "... در حال نوشتن اطلاعات منتظر بمانید";
			this.lblMsg.Visible = false;
			//
			//button4
			//
			this.button4.Font = new Font("Tahoma", 9.0f);
			this.button4.ForeColor = Color.FromArgb(0, 0, 0);
			this.button4.Location = new Point(206, 16);
			this.button4.Name = "button4";
			this.button4.Size = new Size(75, 23);
			this.button4.TabIndex = 45;
			this.button4.Text = "Report";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.button4_Click);
			//
			//lblwait
			//
			this.lblwait.Font = new Font("Tahoma", 12.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.lblwait.ForeColor = Color.Red;
			this.lblwait.Location = new Point(404, 720);
			this.lblwait.Name = "lblwait";
			this.lblwait.Size = new Size(281, 25);
			this.lblwait.TabIndex = 42;
			this.lblwait.Text = "...لطفا تا پایان عملیات منتظر بمانید";
			this.lblwait.TextAlign = ContentAlignment.TopCenter;
			this.lblwait.Visible = false;
			//
			//txtErrTurnOff
			//
			this.txtErrTurnOff.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrTurnOff.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrTurnOff.Location = new Point(149, 39);
			this.txtErrTurnOff.Name = "txtErrTurnOff";
			this.txtErrTurnOff.Size = new Size(58, 22);
			this.txtErrTurnOff.TabIndex = 29;
			//
			//btnTurnOff
			//
			this.btnTurnOff.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnTurnOff.ForeColor = SystemColors.ControlText;
			this.btnTurnOff.Location = new Point(6, 36);
			this.btnTurnOff.Name = "btnTurnOff";
			this.btnTurnOff.Size = new Size(121, 26);
			this.btnTurnOff.TabIndex = 28;
			this.btnTurnOff.Text = "Turn Off";
			this.btnTurnOff.UseVisualStyleBackColor = true;
			this.btnTurnOff.Click += new EventHandler(this.btnTurnOff_Click);
			//
			//Label26
			//
			this.Label26.AutoSize = true;
			this.Label26.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label26.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label26.Location = new Point(6, 159);
			this.Label26.Name = "Label26";
			this.Label26.Size = new Size(54, 14);
			this.Label26.TabIndex = 39;
			this.Label26.Text = "Reserve:";
			//
			//GroupBox7
			//
			this.GroupBox7.Controls.Add(this.Label26);
			this.GroupBox7.Controls.Add(this.Label25);
			this.GroupBox7.Controls.Add(this.btnFormat);
			this.GroupBox7.Controls.Add(this.Label24);
			this.GroupBox7.Controls.Add(this.Label23);
			this.GroupBox7.Controls.Add(this.txtErrReadHardProperty);
			this.GroupBox7.Controls.Add(this.txtReserved);
			this.GroupBox7.Controls.Add(this.txtNOUC);
			this.GroupBox7.Controls.Add(this.txtNOF);
			this.GroupBox7.Controls.Add(this.btnReadHardProperty);
			this.GroupBox7.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox7.ForeColor = Color.FromArgb(192, 0, 192);
			this.GroupBox7.Location = new Point(6, 6);
			this.GroupBox7.Name = "GroupBox7";
			this.GroupBox7.Size = new Size(179, 234);
			this.GroupBox7.TabIndex = 6;
			this.GroupBox7.TabStop = false;
			this.GroupBox7.Text = "Read Hard Property";
			//
			//btnFormat
			//
			this.btnFormat.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnFormat.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnFormat.Location = new Point(18, 65);
			this.btnFormat.Name = "btnFormat";
			this.btnFormat.Size = new Size(133, 34);
			this.btnFormat.TabIndex = 32;
			this.btnFormat.Text = "Write Hard Property";
			this.btnFormat.UseVisualStyleBackColor = true;
			this.btnFormat.Click += new EventHandler(this.btnFormat_Click);
			//
			//Label23
			//
			this.Label23.AutoSize = true;
			this.Label23.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label23.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label23.Location = new Point(19, 206);
			this.Label23.Name = "Label23";
			this.Label23.Size = new Size(37, 14);
			this.Label23.TabIndex = 36;
			this.Label23.Text = "Error:";
			//
			//txtErrReadHardProperty
			//
			this.txtErrReadHardProperty.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrReadHardProperty.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrReadHardProperty.Location = new Point(68, 203);
			this.txtErrReadHardProperty.Name = "txtErrReadHardProperty";
			this.txtErrReadHardProperty.Size = new Size(58, 22);
			this.txtErrReadHardProperty.TabIndex = 35;
			//
			//txtReserved
			//
			this.txtReserved.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReserved.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReserved.Location = new Point(68, 155);
			this.txtReserved.Multiline = true;
			this.txtReserved.Name = "txtReserved";
			this.txtReserved.Size = new Size(100, 38);
			this.txtReserved.TabIndex = 34;
			//
			//txtNOUC
			//
			this.txtNOUC.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtNOUC.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtNOUC.Location = new Point(68, 130);
			this.txtNOUC.Name = "txtNOUC";
			this.txtNOUC.ShortcutsEnabled = false;
			this.txtNOUC.Size = new Size(100, 22);
			this.txtNOUC.TabIndex = 33;
			this.txtNOUC.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtNOF
			//
			this.txtNOF.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtNOF.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtNOF.Location = new Point(68, 104);
			this.txtNOF.Name = "txtNOF";
			this.txtNOF.ShortcutsEnabled = false;
			this.txtNOF.Size = new Size(100, 22);
			this.txtNOF.TabIndex = 32;
			this.txtNOF.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//btnReadHardProperty
			//
			this.btnReadHardProperty.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadHardProperty.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadHardProperty.Location = new Point(18, 25);
			this.btnReadHardProperty.Name = "btnReadHardProperty";
			this.btnReadHardProperty.Size = new Size(133, 34);
			this.btnReadHardProperty.TabIndex = 31;
			this.btnReadHardProperty.Text = "Read Hard Property";
			this.btnReadHardProperty.UseVisualStyleBackColor = true;
			this.btnReadHardProperty.Click += new EventHandler(this.btnReadHardProperty_Click);
			//
			//Label77
			//
			this.Label77.AutoSize = true;
			this.Label77.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label77.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label77.Location = new Point(163, 389);
			this.Label77.Name = "Label77";
			this.Label77.Size = new Size(37, 14);
			this.Label77.TabIndex = 24;
			this.Label77.Text = "Error:";
			//
			//txtSetDateTimeErr
			//
			this.txtSetDateTimeErr.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtSetDateTimeErr.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtSetDateTimeErr.Location = new Point(201, 385);
			this.txtSetDateTimeErr.Name = "txtSetDateTimeErr";
			this.txtSetDateTimeErr.Size = new Size(38, 22);
			this.txtSetDateTimeErr.TabIndex = 22;
			//
			//Label66
			//
			this.Label66.AutoSize = true;
			this.Label66.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label66.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label66.Location = new Point(102, 333);
			this.Label66.Name = "Label66";
			this.Label66.Size = new Size(15, 14);
			this.Label66.TabIndex = 35;
			this.Label66.Text = "D";
			this.Label66.TextAlign = ContentAlignment.MiddleCenter;
			//
			//btnSetDateTimeOfRTC
			//
			this.btnSetDateTimeOfRTC.Font = new Font("Tahoma", 8.0f);
			this.btnSetDateTimeOfRTC.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnSetDateTimeOfRTC.Location = new Point(11, 383);
			this.btnSetDateTimeOfRTC.Name = "btnSetDateTimeOfRTC";
			this.btnSetDateTimeOfRTC.Size = new Size(146, 27);
			this.btnSetDateTimeOfRTC.TabIndex = 23;
			this.btnSetDateTimeOfRTC.Text = "Set RTC";
			this.btnSetDateTimeOfRTC.UseVisualStyleBackColor = true;
			this.btnSetDateTimeOfRTC.Click += new EventHandler(this.btnSetDateTimeOfRTC_Click);
			//
			//Label16
			//
			this.Label16.AutoSize = true;
			this.Label16.Font = new Font("Tahoma", 9.0f, FontStyle.Bold);
			this.Label16.ForeColor = Color.Blue;
			this.Label16.Location = new Point(15, 218);
			this.Label16.Name = "Label16";
			this.Label16.Size = new Size(100, 14);
			this.Label16.TabIndex = 48;
			this.Label16.Text = "Write RTC Time";
			//
			//Label67
			//
			this.Label67.AutoSize = true;
			this.Label67.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label67.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label67.Location = new Point(63, 333);
			this.Label67.Name = "Label67";
			this.Label67.Size = new Size(16, 14);
			this.Label67.TabIndex = 34;
			this.Label67.Text = "M";
			this.Label67.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label68
			//
			this.Label68.AutoSize = true;
			this.Label68.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label68.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label68.Location = new Point(20, 333);
			this.Label68.Name = "Label68";
			this.Label68.Size = new Size(15, 14);
			this.Label68.TabIndex = 33;
			this.Label68.Text = "Y";
			this.Label68.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label73
			//
			this.Label73.AutoSize = true;
			this.Label73.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.Label73.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label73.Location = new Point(45, 351);
			this.Label73.Name = "Label73";
			this.Label73.Size = new Size(14, 14);
			this.Label73.TabIndex = 28;
			this.Label73.Text = "/";
			this.Label73.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label74
			//
			this.Label74.AutoSize = true;
			this.Label74.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.Label74.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label74.Location = new Point(83, 351);
			this.Label74.Name = "Label74";
			this.Label74.Size = new Size(14, 14);
			this.Label74.TabIndex = 27;
			this.Label74.Text = "/";
			this.Label74.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label69
			//
			this.Label69.AutoSize = true;
			this.Label69.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label69.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label69.Location = new Point(158, 333);
			this.Label69.Name = "Label69";
			this.Label69.Size = new Size(63, 14);
			this.Label69.TabIndex = 32;
			this.Label69.Text = "Week Day";
			this.Label69.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label70
			//
			this.Label70.AutoSize = true;
			this.Label70.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label70.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label70.Location = new Point(180, 287);
			this.Label70.Name = "Label70";
			this.Label70.Size = new Size(14, 14);
			this.Label70.TabIndex = 31;
			this.Label70.Text = "S";
			this.Label70.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label71
			//
			this.Label71.AutoSize = true;
			this.Label71.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label71.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label71.Location = new Point(131, 285);
			this.Label71.Name = "Label71";
			this.Label71.Size = new Size(16, 14);
			this.Label71.TabIndex = 30;
			this.Label71.Text = "M";
			this.Label71.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label62
			//
			this.Label62.AutoSize = true;
			this.Label62.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label62.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label62.Location = new Point(158, 84);
			this.Label62.Name = "Label62";
			this.Label62.Size = new Size(37, 14);
			this.Label62.TabIndex = 24;
			this.Label62.Text = "Error:";
			//
			//txtY
			//
			this.txtY.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtY.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtY.Location = new Point(10, 347);
			this.txtY.MaxLength = 4;
			this.txtY.Name = "txtY";
			this.txtY.ShortcutsEnabled = false;
			this.txtY.Size = new Size(35, 22);
			this.txtY.TabIndex = 20;
			this.txtY.Text = "2016";
			this.txtY.TextAlign = HorizontalAlignment.Center;
			this.txtY.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtMo
			//
			this.txtMo.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtMo.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtMo.Location = new Point(60, 347);
			this.txtMo.MaxLength = 2;
			this.txtMo.Name = "txtMo";
			this.txtMo.ShortcutsEnabled = false;
			this.txtMo.Size = new Size(22, 22);
			this.txtMo.TabIndex = 19;
			this.txtMo.Text = "02";
			this.txtMo.TextAlign = HorizontalAlignment.Center;
			this.txtMo.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//Label72
			//
			this.Label72.AutoSize = true;
			this.Label72.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label72.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label72.Location = new Point(83, 285);
			this.Label72.Name = "Label72";
			this.Label72.Size = new Size(15, 14);
			this.Label72.TabIndex = 29;
			this.Label72.Text = "H";
			this.Label72.TextAlign = ContentAlignment.MiddleCenter;
			//
			//txtD
			//
			this.txtD.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtD.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtD.Location = new Point(98, 347);
			this.txtD.MaxLength = 2;
			this.txtD.Name = "txtD";
			this.txtD.ShortcutsEnabled = false;
			this.txtD.Size = new Size(25, 22);
			this.txtD.TabIndex = 18;
			this.txtD.Text = "04";
			this.txtD.TextAlign = HorizontalAlignment.Center;
			this.txtD.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//btnReadDateTimeOfRTC
			//
			this.btnReadDateTimeOfRTC.Font = new Font("Tahoma", 8.0f);
			this.btnReadDateTimeOfRTC.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadDateTimeOfRTC.Location = new Point(9, 78);
			this.btnReadDateTimeOfRTC.Name = "btnReadDateTimeOfRTC";
			this.btnReadDateTimeOfRTC.Size = new Size(133, 27);
			this.btnReadDateTimeOfRTC.TabIndex = 23;
			this.btnReadDateTimeOfRTC.Text = "Read RTC";
			this.btnReadDateTimeOfRTC.UseVisualStyleBackColor = true;
			this.btnReadDateTimeOfRTC.Click += new EventHandler(this.btnReadDateTimeOfRTC_Click);
			//
			//btnReadSettings
			//
			this.btnReadSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnReadSettings.Font = new Font("Tahoma", 8.25f);
			this.btnReadSettings.ForeColor = SystemColors.ControlText;
			this.btnReadSettings.Location = new Point(130, 30);
			this.btnReadSettings.Name = "btnReadSettings";
			this.btnReadSettings.Size = new Size(110, 23);
			this.btnReadSettings.TabIndex = 50;
			this.btnReadSettings.Text = "Read LCD Contrast";
			this.btnReadSettings.UseVisualStyleBackColor = true;
			this.btnReadSettings.Click += new EventHandler(this.btnReadSettings_Click);
			//
			//btnWriteSettings
			//
			this.btnWriteSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnWriteSettings.Font = new Font("Tahoma", 8.25f);
			this.btnWriteSettings.ForeColor = SystemColors.ControlText;
			this.btnWriteSettings.Location = new Point(130, 61);
			this.btnWriteSettings.Name = "btnWriteSettings";
			this.btnWriteSettings.Size = new Size(110, 23);
			this.btnWriteSettings.TabIndex = 49;
			this.btnWriteSettings.Text = "Write LCD Contrast";
			this.btnWriteSettings.UseVisualStyleBackColor = true;
			this.btnWriteSettings.Click += new EventHandler(this.btnWriteSettings_Click);
			//
			//Label14
			//
			this.Label14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.Label14.AutoSize = true;
			this.Label14.Font = new Font("Tahoma", 8.0f);
			this.Label14.ForeColor = Color.Blue;
			this.Label14.Location = new Point(51, 129);
			this.Label14.Name = "Label14";
			this.Label14.RightToLeft = RightToLeft.Yes;
			this.Label14.Size = new Size(135, 13);
			this.Label14.TabIndex = 47;
			this.Label14.Text = "0: بی رنگ ---> 254: پر رنگ";
			//
			//txtReadDateTimeErr
			//
			this.txtReadDateTimeErr.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadDateTimeErr.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadDateTimeErr.Location = new Point(202, 79);
			this.txtReadDateTimeErr.Name = "txtReadDateTimeErr";
			this.txtReadDateTimeErr.Size = new Size(32, 22);
			this.txtReadDateTimeErr.TabIndex = 22;
			//
			//nudContrast
			//
			this.nudContrast.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.nudContrast.Font = new Font("Tahoma", 8.0f);
			this.nudContrast.Location = new Point(62, 49);
			this.nudContrast.Maximum = new decimal(new int[] {
			254,
			0,
			0,
			0});
			this.nudContrast.Name = "nudContrast";
			this.nudContrast.Size = new Size(53, 20);
			this.nudContrast.TabIndex = 45;
			this.nudContrast.TextAlign = HorizontalAlignment.Center;
			//
			//gbLCDBacklight
			//
			this.gbLCDBacklight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.gbLCDBacklight.Controls.Add(this.btnReadSettings);
			this.gbLCDBacklight.Controls.Add(this.btnWriteSettings);
			this.gbLCDBacklight.Controls.Add(this.Label14);
			this.gbLCDBacklight.Controls.Add(this.Label15);
			this.gbLCDBacklight.Controls.Add(this.nudContrast);
			this.gbLCDBacklight.Controls.Add(this.label17);
			this.gbLCDBacklight.Controls.Add(this.txtErrContrast);
			this.gbLCDBacklight.Font = new Font("Tahoma", 9.0f, FontStyle.Bold);
			this.gbLCDBacklight.ForeColor = Color.Fuchsia;
			this.gbLCDBacklight.Location = new Point(815, 10);
			this.gbLCDBacklight.Name = "gbLCDBacklight";
			this.gbLCDBacklight.Size = new Size(246, 168);
			this.gbLCDBacklight.TabIndex = 33;
			this.gbLCDBacklight.TabStop = false;
			this.gbLCDBacklight.Text = " Contrast";
			this.gbLCDBacklight.Enter += new EventHandler(this.gbLCDBacklight_Enter);
			//
			//Label15
			//
			this.Label15.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.Label15.AutoSize = true;
			this.Label15.Font = new Font("Tahoma", 8.0f);
			this.Label15.ForeColor = SystemColors.ControlText;
			this.Label15.Location = new Point(7, 52);
			this.Label15.Name = "Label15";
			this.Label15.Size = new Size(52, 13);
			this.Label15.TabIndex = 46;
			this.Label15.Text = " Contrast";
			//
			//label17
			//
			this.label17.AutoSize = true;
			this.label17.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label17.ForeColor = Color.FromArgb(0, 0, 0);
			this.label17.Location = new Point(22, 91);
			this.label17.Name = "label17";
			this.label17.Size = new Size(37, 14);
			this.label17.TabIndex = 24;
			this.label17.Text = "Error:";
			//
			//txtErrContrast
			//
			this.txtErrContrast.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrContrast.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrContrast.Location = new Point(66, 86);
			this.txtErrContrast.Name = "txtErrContrast";
			this.txtErrContrast.Size = new Size(32, 22);
			this.txtErrContrast.TabIndex = 22;
			//
			//TabPage1
			//
			this.TabPage1.BackColor = SystemColors.Control;
			this.TabPage1.Controls.Add(this.groupBox16);
			this.TabPage1.Controls.Add(this.gbLCDBacklight);
			this.TabPage1.Controls.Add(this.GroupBox2);
			this.TabPage1.Controls.Add(this.GroupBox20);
			this.TabPage1.Controls.Add(this.GroupBox30);
			this.TabPage1.Location = new Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new Padding(3);
			this.TabPage1.Size = new Size(1069, 587);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "عمومی";
			//
			//groupBox16
			//
			this.groupBox16.Controls.Add(this.label83);
			this.groupBox16.Controls.Add(this.btnReadDflashID);
			this.groupBox16.Controls.Add(this.txtDflashNo);
			this.groupBox16.Controls.Add(this.label81);
			this.groupBox16.Controls.Add(this.txtErrReadDflashID);
			this.groupBox16.Controls.Add(this.txtDflashID);
			this.groupBox16.Controls.Add(this.label82);
			this.groupBox16.Location = new Point(259, 260);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new Size(286, 225);
			this.groupBox16.TabIndex = 48;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "Deflash ID";
			//
			//label83
			//
			this.label83.AutoSize = true;
			this.label83.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label83.ForeColor = Color.FromArgb(0, 0, 0);
			this.label83.Location = new Point(51, 163);
			this.label83.Name = "label83";
			this.label83.Size = new Size(37, 14);
			this.label83.TabIndex = 65;
			this.label83.Text = "Error:";
			//
			//btnReadDflashID
			//
			this.btnReadDflashID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadDflashID.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadDflashID.Location = new Point(96, 52);
			this.btnReadDflashID.Name = "btnReadDflashID";
			this.btnReadDflashID.Size = new Size(120, 26);
			this.btnReadDflashID.TabIndex = 60;
			this.btnReadDflashID.Text = "Read Dflash ID";
			this.btnReadDflashID.UseVisualStyleBackColor = true;
			this.btnReadDflashID.Click += new EventHandler(this.btnReadDflashID_Click);
			//
			//txtDflashNo
			//
			this.txtDflashNo.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDflashNo.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDflashNo.Location = new Point(96, 100);
			this.txtDflashNo.Name = "txtDflashNo";
			this.txtDflashNo.Size = new Size(29, 22);
			this.txtDflashNo.TabIndex = 64;
			this.txtDflashNo.Text = "1";
			//
			//label81
			//
			this.label81.AutoSize = true;
			this.label81.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label81.ForeColor = Color.FromArgb(0, 0, 0);
			this.label81.Location = new Point(26, 103);
			this.label81.Name = "label81";
			this.label81.Size = new Size(62, 14);
			this.label81.TabIndex = 63;
			this.label81.Text = "Dflash No:";
			//
			//txtErrReadDflashID
			//
			this.txtErrReadDflashID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrReadDflashID.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrReadDflashID.Location = new Point(96, 161);
			this.txtErrReadDflashID.Name = "txtErrReadDflashID";
			this.txtErrReadDflashID.Size = new Size(58, 22);
			this.txtErrReadDflashID.TabIndex = 59;
			//
			//txtDflashID
			//
			this.txtDflashID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDflashID.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDflashID.Location = new Point(96, 133);
			this.txtDflashID.Name = "txtDflashID";
			this.txtDflashID.Size = new Size(120, 22);
			this.txtDflashID.TabIndex = 62;
			//
			//label82
			//
			this.label82.AutoSize = true;
			this.label82.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label82.ForeColor = Color.FromArgb(0, 0, 0);
			this.label82.Location = new Point(32, 136);
			this.label82.Name = "label82";
			this.label82.Size = new Size(59, 14);
			this.label82.TabIndex = 61;
			this.label82.Text = "Dflash ID:";
			//
			//GroupBox2
			//
			this.GroupBox2.Controls.Add(this.btnTurnOff);
			this.GroupBox2.Controls.Add(this.txtErrTurnOff);
			this.GroupBox2.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox2.ForeColor = Color.FromArgb(128, 64, 0);
			this.GroupBox2.Location = new Point(6, 142);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new Size(247, 67);
			this.GroupBox2.TabIndex = 32;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Turn Off Device";
			//
			//GroupBox20
			//
			this.GroupBox20.Controls.Add(this.lblRTCStat);
			this.GroupBox20.Controls.Add(this.cmbRRTCMod);
			this.GroupBox20.Controls.Add(this.cmbWRTCMod);
			this.GroupBox20.Controls.Add(this.cmbWD);
			this.GroupBox20.Controls.Add(this.label3);
			this.GroupBox20.Controls.Add(this.label45);
			this.GroupBox20.Controls.Add(this.label43);
			this.GroupBox20.Controls.Add(this.button2);
			this.GroupBox20.Controls.Add(this.Label77);
			this.GroupBox20.Controls.Add(this.txtSetDateTimeErr);
			this.GroupBox20.Controls.Add(this.Label66);
			this.GroupBox20.Controls.Add(this.btnSetDateTimeOfRTC);
			this.GroupBox20.Controls.Add(this.Label16);
			this.GroupBox20.Controls.Add(this.Label67);
			this.GroupBox20.Controls.Add(this.Label68);
			this.GroupBox20.Controls.Add(this.Label73);
			this.GroupBox20.Controls.Add(this.Label69);
			this.GroupBox20.Controls.Add(this.Label74);
			this.GroupBox20.Controls.Add(this.Label70);
			this.GroupBox20.Controls.Add(this.Label71);
			this.GroupBox20.Controls.Add(this.Label62);
			this.GroupBox20.Controls.Add(this.txtY);
			this.GroupBox20.Controls.Add(this.txtMo);
			this.GroupBox20.Controls.Add(this.Label72);
			this.GroupBox20.Controls.Add(this.txtD);
			this.GroupBox20.Controls.Add(this.btnReadDateTimeOfRTC);
			this.GroupBox20.Controls.Add(this.txtReadDateTimeErr);
			this.GroupBox20.Controls.Add(this.txtTime);
			this.GroupBox20.Controls.Add(this.Label75);
			this.GroupBox20.Controls.Add(this.Label63);
			this.GroupBox20.Controls.Add(this.Label76);
			this.GroupBox20.Controls.Add(this.txtDay);
			this.GroupBox20.Controls.Add(this.txtDate);
			this.GroupBox20.Controls.Add(this.Label64);
			this.GroupBox20.Controls.Add(this.Label65);
			this.GroupBox20.Controls.Add(this.txtH);
			this.GroupBox20.Controls.Add(this.txtM);
			this.GroupBox20.Controls.Add(this.txtS);
			this.GroupBox20.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox20.ForeColor = Color.Red;
			this.GroupBox20.Location = new Point(549, 10);
			this.GroupBox20.Name = "GroupBox20";
			this.GroupBox20.Size = new Size(260, 453);
			this.GroupBox20.TabIndex = 30;
			this.GroupBox20.TabStop = false;
			this.GroupBox20.Text = "RTC";
			//
			//lblRTCStat
			//
			this.lblRTCStat.AutoSize = true;
			this.lblRTCStat.Font = new Font("Microsoft Sans Serif", 10.0f, FontStyle.Bold);
			this.lblRTCStat.ForeColor = Color.Black;
			this.lblRTCStat.Location = new Point(92, 103);
			this.lblRTCStat.Name = "lblRTCStat";
			this.lblRTCStat.Size = new Size(0, 17);
			this.lblRTCStat.TabIndex = 56;
			//
			//cmbRRTCMod
			//
			this.cmbRRTCMod.FormattingEnabled = true;
			this.cmbRRTCMod.Location = new Point(80, 25);
			this.cmbRRTCMod.Name = "cmbRRTCMod";
			this.cmbRRTCMod.Size = new Size(169, 22);
			this.cmbRRTCMod.TabIndex = 52;
			//
			//cmbWRTCMod
			//
			this.cmbWRTCMod.FormattingEnabled = true;
			this.cmbWRTCMod.Location = new Point(81, 246);
			this.cmbWRTCMod.Name = "cmbWRTCMod";
			this.cmbWRTCMod.Size = new Size(168, 22);
			this.cmbWRTCMod.TabIndex = 52;
			//
			//cmbWD
			//
			this.cmbWD.FormattingEnabled = true;
			this.cmbWD.Location = new Point(128, 347);
			this.cmbWD.Name = "cmbWD";
			this.cmbWD.Size = new Size(121, 22);
			this.cmbWD.TabIndex = 52;
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Yellow;
			this.label3.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label3.ForeColor = Color.FromArgb(0, 0, 0);
			this.label3.Location = new Point(15, 28);
			this.label3.Name = "label3";
			this.label3.Size = new Size(52, 14);
			this.label3.TabIndex = 51;
			this.label3.Text = "Mod =>";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label45
			//
			this.label45.AutoSize = true;
			this.label45.BackColor = Color.Yellow;
			this.label45.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label45.ForeColor = Color.FromArgb(0, 0, 0);
			this.label45.Location = new Point(15, 250);
			this.label45.Name = "label45";
			this.label45.Size = new Size(52, 14);
			this.label45.TabIndex = 51;
			this.label45.Text = "Mod =>";
			this.label45.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label43
			//
			this.label43.AutoSize = true;
			this.label43.BackColor = SystemColors.Control;
			this.label43.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label43.ForeColor = Color.FromArgb(0, 0, 0);
			this.label43.Location = new Point(21, 287);
			this.label43.Name = "label43";
			this.label43.Size = new Size(30, 14);
			this.label43.TabIndex = 51;
			this.label43.Text = "Mod";
			this.label43.TextAlign = ContentAlignment.MiddleCenter;
			//
			//button2
			//
			this.button2.Font = new Font("Tahoma", 8.0f);
			this.button2.ForeColor = Color.FromArgb(0, 0, 0);
			this.button2.Location = new Point(11, 420);
			this.button2.Name = "button2";
			this.button2.Size = new Size(146, 27);
			this.button2.TabIndex = 50;
			this.button2.Text = "Set From Pc";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			//
			//txtTime
			//
			this.txtTime.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtTime.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtTime.Location = new Point(83, 136);
			this.txtTime.Name = "txtTime";
			this.txtTime.Size = new Size(120, 22);
			this.txtTime.TabIndex = 15;
			this.txtTime.TextAlign = HorizontalAlignment.Center;
			//
			//Label75
			//
			this.Label75.AutoSize = true;
			this.Label75.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.Label75.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label75.Location = new Point(158, 308);
			this.Label75.Name = "Label75";
			this.Label75.Size = new Size(11, 14);
			this.Label75.TabIndex = 26;
			this.Label75.Text = ":";
			this.Label75.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label63
			//
			this.Label63.AutoSize = true;
			this.Label63.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label63.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label63.Location = new Point(40, 187);
			this.Label63.Name = "Label63";
			this.Label63.Size = new Size(37, 14);
			this.Label63.TabIndex = 33;
			this.Label63.Text = "Date:";
			this.Label63.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label76
			//
			this.Label76.AutoSize = true;
			this.Label76.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.Label76.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label76.Location = new Point(109, 308);
			this.Label76.Name = "Label76";
			this.Label76.Size = new Size(11, 14);
			this.Label76.TabIndex = 25;
			this.Label76.Text = ":";
			this.Label76.TextAlign = ContentAlignment.MiddleCenter;
			//
			//txtDay
			//
			this.txtDay.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDay.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDay.Location = new Point(83, 159);
			this.txtDay.Name = "txtDay";
			this.txtDay.Size = new Size(120, 22);
			this.txtDay.TabIndex = 21;
			this.txtDay.TextAlign = HorizontalAlignment.Center;
			//
			//txtDate
			//
			this.txtDate.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDate.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDate.Location = new Point(83, 184);
			this.txtDate.Name = "txtDate";
			this.txtDate.Size = new Size(120, 22);
			this.txtDate.TabIndex = 20;
			this.txtDate.TextAlign = HorizontalAlignment.Center;
			//
			//Label64
			//
			this.Label64.AutoSize = true;
			this.Label64.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label64.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label64.Location = new Point(10, 162);
			this.Label64.Name = "Label64";
			this.Label64.Size = new Size(67, 14);
			this.Label64.TabIndex = 32;
			this.Label64.Text = "Week Day:";
			this.Label64.TextAlign = ContentAlignment.MiddleCenter;
			//
			//Label65
			//
			this.Label65.AutoSize = true;
			this.Label65.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label65.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label65.Location = new Point(39, 139);
			this.Label65.Name = "Label65";
			this.Label65.Size = new Size(38, 14);
			this.Label65.TabIndex = 29;
			this.Label65.Text = "Time:";
			this.Label65.TextAlign = ContentAlignment.MiddleCenter;
			//
			//txtH
			//
			this.txtH.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtH.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtH.Location = new Point(73, 304);
			this.txtH.MaxLength = 2;
			this.txtH.Name = "txtH";
			this.txtH.ShortcutsEnabled = false;
			this.txtH.Size = new Size(34, 22);
			this.txtH.TabIndex = 15;
			this.txtH.TextAlign = HorizontalAlignment.Center;
			this.txtH.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtM
			//
			this.txtM.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtM.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtM.Location = new Point(122, 304);
			this.txtM.MaxLength = 2;
			this.txtM.Name = "txtM";
			this.txtM.ShortcutsEnabled = false;
			this.txtM.Size = new Size(34, 22);
			this.txtM.TabIndex = 16;
			this.txtM.TextAlign = HorizontalAlignment.Center;
			this.txtM.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtS
			//
			this.txtS.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtS.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtS.Location = new Point(171, 304);
			this.txtS.MaxLength = 2;
			this.txtS.Name = "txtS";
			this.txtS.ShortcutsEnabled = false;
			this.txtS.Size = new Size(34, 22);
			this.txtS.TabIndex = 17;
			this.txtS.TextAlign = HorizontalAlignment.Center;
			this.txtS.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//GroupBox30
			//
			this.GroupBox30.Controls.Add(this.txtCharUniqId);
			this.GroupBox30.Controls.Add(this.chkEraseSector);
			this.GroupBox30.Controls.Add(this.txtsecurity1);
			this.GroupBox30.Controls.Add(this.label123);
			this.GroupBox30.Controls.Add(this.label54);
			this.GroupBox30.Controls.Add(this.label53);
			this.GroupBox30.Controls.Add(this.label52);
			this.GroupBox30.Controls.Add(this.label51);
			this.GroupBox30.Controls.Add(this.label119);
			this.GroupBox30.Controls.Add(this.label44);
			this.GroupBox30.Controls.Add(this.txtsecurity5);
			this.GroupBox30.Controls.Add(this.txtsecurity4);
			this.GroupBox30.Controls.Add(this.txtsecurity3);
			this.GroupBox30.Controls.Add(this.txtsecurity2);
			this.GroupBox30.Controls.Add(this.label46);
			this.GroupBox30.Controls.Add(this.label50);
			this.GroupBox30.Controls.Add(this.Label121);
			this.GroupBox30.Controls.Add(this.label49);
			this.GroupBox30.Controls.Add(this.txtUniqueID);
			this.GroupBox30.Controls.Add(this.label48);
			this.GroupBox30.Controls.Add(this.txtErrBeforeUniqueID);
			this.GroupBox30.Controls.Add(this.label47);
			this.GroupBox30.Controls.Add(this.Label110);
			this.GroupBox30.Controls.Add(this.txtErrUniqueID);
			this.GroupBox30.Controls.Add(this.btnReadUniqueID);
			this.GroupBox30.Controls.Add(this.btnWriteUniqueID);
			this.GroupBox30.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox30.ForeColor = Color.FromArgb(192, 0, 192);
			this.GroupBox30.Location = new Point(259, 10);
			this.GroupBox30.Name = "GroupBox30";
			this.GroupBox30.Size = new Size(286, 244);
			this.GroupBox30.TabIndex = 21;
			this.GroupBox30.TabStop = false;
			this.GroupBox30.Text = "Device Unique ID";
			//
			//txtCharUniqId
			//
			this.txtCharUniqId.Font = new Font("Tahoma", 9.0f);
			this.txtCharUniqId.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtCharUniqId.Location = new Point(98, 146);
			this.txtCharUniqId.Name = "txtCharUniqId";
			this.txtCharUniqId.Size = new Size(174, 22);
			this.txtCharUniqId.TabIndex = 7;
			//
			//chkEraseSector
			//
			this.chkEraseSector.AutoSize = true;
			this.chkEraseSector.Checked = true;
			this.chkEraseSector.CheckState = CheckState.Checked;
			this.chkEraseSector.Location = new Point(37, 16);
			this.chkEraseSector.Name = "chkEraseSector";
			this.chkEraseSector.Size = new Size(102, 18);
			this.chkEraseSector.TabIndex = 52;
			this.chkEraseSector.Text = "Erase Sector";
			this.chkEraseSector.UseVisualStyleBackColor = true;
			this.chkEraseSector.Visible = false;
			//
			//txtsecurity1
			//
			this.txtsecurity1.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtsecurity1.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtsecurity1.Location = new Point(97, 47);
			this.txtsecurity1.MaxLength = 3;
			this.txtsecurity1.Name = "txtsecurity1";
			this.txtsecurity1.ShortcutsEnabled = false;
			this.txtsecurity1.Size = new Size(31, 22);
			this.txtsecurity1.TabIndex = 51;
			this.txtsecurity1.Text = "26";
			this.txtsecurity1.TextAlign = HorizontalAlignment.Center;
			this.txtsecurity1.Visible = false;
			this.txtsecurity1.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//label123
			//
			this.label123.AutoSize = true;
			this.label123.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label123.ForeColor = Color.FromArgb(0, 0, 0);
			this.label123.Location = new Point(43, 149);
			this.label123.Name = "label123";
			this.label123.Size = new Size(50, 14);
			this.label123.TabIndex = 5;
			this.label123.Text = "ID Ascii:";
			//
			//label54
			//
			this.label54.AutoSize = true;
			this.label54.BackColor = Color.Yellow;
			this.label54.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label54.ForeColor = Color.FromArgb(0, 0, 0);
			this.label54.Location = new Point(257, 30);
			this.label54.Name = "label54";
			this.label54.Size = new Size(14, 14);
			this.label54.TabIndex = 51;
			this.label54.Text = "5";
			this.label54.TextAlign = ContentAlignment.MiddleCenter;
			this.label54.Visible = false;
			//
			//label53
			//
			this.label53.AutoSize = true;
			this.label53.BackColor = Color.Yellow;
			this.label53.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label53.ForeColor = Color.FromArgb(0, 0, 0);
			this.label53.Location = new Point(221, 30);
			this.label53.Name = "label53";
			this.label53.Size = new Size(14, 14);
			this.label53.TabIndex = 51;
			this.label53.Text = "4";
			this.label53.TextAlign = ContentAlignment.MiddleCenter;
			this.label53.Visible = false;
			//
			//label52
			//
			this.label52.AutoSize = true;
			this.label52.BackColor = Color.Yellow;
			this.label52.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label52.ForeColor = Color.FromArgb(0, 0, 0);
			this.label52.Location = new Point(181, 30);
			this.label52.Name = "label52";
			this.label52.Size = new Size(14, 14);
			this.label52.TabIndex = 51;
			this.label52.Text = "3";
			this.label52.TextAlign = ContentAlignment.MiddleCenter;
			this.label52.Visible = false;
			//
			//label51
			//
			this.label51.AutoSize = true;
			this.label51.BackColor = Color.Yellow;
			this.label51.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label51.ForeColor = Color.FromArgb(0, 0, 0);
			this.label51.Location = new Point(143, 30);
			this.label51.Name = "label51";
			this.label51.Size = new Size(14, 14);
			this.label51.TabIndex = 51;
			this.label51.Text = "2";
			this.label51.TextAlign = ContentAlignment.MiddleCenter;
			this.label51.Visible = false;
			//
			//label119
			//
			this.label119.AutoSize = true;
			this.label119.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label119.ForeColor = Color.FromArgb(0, 0, 0);
			this.label119.Location = new Point(54, 182);
			this.label119.Name = "label119";
			this.label119.Size = new Size(37, 14);
			this.label119.TabIndex = 5;
			this.label119.Text = "Error:";
			//
			//label44
			//
			this.label44.AutoSize = true;
			this.label44.BackColor = Color.Yellow;
			this.label44.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label44.ForeColor = Color.FromArgb(0, 0, 0);
			this.label44.Location = new Point(103, 30);
			this.label44.Name = "label44";
			this.label44.Size = new Size(14, 14);
			this.label44.TabIndex = 51;
			this.label44.Text = "1";
			this.label44.TextAlign = ContentAlignment.MiddleCenter;
			this.label44.Visible = false;
			//
			//txtsecurity5
			//
			this.txtsecurity5.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtsecurity5.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtsecurity5.Location = new Point(247, 47);
			this.txtsecurity5.MaxLength = 3;
			this.txtsecurity5.Name = "txtsecurity5";
			this.txtsecurity5.ShortcutsEnabled = false;
			this.txtsecurity5.Size = new Size(31, 22);
			this.txtsecurity5.TabIndex = 50;
			this.txtsecurity5.Text = "18";
			this.txtsecurity5.TextAlign = HorizontalAlignment.Center;
			this.txtsecurity5.Visible = false;
			this.txtsecurity5.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtsecurity4
			//
			this.txtsecurity4.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtsecurity4.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtsecurity4.Location = new Point(210, 47);
			this.txtsecurity4.MaxLength = 3;
			this.txtsecurity4.Name = "txtsecurity4";
			this.txtsecurity4.ShortcutsEnabled = false;
			this.txtsecurity4.Size = new Size(31, 22);
			this.txtsecurity4.TabIndex = 50;
			this.txtsecurity4.Text = "89";
			this.txtsecurity4.TextAlign = HorizontalAlignment.Center;
			this.txtsecurity4.Visible = false;
			this.txtsecurity4.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtsecurity3
			//
			this.txtsecurity3.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtsecurity3.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtsecurity3.Location = new Point(173, 47);
			this.txtsecurity3.MaxLength = 3;
			this.txtsecurity3.Name = "txtsecurity3";
			this.txtsecurity3.ShortcutsEnabled = false;
			this.txtsecurity3.Size = new Size(31, 22);
			this.txtsecurity3.TabIndex = 50;
			this.txtsecurity3.Text = "200";
			this.txtsecurity3.TextAlign = HorizontalAlignment.Center;
			this.txtsecurity3.Visible = false;
			this.txtsecurity3.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtsecurity2
			//
			this.txtsecurity2.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtsecurity2.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtsecurity2.Location = new Point(134, 47);
			this.txtsecurity2.MaxLength = 3;
			this.txtsecurity2.Name = "txtsecurity2";
			this.txtsecurity2.ShortcutsEnabled = false;
			this.txtsecurity2.Size = new Size(31, 22);
			this.txtsecurity2.TabIndex = 50;
			this.txtsecurity2.Text = "12";
			this.txtsecurity2.TextAlign = HorizontalAlignment.Center;
			this.txtsecurity2.Visible = false;
			this.txtsecurity2.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//label46
			//
			this.label46.AutoSize = true;
			this.label46.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label46.ForeColor = Color.FromArgb(0, 0, 0);
			this.label46.Location = new Point(7, 50);
			this.label46.Name = "label46";
			this.label46.Size = new Size(89, 14);
			this.label46.TabIndex = 49;
			this.label46.Text = "Security Bytes:";
			this.label46.Visible = false;
			//
			//label50
			//
			this.label50.AutoSize = true;
			this.label50.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label50.ForeColor = Color.FromArgb(0, 0, 0);
			this.label50.Location = new Point(238, 51);
			this.label50.Name = "label50";
			this.label50.Size = new Size(11, 14);
			this.label50.TabIndex = 6;
			this.label50.Text = ",";
			this.label50.Visible = false;
			//
			//Label121
			//
			this.Label121.AutoSize = true;
			this.Label121.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label121.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label121.Location = new Point(19, 211);
			this.Label121.Name = "Label121";
			this.Label121.Size = new Size(72, 14);
			this.Label121.TabIndex = 44;
			this.Label121.Text = "Previous ID:";
			//
			//label49
			//
			this.label49.AutoSize = true;
			this.label49.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label49.ForeColor = Color.FromArgb(0, 0, 0);
			this.label49.Location = new Point(201, 51);
			this.label49.Name = "label49";
			this.label49.Size = new Size(11, 14);
			this.label49.TabIndex = 6;
			this.label49.Text = ",";
			this.label49.Visible = false;
			//
			//txtUniqueID
			//
			this.txtUniqueID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtUniqueID.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtUniqueID.Location = new Point(97, 117);
			this.txtUniqueID.MaxLength = 10;
			this.txtUniqueID.Name = "txtUniqueID";
			this.txtUniqueID.Size = new Size(120, 22);
			this.txtUniqueID.TabIndex = 7;
			//
			//label48
			//
			this.label48.AutoSize = true;
			this.label48.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label48.ForeColor = Color.FromArgb(0, 0, 0);
			this.label48.Location = new Point(164, 51);
			this.label48.Name = "label48";
			this.label48.Size = new Size(11, 14);
			this.label48.TabIndex = 6;
			this.label48.Text = ",";
			this.label48.Visible = false;
			//
			//txtErrBeforeUniqueID
			//
			this.txtErrBeforeUniqueID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrBeforeUniqueID.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrBeforeUniqueID.Location = new Point(98, 206);
			this.txtErrBeforeUniqueID.Name = "txtErrBeforeUniqueID";
			this.txtErrBeforeUniqueID.Size = new Size(121, 22);
			this.txtErrBeforeUniqueID.TabIndex = 43;
			//
			//label47
			//
			this.label47.AutoSize = true;
			this.label47.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label47.ForeColor = Color.FromArgb(0, 0, 0);
			this.label47.Location = new Point(126, 51);
			this.label47.Name = "label47";
			this.label47.Size = new Size(11, 14);
			this.label47.TabIndex = 6;
			this.label47.Text = ",";
			this.label47.Visible = false;
			//
			//Label110
			//
			this.Label110.AutoSize = true;
			this.Label110.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label110.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label110.Location = new Point(27, 121);
			this.Label110.Name = "Label110";
			this.Label110.Size = new Size(65, 14);
			this.Label110.TabIndex = 6;
			this.Label110.Text = "Unique ID:";
			//
			//txtErrUniqueID
			//
			this.txtErrUniqueID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrUniqueID.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrUniqueID.Location = new Point(98, 179);
			this.txtErrUniqueID.Name = "txtErrUniqueID";
			this.txtErrUniqueID.Size = new Size(58, 22);
			this.txtErrUniqueID.TabIndex = 5;
			//
			//btnReadUniqueID
			//
			this.btnReadUniqueID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadUniqueID.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadUniqueID.Location = new Point(157, 79);
			this.btnReadUniqueID.Name = "btnReadUniqueID";
			this.btnReadUniqueID.Size = new Size(120, 26);
			this.btnReadUniqueID.TabIndex = 5;
			this.btnReadUniqueID.Text = "Read Unique ID";
			this.btnReadUniqueID.UseVisualStyleBackColor = true;
			this.btnReadUniqueID.Click += new EventHandler(this.btnReadUniqueID_Click);
			//
			//btnWriteUniqueID
			//
			this.btnWriteUniqueID.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnWriteUniqueID.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnWriteUniqueID.Location = new Point(30, 79);
			this.btnWriteUniqueID.Name = "btnWriteUniqueID";
			this.btnWriteUniqueID.Size = new Size(120, 26);
			this.btnWriteUniqueID.TabIndex = 5;
			this.btnWriteUniqueID.Text = "Write Unique ID";
			this.btnWriteUniqueID.UseVisualStyleBackColor = true;
			this.btnWriteUniqueID.Click += new EventHandler(this.btnWriteUniqueID_Click);
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.tabPage5);
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Controls.Add(this.TabPage2);
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Controls.Add(this.tabPage4);
			this.TabControl1.Location = new Point(16, 100);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new Size(1077, 613);
			this.TabControl1.TabIndex = 2;
			//
			//tabPage5
			//
			this.tabPage5.BackColor = SystemColors.Control;
			this.tabPage5.Controls.Add(this.Dgvdetail);
			this.tabPage5.Controls.Add(this.DgvMaster);
			this.tabPage5.Controls.Add(this.groupBox21);
			this.tabPage5.Controls.Add(this.groupBox3);
			this.tabPage5.Controls.Add(this.GroupBox15);
			this.tabPage5.Location = new Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new Size(1069, 587);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "TTR";
			//
			//Dgvdetail
			//
			this.Dgvdetail.AllowUserToAddRows = false;
			this.Dgvdetail.AllowUserToDeleteRows = false;
			DataGridViewCellStyle b = new DataGridViewCellStyle();
			b.BackColor = Color.FromArgb(255, 224, 192);
			this.Dgvdetail.AlternatingRowsDefaultCellStyle = b;
			this.Dgvdetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.Dgvdetail.Location = new Point(223, 331);
			this.Dgvdetail.Name = "Dgvdetail";
			this.Dgvdetail.ReadOnly = true;
			this.Dgvdetail.Size = new Size(598, 234);
			this.Dgvdetail.TabIndex = 48;
			//
			//DgvMaster
			//
			this.DgvMaster.AllowUserToAddRows = false;
			this.DgvMaster.AllowUserToDeleteRows = false;
			DataGridViewCellStyle e = new DataGridViewCellStyle();
			e.BackColor = Color.FromArgb(255, 224, 192);
			this.DgvMaster.AlternatingRowsDefaultCellStyle = e;
			this.DgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DgvMaster.Location = new Point(22, 152);
			this.DgvMaster.Name = "DgvMaster";
			this.DgvMaster.ReadOnly = true;
			this.DgvMaster.Size = new Size(953, 173);
			this.DgvMaster.TabIndex = 47;
			this.DgvMaster.CellClick += new DataGridViewCellEventHandler(this.DgvMaster_CellClick);
			this.DgvMaster.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvMaster_CellDoubleClick);
			this.DgvMaster.Scroll += new ScrollEventHandler(this.DgvMaster_Scroll);
			this.DgvMaster.SelectionChanged += new EventHandler(this.DgvMaster_SelectionChanged);
			//
			//groupBox21
			//
			this.groupBox21.Controls.Add(this.btnDeleteAllReports);
			this.groupBox21.Controls.Add(this.btnDeleteReport);
			this.groupBox21.Controls.Add(this.label130);
			this.groupBox21.Controls.Add(this.button4);
			this.groupBox21.Controls.Add(this.txtRepTo);
			this.groupBox21.Controls.Add(this.label129);
			this.groupBox21.Controls.Add(this.txtRepFrom);
			this.groupBox21.Controls.Add(this.txtReportAscii);
			this.groupBox21.Controls.Add(this.txtReport);
			this.groupBox21.Controls.Add(this.label80);
			this.groupBox21.Controls.Add(this.label127);
			this.groupBox21.Controls.Add(this.txtErrReport);
			this.groupBox21.Controls.Add(this.label128);
			this.groupBox21.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.groupBox21.ForeColor = Color.Teal;
			this.groupBox21.Location = new Point(520, 12);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new Size(424, 131);
			this.groupBox21.TabIndex = 46;
			this.groupBox21.TabStop = false;
			this.groupBox21.Text = "Report";
			//
			//label130
			//
			this.label130.AutoSize = true;
			this.label130.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label130.ForeColor = Color.Blue;
			this.label130.Location = new Point(113, 19);
			this.label130.Name = "label130";
			this.label130.Size = new Size(19, 14);
			this.label130.TabIndex = 49;
			this.label130.Text = "to";
			//
			//txtRepTo
			//
			this.txtRepTo.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.txtRepTo.ForeColor = Color.FromArgb(0, 0, 192);
			this.txtRepTo.Location = new Point(137, 16);
			this.txtRepTo.MaxLength = 1;
			this.txtRepTo.Name = "txtRepTo";
			this.txtRepTo.ShortcutsEnabled = false;
			this.txtRepTo.Size = new Size(46, 22);
			this.txtRepTo.TabIndex = 48;
			this.txtRepTo.TextAlign = HorizontalAlignment.Center;
			//
			//label129
			//
			this.label129.AutoSize = true;
			this.label129.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label129.ForeColor = Color.Blue;
			this.label129.Location = new Point(19, 19);
			this.label129.Name = "label129";
			this.label129.Size = new Size(32, 14);
			this.label129.TabIndex = 47;
			this.label129.Text = "from";
			//
			//txtRepFrom
			//
			this.txtRepFrom.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.txtRepFrom.ForeColor = Color.FromArgb(0, 0, 192);
			this.txtRepFrom.Location = new Point(53, 16);
			this.txtRepFrom.MaxLength = 1;
			this.txtRepFrom.Name = "txtRepFrom";
			this.txtRepFrom.ShortcutsEnabled = false;
			this.txtRepFrom.Size = new Size(46, 22);
			this.txtRepFrom.TabIndex = 23;
			this.txtRepFrom.TextAlign = HorizontalAlignment.Center;
			//
			//txtReportAscii
			//
			this.txtReportAscii.Font = new Font("Tahoma", 9.0f);
			this.txtReportAscii.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReportAscii.Location = new Point(58, 76);
			this.txtReportAscii.Name = "txtReportAscii";
			this.txtReportAscii.Size = new Size(183, 22);
			this.txtReportAscii.TabIndex = 7;
			//
			//txtReport
			//
			this.txtReport.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReport.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReport.Location = new Point(84, 49);
			this.txtReport.Name = "txtReport";
			this.txtReport.Size = new Size(151, 22);
			this.txtReport.TabIndex = 7;
			//
			//label80
			//
			this.label80.AutoSize = true;
			this.label80.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label80.ForeColor = Color.FromArgb(0, 0, 0);
			this.label80.Location = new Point(5, 50);
			this.label80.Name = "label80";
			this.label80.Size = new Size(48, 14);
			this.label80.TabIndex = 6;
			this.label80.Text = "Report:";
			//
			//label127
			//
			this.label127.AutoSize = true;
			this.label127.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label127.ForeColor = Color.FromArgb(0, 0, 0);
			this.label127.Location = new Point(5, 80);
			this.label127.Name = "label127";
			this.label127.Size = new Size(50, 14);
			this.label127.TabIndex = 5;
			this.label127.Text = "ID Ascii:";
			//
			//txtErrReport
			//
			this.txtErrReport.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrReport.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrReport.Location = new Point(150, 101);
			this.txtErrReport.Name = "txtErrReport";
			this.txtErrReport.Size = new Size(58, 22);
			this.txtErrReport.TabIndex = 5;
			//
			//label128
			//
			this.label128.AutoSize = true;
			this.label128.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label128.ForeColor = Color.FromArgb(0, 0, 0);
			this.label128.Location = new Point(91, 107);
			this.label128.Name = "label128";
			this.label128.Size = new Size(37, 14);
			this.label128.TabIndex = 5;
			this.label128.Text = "Error:";
			//
			//groupBox3
			//
			this.groupBox3.Controls.Add(this.txtReportCountAscii);
			this.groupBox3.Controls.Add(this.Zenremex);
			this.groupBox3.Controls.Add(this.txtReportCount);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label29);
			this.groupBox3.Controls.Add(this.txtErrReportCount);
			this.groupBox3.Controls.Add(this.label61);
			this.groupBox3.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.groupBox3.ForeColor = Color.Teal;
			this.groupBox3.Location = new Point(256, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(247, 131);
			this.groupBox3.TabIndex = 18;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Report Count";
			//
			//txtReportCountAscii
			//
			this.txtReportCountAscii.Font = new Font("Tahoma", 9.0f);
			this.txtReportCountAscii.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReportCountAscii.Location = new Point(58, 76);
			this.txtReportCountAscii.Name = "txtReportCountAscii";
			this.txtReportCountAscii.Size = new Size(183, 22);
			this.txtReportCountAscii.TabIndex = 7;
			//
			//Zenremex
			//
			this.Zenremex.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Zenremex.ForeColor = Color.FromArgb(0, 0, 0);
			this.Zenremex.Location = new Point(94, 17);
			this.Zenremex.Name = "Zenremex";
			this.Zenremex.Size = new Size(98, 26);
			this.Zenremex.TabIndex = 8;
			this.Zenremex.Text = "Report_count";
			this.Zenremex.UseVisualStyleBackColor = true;
			this.Zenremex.Click += new EventHandler(this.Zenremex_Click);
			//
			//txtReportCount
			//
			this.txtReportCount.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReportCount.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReportCount.Location = new Point(90, 49);
			this.txtReportCount.Name = "txtReportCount";
			this.txtReportCount.Size = new Size(151, 22);
			this.txtReportCount.TabIndex = 7;
			//
			//label9
			//
			this.label9.AutoSize = true;
			this.label9.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label9.ForeColor = Color.FromArgb(0, 0, 0);
			this.label9.Location = new Point(5, 50);
			this.label9.Name = "label9";
			this.label9.Size = new Size(85, 14);
			this.label9.TabIndex = 6;
			this.label9.Text = "Report Count:";
			//
			//label29
			//
			this.label29.AutoSize = true;
			this.label29.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label29.ForeColor = Color.FromArgb(0, 0, 0);
			this.label29.Location = new Point(5, 80);
			this.label29.Name = "label29";
			this.label29.Size = new Size(50, 14);
			this.label29.TabIndex = 5;
			this.label29.Text = "ID Ascii:";
			//
			//txtErrReportCount
			//
			this.txtErrReportCount.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrReportCount.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrReportCount.Location = new Point(150, 101);
			this.txtErrReportCount.Name = "txtErrReportCount";
			this.txtErrReportCount.Size = new Size(58, 22);
			this.txtErrReportCount.TabIndex = 5;
			//
			//label61
			//
			this.label61.AutoSize = true;
			this.label61.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label61.ForeColor = Color.FromArgb(0, 0, 0);
			this.label61.Location = new Point(91, 107);
			this.label61.Name = "label61";
			this.label61.Size = new Size(37, 14);
			this.label61.TabIndex = 5;
			this.label61.Text = "Error:";
			//
			//GroupBox15
			//
			this.GroupBox15.Controls.Add(this.txtCharDeviceModel);
			this.GroupBox15.Controls.Add(this.txtDeviceModel);
			this.GroupBox15.Controls.Add(this.Label89);
			this.GroupBox15.Controls.Add(this.Label90);
			this.GroupBox15.Controls.Add(this.txtErrDeviceModel);
			this.GroupBox15.Controls.Add(this.btnDeviceModel);
			this.GroupBox15.Controls.Add(this.Label117);
			this.GroupBox15.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.GroupBox15.ForeColor = Color.Teal;
			this.GroupBox15.Location = new Point(3, 12);
			this.GroupBox15.Name = "GroupBox15";
			this.GroupBox15.Size = new Size(247, 131);
			this.GroupBox15.TabIndex = 17;
			this.GroupBox15.TabStop = false;
			this.GroupBox15.Text = "Device Model";
			//
			//txtCharDeviceModel
			//
			this.txtCharDeviceModel.Font = new Font("Tahoma", 9.0f);
			this.txtCharDeviceModel.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtCharDeviceModel.Location = new Point(58, 76);
			this.txtCharDeviceModel.Name = "txtCharDeviceModel";
			this.txtCharDeviceModel.Size = new Size(183, 22);
			this.txtCharDeviceModel.TabIndex = 7;
			//
			//txtDeviceModel
			//
			this.txtDeviceModel.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDeviceModel.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDeviceModel.Location = new Point(90, 49);
			this.txtDeviceModel.Name = "txtDeviceModel";
			this.txtDeviceModel.Size = new Size(151, 22);
			this.txtDeviceModel.TabIndex = 7;
			//
			//Label89
			//
			this.Label89.AutoSize = true;
			this.Label89.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label89.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label89.Location = new Point(5, 50);
			this.Label89.Name = "Label89";
			this.Label89.Size = new Size(79, 14);
			this.Label89.TabIndex = 6;
			this.Label89.Text = "DeviceModel:";
			//
			//Label90
			//
			this.Label90.AutoSize = true;
			this.Label90.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label90.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label90.Location = new Point(5, 80);
			this.Label90.Name = "Label90";
			this.Label90.Size = new Size(50, 14);
			this.Label90.TabIndex = 5;
			this.Label90.Text = "ID Ascii:";
			//
			//txtErrDeviceModel
			//
			this.txtErrDeviceModel.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrDeviceModel.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrDeviceModel.Location = new Point(150, 101);
			this.txtErrDeviceModel.Name = "txtErrDeviceModel";
			this.txtErrDeviceModel.Size = new Size(58, 22);
			this.txtErrDeviceModel.TabIndex = 5;
			//
			//btnDeviceModel
			//
			this.btnDeviceModel.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnDeviceModel.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnDeviceModel.Location = new Point(65, 16);
			this.btnDeviceModel.Name = "btnDeviceModel";
			this.btnDeviceModel.Size = new Size(120, 26);
			this.btnDeviceModel.TabIndex = 5;
			this.btnDeviceModel.Text = "DeviceModel";
			this.btnDeviceModel.UseVisualStyleBackColor = true;
			this.btnDeviceModel.Click += new EventHandler(this.btnDeviceModel_Click);
			//
			//Label117
			//
			this.Label117.AutoSize = true;
			this.Label117.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label117.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label117.Location = new Point(91, 107);
			this.Label117.Name = "Label117";
			this.Label117.Size = new Size(37, 14);
			this.Label117.TabIndex = 5;
			this.Label117.Text = "Error:";
			//
			//TabPage2
			//
			this.TabPage2.BackColor = SystemColors.Control;
			this.TabPage2.Controls.Add(this.groupBox10);
			this.TabPage2.Controls.Add(this.groupBox14);
			this.TabPage2.Controls.Add(this.GroupBox7);
			this.TabPage2.Controls.Add(this.GroupBox17);
			this.TabPage2.Controls.Add(this.lblMsg);
			this.TabPage2.Location = new Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Padding = new Padding(3);
			this.TabPage2.Size = new Size(1069, 587);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "فایل";
			//
			//groupBox10
			//
			this.groupBox10.Controls.Add(this.cmbEraseType);
			this.groupBox10.Controls.Add(this.txtPageOrSectorOrBlockNo);
			this.groupBox10.Controls.Add(this.btnEraseDflash);
			this.groupBox10.Controls.Add(this.label42);
			this.groupBox10.Controls.Add(this.label41);
			this.groupBox10.Location = new Point(6, 246);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new Size(179, 121);
			this.groupBox10.TabIndex = 67;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Erase";
			//
			//cmbEraseType
			//
			this.cmbEraseType.FormattingEnabled = true;
			this.cmbEraseType.Location = new Point(61, 19);
			this.cmbEraseType.Name = "cmbEraseType";
			this.cmbEraseType.Size = new Size(111, 21);
			this.cmbEraseType.TabIndex = 45;
			//
			//txtPageOrSectorOrBlockNo
			//
			this.txtPageOrSectorOrBlockNo.Location = new Point(61, 48);
			this.txtPageOrSectorOrBlockNo.Name = "txtPageOrSectorOrBlockNo";
			this.txtPageOrSectorOrBlockNo.ShortcutsEnabled = false;
			this.txtPageOrSectorOrBlockNo.Size = new Size(54, 20);
			this.txtPageOrSectorOrBlockNo.TabIndex = 44;
			//
			//btnEraseDflash
			//
			this.btnEraseDflash.Location = new Point(53, 79);
			this.btnEraseDflash.Name = "btnEraseDflash";
			this.btnEraseDflash.Size = new Size(77, 26);
			this.btnEraseDflash.TabIndex = 43;
			this.btnEraseDflash.Text = "Erase Dflash";
			this.btnEraseDflash.UseVisualStyleBackColor = true;
			this.btnEraseDflash.Click += new EventHandler(this.btnEraseDflash_Click);
			//
			//label42
			//
			this.label42.AutoSize = true;
			this.label42.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label42.ForeColor = Color.FromArgb(0, 0, 0);
			this.label42.Location = new Point(6, 23);
			this.label42.Name = "label42";
			this.label42.Size = new Size(39, 14);
			this.label42.TabIndex = 5;
			this.label42.Text = "Type:";
			//
			//label41
			//
			this.label41.AutoSize = true;
			this.label41.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label41.ForeColor = Color.FromArgb(0, 0, 0);
			this.label41.Location = new Point(6, 50);
			this.label41.Name = "label41";
			this.label41.Size = new Size(54, 14);
			this.label41.TabIndex = 5;
			this.label41.Text = "Number:";
			//
			//groupBox14
			//
			this.groupBox14.Controls.Add(this.label31);
			this.groupBox14.Controls.Add(this.tvtErrVoltage);
			this.groupBox14.Controls.Add(this.btnReadVoltage);
			this.groupBox14.Controls.Add(this.label32);
			this.groupBox14.Controls.Add(this.txtVoltage);
			this.groupBox14.Location = new Point(6, 372);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new Size(179, 113);
			this.groupBox14.TabIndex = 66;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Read Voltage";
			this.groupBox14.Visible = false;
			//
			//label31
			//
			this.label31.AutoSize = true;
			this.label31.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label31.ForeColor = Color.FromArgb(0, 0, 0);
			this.label31.Location = new Point(10, 59);
			this.label31.Name = "label31";
			this.label31.Size = new Size(37, 14);
			this.label31.TabIndex = 60;
			this.label31.Text = "Error:";
			//
			//tvtErrVoltage
			//
			this.tvtErrVoltage.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.tvtErrVoltage.ForeColor = Color.FromArgb(0, 0, 0);
			this.tvtErrVoltage.Location = new Point(49, 56);
			this.tvtErrVoltage.Name = "tvtErrVoltage";
			this.tvtErrVoltage.Size = new Size(58, 22);
			this.tvtErrVoltage.TabIndex = 59;
			//
			//btnReadVoltage
			//
			this.btnReadVoltage.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadVoltage.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnReadVoltage.Location = new Point(7, 20);
			this.btnReadVoltage.Name = "btnReadVoltage";
			this.btnReadVoltage.Size = new Size(100, 26);
			this.btnReadVoltage.TabIndex = 58;
			this.btnReadVoltage.Text = "Read Voltage";
			this.btnReadVoltage.UseVisualStyleBackColor = true;
			this.btnReadVoltage.Click += new EventHandler(this.btnReadVoltage_Click);
			//
			//label32
			//
			this.label32.AutoSize = true;
			this.label32.Location = new Point(2, 86);
			this.label32.Name = "label32";
			this.label32.Size = new Size(46, 13);
			this.label32.TabIndex = 45;
			this.label32.Text = "Voltage:";
			//
			//txtVoltage
			//
			this.txtVoltage.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtVoltage.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtVoltage.Location = new Point(50, 83);
			this.txtVoltage.Name = "txtVoltage";
			this.txtVoltage.ShortcutsEnabled = false;
			this.txtVoltage.Size = new Size(120, 22);
			this.txtVoltage.TabIndex = 39;
			//
			//tabPage4
			//
			this.tabPage4.BackColor = SystemColors.Control;
			this.tabPage4.Controls.Add(this.groupBox6);
			this.tabPage4.Controls.Add(this.groupBox18);
			this.tabPage4.Controls.Add(this.groupBox9);
			this.tabPage4.Location = new Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new Padding(3);
			this.tabPage4.Size = new Size(1069, 587);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "وضعیت";
			//
			//groupBox6
			//
			this.groupBox6.BackColor = SystemColors.Control;
			this.groupBox6.Controls.Add(this.Label111);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.txtVoltTime);
			this.groupBox6.Controls.Add(this.label11);
			this.groupBox6.Controls.Add(this.txtVoltDate);
			this.groupBox6.Controls.Add(this.label85);
			this.groupBox6.Controls.Add(this.txtVoltage_P);
			this.groupBox6.Controls.Add(this.label86);
			this.groupBox6.Controls.Add(this.txtStatusVoltage);
			this.groupBox6.Controls.Add(this.Label109);
			this.groupBox6.Controls.Add(this.btnReadBatteryVoltage);
			this.groupBox6.Controls.Add(this.txtReadBatteryVoltageErr);
			this.groupBox6.Location = new Point(19, 25);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(304, 296);
			this.groupBox6.TabIndex = 36;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Read Battery Voltage";
			//
			//Label111
			//
			this.Label111.AutoSize = true;
			this.Label111.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label111.ForeColor = Color.Blue;
			this.Label111.Location = new Point(182, 84);
			this.Label111.Name = "Label111";
			this.Label111.Size = new Size(104, 13);
			this.Label111.TabIndex = 37;
			this.Label111.Text = "0=Ok \\ 1=OverFlow";
			this.Label111.Visible = false;
			//
			//label10
			//
			this.label10.AutoSize = true;
			this.label10.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label10.Location = new Point(29, 225);
			this.label10.Name = "label10";
			this.label10.Size = new Size(38, 14);
			this.label10.TabIndex = 36;
			this.label10.Text = "Time:";
			//
			//txtVoltTime
			//
			this.txtVoltTime.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtVoltTime.Location = new Point(85, 221);
			this.txtVoltTime.Name = "txtVoltTime";
			this.txtVoltTime.ScrollBars = ScrollBars.Vertical;
			this.txtVoltTime.Size = new Size(113, 22);
			this.txtVoltTime.TabIndex = 35;
			//
			//label11
			//
			this.label11.AutoSize = true;
			this.label11.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label11.Location = new Point(29, 185);
			this.label11.Name = "label11";
			this.label11.Size = new Size(37, 14);
			this.label11.TabIndex = 34;
			this.label11.Text = "Date:";
			//
			//txtVoltDate
			//
			this.txtVoltDate.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtVoltDate.Location = new Point(83, 181);
			this.txtVoltDate.Name = "txtVoltDate";
			this.txtVoltDate.ScrollBars = ScrollBars.Vertical;
			this.txtVoltDate.Size = new Size(115, 22);
			this.txtVoltDate.TabIndex = 33;
			//
			//label85
			//
			this.label85.AutoSize = true;
			this.label85.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label85.Location = new Point(29, 146);
			this.label85.Name = "label85";
			this.label85.Size = new Size(53, 14);
			this.label85.TabIndex = 32;
			this.label85.Text = "Voltage:";
			//
			//txtVoltage_P
			//
			this.txtVoltage_P.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtVoltage_P.Location = new Point(84, 142);
			this.txtVoltage_P.Name = "txtVoltage_P";
			this.txtVoltage_P.ScrollBars = ScrollBars.Vertical;
			this.txtVoltage_P.Size = new Size(114, 22);
			this.txtVoltage_P.TabIndex = 31;
			//
			//label86
			//
			this.label86.AutoSize = true;
			this.label86.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label86.Location = new Point(29, 108);
			this.label86.Name = "label86";
			this.label86.Size = new Size(174, 14);
			this.label86.TabIndex = 30;
			this.label86.Text = "Status Of Calculating Voltage :";
			this.label86.Visible = false;
			//
			//txtStatusVoltage
			//
			this.txtStatusVoltage.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtStatusVoltage.Location = new Point(209, 104);
			this.txtStatusVoltage.Name = "txtStatusVoltage";
			this.txtStatusVoltage.ScrollBars = ScrollBars.Vertical;
			this.txtStatusVoltage.Size = new Size(36, 22);
			this.txtStatusVoltage.TabIndex = 27;
			this.txtStatusVoltage.Visible = false;
			//
			//Label109
			//
			this.Label109.AutoSize = true;
			this.Label109.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label109.Location = new Point(29, 264);
			this.Label109.Name = "Label109";
			this.Label109.Size = new Size(37, 14);
			this.Label109.TabIndex = 24;
			this.Label109.Text = "Error:";
			//
			//btnReadBatteryVoltage
			//
			this.btnReadBatteryVoltage.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnReadBatteryVoltage.Location = new Point(56, 37);
			this.btnReadBatteryVoltage.Name = "btnReadBatteryVoltage";
			this.btnReadBatteryVoltage.Size = new Size(173, 27);
			this.btnReadBatteryVoltage.TabIndex = 23;
			this.btnReadBatteryVoltage.Text = "Read Battery Voltage";
			this.btnReadBatteryVoltage.UseVisualStyleBackColor = true;
			this.btnReadBatteryVoltage.Click += new EventHandler(this.btnReadBatteryVoltage_Click);
			//
			//txtReadBatteryVoltageErr
			//
			this.txtReadBatteryVoltageErr.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadBatteryVoltageErr.Location = new Point(85, 260);
			this.txtReadBatteryVoltageErr.Name = "txtReadBatteryVoltageErr";
			this.txtReadBatteryVoltageErr.Size = new Size(58, 22);
			this.txtReadBatteryVoltageErr.TabIndex = 22;
			//
			//groupBox18
			//
			this.groupBox18.BackColor = SystemColors.Control;
			this.groupBox18.Controls.Add(this.label126);
			this.groupBox18.Controls.Add(this.txtLowPowerError);
			this.groupBox18.Controls.Add(this.label116);
			this.groupBox18.Controls.Add(this.label120);
			this.groupBox18.Controls.Add(this.txtErrTime);
			this.groupBox18.Controls.Add(this.label122);
			this.groupBox18.Controls.Add(this.txtErrDate);
			this.groupBox18.Controls.Add(this.label124);
			this.groupBox18.Controls.Add(this.txtErrChar);
			this.groupBox18.Controls.Add(this.label79);
			this.groupBox18.Controls.Add(this.txtRTCErr);
			this.groupBox18.Controls.Add(this.label78);
			this.groupBox18.Controls.Add(this.txtFileErr);
			this.groupBox18.Controls.Add(this.label125);
			this.groupBox18.Controls.Add(this.txtBlueErr);
			this.groupBox18.Controls.Add(this.button3);
			this.groupBox18.Controls.Add(this.label114);
			this.groupBox18.Controls.Add(this.label115);
			this.groupBox18.Controls.Add(this.txtErrorsErr);
			this.groupBox18.Location = new Point(711, 25);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new Size(341, 441);
			this.groupBox18.TabIndex = 35;
			this.groupBox18.TabStop = false;
			this.groupBox18.Text = "Errors";
			//
			//label126
			//
			this.label126.AutoSize = true;
			this.label126.Location = new Point(69, 232);
			this.label126.Name = "label126";
			this.label126.Size = new Size(87, 13);
			this.label126.TabIndex = 74;
			this.label126.Text = "Low power Error:";
			//
			//txtLowPowerError
			//
			this.txtLowPowerError.Location = new Point(161, 228);
			this.txtLowPowerError.Name = "txtLowPowerError";
			this.txtLowPowerError.Size = new Size(58, 20);
			this.txtLowPowerError.TabIndex = 73;
			//
			//label116
			//
			this.label116.AutoSize = true;
			this.label116.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label116.ForeColor = Color.Blue;
			this.label116.Location = new Point(84, 260);
			this.label116.Name = "label116";
			this.label116.Size = new Size(176, 13);
			this.label116.TabIndex = 72;
			this.label116.Text = "---------------------Errors--------------";
			//
			//label120
			//
			this.label120.AutoSize = true;
			this.label120.Location = new Point(47, 310);
			this.label120.Name = "label120";
			this.label120.Size = new Size(33, 13);
			this.label120.TabIndex = 53;
			this.label120.Text = "Time:";
			//
			//txtErrTime
			//
			this.txtErrTime.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrTime.Location = new Point(91, 306);
			this.txtErrTime.Name = "txtErrTime";
			this.txtErrTime.Size = new Size(164, 22);
			this.txtErrTime.TabIndex = 45;
			this.txtErrTime.TextAlign = HorizontalAlignment.Center;
			//
			//label122
			//
			this.label122.AutoSize = true;
			this.label122.Location = new Point(47, 280);
			this.label122.Name = "label122";
			this.label122.Size = new Size(33, 13);
			this.label122.TabIndex = 44;
			this.label122.Text = "Date:";
			//
			//txtErrDate
			//
			this.txtErrDate.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrDate.Location = new Point(90, 276);
			this.txtErrDate.Name = "txtErrDate";
			this.txtErrDate.Size = new Size(166, 22);
			this.txtErrDate.TabIndex = 38;
			this.txtErrDate.TextAlign = HorizontalAlignment.Center;
			//
			//label124
			//
			this.label124.AutoSize = true;
			this.label124.Location = new Point(73, 78);
			this.label124.Name = "label124";
			this.label124.Size = new Size(54, 13);
			this.label124.TabIndex = 17;
			this.label124.Text = "Errr Char :";
			//
			//txtErrChar
			//
			this.txtErrChar.Location = new Point(161, 74);
			this.txtErrChar.Name = "txtErrChar";
			this.txtErrChar.Size = new Size(58, 20);
			this.txtErrChar.TabIndex = 16;
			//
			//label79
			//
			this.label79.AutoSize = true;
			this.label79.Location = new Point(69, 203);
			this.label79.Name = "label79";
			this.label79.Size = new Size(57, 13);
			this.label79.TabIndex = 15;
			this.label79.Text = "RTC Error:";
			//
			//txtRTCErr
			//
			this.txtRTCErr.Location = new Point(161, 199);
			this.txtRTCErr.Name = "txtRTCErr";
			this.txtRTCErr.Size = new Size(58, 20);
			this.txtRTCErr.TabIndex = 14;
			//
			//label78
			//
			this.label78.AutoSize = true;
			this.label78.Location = new Point(69, 169);
			this.label78.Name = "label78";
			this.label78.Size = new Size(60, 13);
			this.label78.TabIndex = 15;
			this.label78.Text = "Flash Error:";
			//
			//txtFileErr
			//
			this.txtFileErr.Location = new Point(161, 168);
			this.txtFileErr.Name = "txtFileErr";
			this.txtFileErr.Size = new Size(58, 20);
			this.txtFileErr.TabIndex = 14;
			//
			//label125
			//
			this.label125.AutoSize = true;
			this.label125.Location = new Point(69, 136);
			this.label125.Name = "label125";
			this.label125.Size = new Size(53, 13);
			this.label125.TabIndex = 15;
			this.label125.Text = "Wifi Error:";
			//
			//txtBlueErr
			//
			this.txtBlueErr.Location = new Point(161, 136);
			this.txtBlueErr.Name = "txtBlueErr";
			this.txtBlueErr.Size = new Size(58, 20);
			this.txtBlueErr.TabIndex = 14;
			//
			//button3
			//
			this.button3.Location = new Point(76, 33);
			this.button3.Name = "button3";
			this.button3.Size = new Size(130, 27);
			this.button3.TabIndex = 5;
			this.button3.Text = "Read Errors";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			//
			//label114
			//
			this.label114.AutoSize = true;
			this.label114.Location = new Point(224, 40);
			this.label114.Name = "label114";
			this.label114.Size = new Size(32, 13);
			this.label114.TabIndex = 15;
			this.label114.Text = "Error:";
			//
			//label115
			//
			this.label115.AutoSize = true;
			this.label115.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label115.ForeColor = Color.Blue;
			this.label115.Location = new Point(69, 110);
			this.label115.Name = "label115";
			this.label115.Size = new Size(136, 13);
			this.label115.TabIndex = 18;
			this.label115.Text = "0=No Error    /       1=Error";
			//
			//txtErrorsErr
			//
			this.txtErrorsErr.Location = new Point(263, 36);
			this.txtErrorsErr.Name = "txtErrorsErr";
			this.txtErrorsErr.Size = new Size(58, 20);
			this.txtErrorsErr.TabIndex = 14;
			//
			//groupBox9
			//
			this.groupBox9.BackColor = SystemColors.Control;
			this.groupBox9.Controls.Add(this.label87);
			this.groupBox9.Controls.Add(this.label88);
			this.groupBox9.Controls.Add(this.txtTimeLowPower);
			this.groupBox9.Controls.Add(this.label91);
			this.groupBox9.Controls.Add(this.txtDateLowPower);
			this.groupBox9.Controls.Add(this.label92);
			this.groupBox9.Controls.Add(this.label93);
			this.groupBox9.Controls.Add(this.label94);
			this.groupBox9.Controls.Add(this.txtTimeAPF);
			this.groupBox9.Controls.Add(this.label95);
			this.groupBox9.Controls.Add(this.txtDateAPF);
			this.groupBox9.Controls.Add(this.label96);
			this.groupBox9.Controls.Add(this.txtTimeUser);
			this.groupBox9.Controls.Add(this.label97);
			this.groupBox9.Controls.Add(this.txtDateUser);
			this.groupBox9.Controls.Add(this.label98);
			this.groupBox9.Controls.Add(this.label112);
			this.groupBox9.Controls.Add(this.txtTypeOfPowerOff);
			this.groupBox9.Controls.Add(this.label113);
			this.groupBox9.Controls.Add(this.txtPowerOffStatusErr);
			this.groupBox9.Controls.Add(this.btnPowerOffStatus);
			this.groupBox9.Location = new Point(348, 25);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new Size(341, 441);
			this.groupBox9.TabIndex = 35;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Power Off Status";
			//
			//label87
			//
			this.label87.AutoSize = true;
			this.label87.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label87.ForeColor = Color.Blue;
			this.label87.Location = new Point(13, 349);
			this.label87.Name = "label87";
			this.label87.Size = new Size(271, 13);
			this.label87.TabIndex = 78;
			this.label87.Text = "--------------------------Low Power---------------------------";
			//
			//label88
			//
			this.label88.AutoSize = true;
			this.label88.Location = new Point(43, 399);
			this.label88.Name = "label88";
			this.label88.Size = new Size(33, 13);
			this.label88.TabIndex = 77;
			this.label88.Text = "Time:";
			//
			//txtTimeLowPower
			//
			this.txtTimeLowPower.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtTimeLowPower.Location = new Point(87, 395);
			this.txtTimeLowPower.Name = "txtTimeLowPower";
			this.txtTimeLowPower.Size = new Size(165, 22);
			this.txtTimeLowPower.TabIndex = 76;
			this.txtTimeLowPower.TextAlign = HorizontalAlignment.Center;
			//
			//label91
			//
			this.label91.AutoSize = true;
			this.label91.Location = new Point(43, 369);
			this.label91.Name = "label91";
			this.label91.Size = new Size(33, 13);
			this.label91.TabIndex = 75;
			this.label91.Text = "Date:";
			//
			//txtDateLowPower
			//
			this.txtDateLowPower.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDateLowPower.Location = new Point(86, 365);
			this.txtDateLowPower.Name = "txtDateLowPower";
			this.txtDateLowPower.Size = new Size(166, 22);
			this.txtDateLowPower.TabIndex = 74;
			this.txtDateLowPower.TextAlign = HorizontalAlignment.Center;
			//
			//label92
			//
			this.label92.AutoSize = true;
			this.label92.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label92.ForeColor = Color.Blue;
			this.label92.Location = new Point(42, 256);
			this.label92.Name = "label92";
			this.label92.Size = new Size(242, 13);
			this.label92.TabIndex = 73;
			this.label92.Text = "---------------------------APF---------------------------";
			//
			//label93
			//
			this.label93.AutoSize = true;
			this.label93.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label93.ForeColor = Color.Blue;
			this.label93.Location = new Point(30, 161);
			this.label93.Name = "label93";
			this.label93.Size = new Size(289, 13);
			this.label93.TabIndex = 72;
			this.label93.Text = "---------------------User or Serial Command---------------------";
			//
			//label94
			//
			this.label94.AutoSize = true;
			this.label94.Location = new Point(41, 306);
			this.label94.Name = "label94";
			this.label94.Size = new Size(33, 13);
			this.label94.TabIndex = 71;
			this.label94.Text = "Time:";
			//
			//txtTimeAPF
			//
			this.txtTimeAPF.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtTimeAPF.Location = new Point(85, 302);
			this.txtTimeAPF.Name = "txtTimeAPF";
			this.txtTimeAPF.Size = new Size(165, 22);
			this.txtTimeAPF.TabIndex = 63;
			this.txtTimeAPF.TextAlign = HorizontalAlignment.Center;
			//
			//label95
			//
			this.label95.AutoSize = true;
			this.label95.Location = new Point(41, 276);
			this.label95.Name = "label95";
			this.label95.Size = new Size(33, 13);
			this.label95.TabIndex = 62;
			this.label95.Text = "Date:";
			//
			//txtDateAPF
			//
			this.txtDateAPF.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDateAPF.Location = new Point(84, 272);
			this.txtDateAPF.Name = "txtDateAPF";
			this.txtDateAPF.Size = new Size(166, 22);
			this.txtDateAPF.TabIndex = 56;
			this.txtDateAPF.TextAlign = HorizontalAlignment.Center;
			//
			//label96
			//
			this.label96.AutoSize = true;
			this.label96.Location = new Point(42, 211);
			this.label96.Name = "label96";
			this.label96.Size = new Size(33, 13);
			this.label96.TabIndex = 53;
			this.label96.Text = "Time:";
			//
			//txtTimeUser
			//
			this.txtTimeUser.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtTimeUser.Location = new Point(86, 207);
			this.txtTimeUser.Name = "txtTimeUser";
			this.txtTimeUser.Size = new Size(164, 22);
			this.txtTimeUser.TabIndex = 45;
			this.txtTimeUser.TextAlign = HorizontalAlignment.Center;
			//
			//label97
			//
			this.label97.AutoSize = true;
			this.label97.Location = new Point(42, 181);
			this.label97.Name = "label97";
			this.label97.Size = new Size(33, 13);
			this.label97.TabIndex = 44;
			this.label97.Text = "Date:";
			//
			//txtDateUser
			//
			this.txtDateUser.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDateUser.Location = new Point(85, 177);
			this.txtDateUser.Name = "txtDateUser";
			this.txtDateUser.Size = new Size(166, 22);
			this.txtDateUser.TabIndex = 38;
			this.txtDateUser.TextAlign = HorizontalAlignment.Center;
			//
			//label98
			//
			this.label98.AutoSize = true;
			this.label98.Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label98.ForeColor = Color.Blue;
			this.label98.Location = new Point(157, 112);
			this.label98.Name = "label98";
			this.label98.Size = new Size(162, 13);
			this.label98.TabIndex = 18;
			this.label98.Text = "0=User / 1=APF / 2=Low Power";
			//
			//label112
			//
			this.label112.AutoSize = true;
			this.label112.Location = new Point(7, 111);
			this.label112.Name = "label112";
			this.label112.Size = new Size(115, 13);
			this.label112.TabIndex = 17;
			this.label112.Text = "Type of last power off :";
			//
			//txtTypeOfPowerOff
			//
			this.txtTypeOfPowerOff.Location = new Point(128, 107);
			this.txtTypeOfPowerOff.Name = "txtTypeOfPowerOff";
			this.txtTypeOfPowerOff.Size = new Size(24, 20);
			this.txtTypeOfPowerOff.TabIndex = 16;
			//
			//label113
			//
			this.label113.AutoSize = true;
			this.label113.Location = new Point(83, 78);
			this.label113.Name = "label113";
			this.label113.Size = new Size(32, 13);
			this.label113.TabIndex = 15;
			this.label113.Text = "Error:";
			//
			//txtPowerOffStatusErr
			//
			this.txtPowerOffStatusErr.Location = new Point(122, 74);
			this.txtPowerOffStatusErr.Name = "txtPowerOffStatusErr";
			this.txtPowerOffStatusErr.Size = new Size(58, 20);
			this.txtPowerOffStatusErr.TabIndex = 14;
			//
			//btnPowerOffStatus
			//
			this.btnPowerOffStatus.Location = new Point(76, 33);
			this.btnPowerOffStatus.Name = "btnPowerOffStatus";
			this.btnPowerOffStatus.Size = new Size(130, 27);
			this.btnPowerOffStatus.TabIndex = 5;
			this.btnPowerOffStatus.Text = "Power Off Status";
			this.btnPowerOffStatus.UseVisualStyleBackColor = true;
			this.btnPowerOffStatus.Click += new EventHandler(this.btnPowerOffStatus_Click);
			//
			//backgroundWorker1
			//
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			//
			//timer1
			//
			this.timer1.Enabled = true;
			//
			//btnDeleteReport
			//
			this.btnDeleteReport.Font = new Font("Tahoma", 9.0f);
			this.btnDeleteReport.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnDeleteReport.Location = new Point(288, 17);
			this.btnDeleteReport.Name = "btnDeleteReport";
			this.btnDeleteReport.Size = new Size(127, 23);
			this.btnDeleteReport.TabIndex = 50;
			this.btnDeleteReport.Text = "Delete Reports";
			this.btnDeleteReport.UseVisualStyleBackColor = true;
			this.btnDeleteReport.Click += new EventHandler(this.btnDeleteReport_Click);
			//
			//btnDeleteAllReports
			//
			this.btnDeleteAllReports.Font = new Font("Tahoma", 9.0f);
			this.btnDeleteAllReports.ForeColor = Color.FromArgb(0, 0, 0);
			this.btnDeleteAllReports.Location = new Point(287, 50);
			this.btnDeleteAllReports.Name = "btnDeleteAllReports";
			this.btnDeleteAllReports.Size = new Size(128, 23);
			this.btnDeleteAllReports.TabIndex = 51;
			this.btnDeleteAllReports.Text = "Delete All Reports";
			this.btnDeleteAllReports.UseVisualStyleBackColor = true;
			this.btnDeleteAllReports.Click += new EventHandler(this.btnDeleteAllReports_Click);
			//
			//txtReadTimeOut_ms
			//
			this.txtReadTimeOut_ms.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtReadTimeOut_ms.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtReadTimeOut_ms.Location = new Point(722, 19);
			this.txtReadTimeOut_ms.Name = "txtReadTimeOut_ms";
			this.txtReadTimeOut_ms.ShortcutsEnabled = false;
			this.txtReadTimeOut_ms.Size = new Size(58, 22);
			this.txtReadTimeOut_ms.TabIndex = 29;
			this.txtReadTimeOut_ms.Text = "10000";
			this.txtReadTimeOut_ms.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//txtWriteTimeout_ms
			//
			this.txtWriteTimeout_ms.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtWriteTimeout_ms.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtWriteTimeout_ms.Location = new Point(722, 43);
			this.txtWriteTimeout_ms.Name = "txtWriteTimeout_ms";
			this.txtWriteTimeout_ms.ShortcutsEnabled = false;
			this.txtWriteTimeout_ms.Size = new Size(58, 22);
			this.txtWriteTimeout_ms.TabIndex = 29;
			this.txtWriteTimeout_ms.Text = "10000";
			this.txtWriteTimeout_ms.KeyPress += new KeyPressEventHandler(this.AcceptDigit_KeyPress);
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label1.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label1.Location = new Point(631, 23);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(86, 14);
			this.Label1.TabIndex = 30;
			this.Label1.Text = "ReadTimeOut:";
			//
			//label8
			//
			this.label8.AutoSize = true;
			this.label8.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label8.ForeColor = Color.FromArgb(0, 0, 0);
			this.label8.Location = new Point(629, 47);
			this.label8.Name = "label8";
			this.label8.Size = new Size(89, 14);
			this.label8.TabIndex = 30;
			this.label8.Text = "WriteTimeOut:";
			//
			//txtErrConnectToH10
			//
			this.txtErrConnectToH10.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtErrConnectToH10.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtErrConnectToH10.Location = new Point(546, 29);
			this.txtErrConnectToH10.Name = "txtErrConnectToH10";
			this.txtErrConnectToH10.Size = new Size(58, 22);
			this.txtErrConnectToH10.TabIndex = 31;
			this.txtErrConnectToH10.TextChanged += new EventHandler(this.txtErrConnectToH10_TextChanged);
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label4.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label4.Location = new Point(504, 32);
			this.Label4.Name = "Label4";
			this.Label4.Size = new Size(37, 14);
			this.Label4.TabIndex = 32;
			this.Label4.Text = "Error:";
			this.Label4.Click += new EventHandler(this.Label4_Click);
			//
			//btnConnectToH11
			//
			this.btnConnectToH11.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnConnectToH11.ForeColor = SystemColors.ControlText;
			this.btnConnectToH11.Location = new Point(376, 26);
			this.btnConnectToH11.Name = "btnConnectToH11";
			this.btnConnectToH11.Size = new Size(121, 26);
			this.btnConnectToH11.TabIndex = 34;
			this.btnConnectToH11.Text = "Connect";
			this.btnConnectToH11.UseVisualStyleBackColor = true;
			this.btnConnectToH11.Click += new EventHandler(this.btnConnectToH11_Click);
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.Label5.ForeColor = Color.FromArgb(0, 0, 0);
			this.Label5.Location = new Point(784, 23);
			this.Label5.Name = "Label5";
			this.Label5.Size = new Size(22, 14);
			this.Label5.TabIndex = 33;
			this.Label5.Text = "ms";
			//
			//label18
			//
			this.label18.AutoSize = true;
			this.label18.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.label18.ForeColor = Color.FromArgb(0, 0, 0);
			this.label18.Location = new Point(786, 47);
			this.label18.Name = "label18";
			this.label18.Size = new Size(22, 14);
			this.label18.TabIndex = 33;
			this.label18.Text = "ms";
			//
			//btnBufferSize
			//
			this.btnBufferSize.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnBufferSize.ForeColor = SystemColors.ControlText;
			this.btnBufferSize.Location = new Point(850, 17);
			this.btnBufferSize.Name = "btnBufferSize";
			this.btnBufferSize.Size = new Size(98, 26);
			this.btnBufferSize.TabIndex = 23;
			this.btnBufferSize.Text = "ReadBufferSize";
			this.btnBufferSize.UseVisualStyleBackColor = true;
			this.btnBufferSize.Click += new EventHandler(this.btnBufferSize_Click);
			//
			//txtBufferSize
			//
			this.txtBufferSize.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtBufferSize.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtBufferSize.Location = new Point(850, 45);
			this.txtBufferSize.Name = "txtBufferSize";
			this.txtBufferSize.Size = new Size(98, 22);
			this.txtBufferSize.TabIndex = 26;
			//
			//G1
			//
			this.G1.Controls.Add(this.lblConnection);
			this.G1.Controls.Add(this.btnOk);
			this.G1.Controls.Add(this.lblDeviceName);
			this.G1.Controls.Add(this.button5);
			this.G1.Controls.Add(this.cmbDeviceList);
			this.G1.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.G1.Location = new Point(80, 10);
			this.G1.Name = "G1";
			this.G1.Size = new Size(279, 83);
			this.G1.TabIndex = 37;
			this.G1.TabStop = false;
			this.G1.Text = "USB Available";
			//
			//cmbDeviceList
			//
			this.cmbDeviceList.FormattingEnabled = true;
			this.cmbDeviceList.Location = new Point(8, 20);
			this.cmbDeviceList.Name = "cmbDeviceList";
			this.cmbDeviceList.Size = new Size(130, 22);
			this.cmbDeviceList.TabIndex = 13;
			this.cmbDeviceList.SelectedIndexChanged += new EventHandler(this.cmbDeviceList_SelectedIndexChanged);
			//
			//button5
			//
			this.button5.Location = new Point(8, 53);
			this.button5.Name = "button5";
			this.button5.Size = new Size(69, 26);
			this.button5.TabIndex = 14;
			this.button5.Text = "Refresh";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.button5_Click_1);
			//
			//lblDeviceName
			//
			this.lblDeviceName.AutoSize = true;
			this.lblDeviceName.Location = new Point(144, 23);
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.Size = new Size(102, 14);
			this.lblDeviceName.TabIndex = 36;
			this.lblDeviceName.Text = "Device not found";
			//
			//btnOk
			//
			this.btnOk.Location = new Point(78, 53);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(73, 26);
			this.btnOk.TabIndex = 15;
			this.btnOk.Text = "ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Visible = false;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			//
			//lblConnection
			//
			this.lblConnection.AutoSize = true;
			this.lblConnection.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)(178));
			this.lblConnection.ForeColor = Color.Red;
			this.lblConnection.Location = new Point(169, 59);
			this.lblConnection.Name = "lblConnection";
			this.lblConnection.Size = new Size(97, 14);
			this.lblConnection.TabIndex = 37;
			this.lblConnection.Text = "No Connection";
			//
			//btnDFlashSize
			//
			this.btnDFlashSize.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.btnDFlashSize.ForeColor = SystemColors.ControlText;
			this.btnDFlashSize.Location = new Point(968, 17);
			this.btnDFlashSize.Name = "btnDFlashSize";
			this.btnDFlashSize.Size = new Size(98, 26);
			this.btnDFlashSize.TabIndex = 40;
			this.btnDFlashSize.Text = "ReadDFlashSize";
			this.btnDFlashSize.UseVisualStyleBackColor = true;
			this.btnDFlashSize.Click += new EventHandler(this.btnDFlashSize_Click);
			//
			//txtDFlashSize
			//
			this.txtDFlashSize.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(178));
			this.txtDFlashSize.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtDFlashSize.Location = new Point(968, 45);
			this.txtDFlashSize.Name = "txtDFlashSize";
			this.txtDFlashSize.Size = new Size(97, 22);
			this.txtDFlashSize.TabIndex = 41;
			//
			//button1
			//
			this.button1.Location = new Point(378, 58);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 43;
			this.button1.Text = "testbtn";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new EventHandler(this.button1_Click_1);
			//
			//txttest
			//
			this.txttest.Location = new Point(470, 57);
			this.txttest.Name = "txttest";
			this.txttest.Size = new Size(120, 20);
			this.txttest.TabIndex = 44;
			this.txttest.Visible = false;
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.txttest);
			this.GroupBox1.Controls.Add(this.button1);
			this.GroupBox1.Controls.Add(this.txtDFlashSize);
			this.GroupBox1.Controls.Add(this.btnDFlashSize);
			this.GroupBox1.Controls.Add(this.G1);
			this.GroupBox1.Controls.Add(this.txtBufferSize);
			this.GroupBox1.Controls.Add(this.btnBufferSize);
			this.GroupBox1.Controls.Add(this.label18);
			this.GroupBox1.Controls.Add(this.Label5);
			this.GroupBox1.Controls.Add(this.btnConnectToH11);
			this.GroupBox1.Controls.Add(this.Label4);
			this.GroupBox1.Controls.Add(this.txtErrConnectToH10);
			this.GroupBox1.Controls.Add(this.label8);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Controls.Add(this.txtWriteTimeout_ms);
			this.GroupBox1.Controls.Add(this.txtReadTimeOut_ms);
			this.GroupBox1.Location = new Point(16, -1);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new Size(1077, 97);
			this.GroupBox1.TabIndex = 3;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Connection";
			this.GroupBox1.Enter += new EventHandler(this.GroupBox1_Enter);
			//
			//Test_Arm
			//
			this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1108, 749);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.lblwait);
			this.Name = "Test_Arm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "TTR Commands";
			this.Load += new EventHandler(this.Test_Arm_Load);
			((System.ComponentModel.ISupportInitialize)this.dgvReadFileProperty).EndInit();
			this.TabPage3.ResumeLayout(false);
			this.groupBox19.ResumeLayout(false);
			this.groupBox19.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvProgramms).EndInit();
			this.GroupBox28.ResumeLayout(false);
			this.GroupBox28.PerformLayout();
			this.GroupBox17.ResumeLayout(false);
			this.GroupBox17.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.GroupBox7.ResumeLayout(false);
			this.GroupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.nudContrast).EndInit();
			this.gbLCDBacklight.ResumeLayout(false);
			this.gbLCDBacklight.PerformLayout();
			this.TabPage1.ResumeLayout(false);
			this.groupBox16.ResumeLayout(false);
			this.groupBox16.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.GroupBox20.ResumeLayout(false);
			this.GroupBox20.PerformLayout();
			this.GroupBox30.ResumeLayout(false);
			this.GroupBox30.PerformLayout();
			this.TabControl1.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.Dgvdetail).EndInit();
			((System.ComponentModel.ISupportInitialize)this.DgvMaster).EndInit();
			this.groupBox21.ResumeLayout(false);
			this.groupBox21.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.GroupBox15.ResumeLayout(false);
			this.GroupBox15.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox18.ResumeLayout(false);
			this.groupBox18.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.G1.ResumeLayout(false);
			this.G1.PerformLayout();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
