using System.Drawing;
using System.Windows.Forms;

namespace TTR_Report
{
    partial class TTR_Reports
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblConnectionState = new Label();
            this.groupBox3 = new GroupBox();
            this.Zenremex = new Button();
            this.txtReportCount = new TextBox();
            this.label61 = new Label();
            this.txtErrReportCount = new TextBox();
            this.groupBox21 = new GroupBox();
            this.label129 = new Label();
            this.txtRepFrom = new TextBox();
            this.label130 = new Label();
            this.txtRepTo = new TextBox();
            this.button4 = new Button();
            this.label1 = new Label();
            this.txtErrReport = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label3 = new Label();
            this.txtRepFromDel = new TextBox();
            this.label4 = new Label();
            this.txtRepToDel = new TextBox();
            this.btnDeleteReport = new Button();
            this.btnDeleteAllReports = new Button();
            this.label2 = new Label();
            this.txtErrReportDel = new TextBox();
            this.groupBox2 = new GroupBox();
            this.button5 = new Button();
            this.DgvMaster = new DataGridView();
            this.Dgvdetail = new DataGridView();
            this.pBWait = new PictureBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.groupBox3.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgvdetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBWait)).BeginInit();
            this.SuspendLayout();
            //
            //lblConnectionState
            //
            this.lblConnectionState.AutoSize = true;
            this.lblConnectionState.Font = new Font("Tahoma", 10.0f, FontStyle.Bold);
            this.lblConnectionState.ForeColor = Color.Red;
            this.lblConnectionState.Location = new Point(12, 9);
            this.lblConnectionState.Name = "lblConnectionState";
            this.lblConnectionState.Text = "Not Connected";
            //
            //groupBox3: report count
            //
            this.groupBox3.Controls.Add(this.Zenremex);
            this.groupBox3.Controls.Add(this.txtReportCount);
            this.groupBox3.Controls.Add(this.label61);
            this.groupBox3.Controls.Add(this.txtErrReportCount);
            this.groupBox3.Location = new Point(12, 35);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(250, 90);
            this.groupBox3.Text = "Report Count";
            this.Zenremex.Location = new Point(10, 20);
            this.Zenremex.Name = "Zenremex";
            this.Zenremex.Size = new Size(110, 25);
            this.Zenremex.Text = "Report Count";
            this.Zenremex.Click += new System.EventHandler(this.Zenremex_Click);
            this.txtReportCount.Location = new Point(130, 22);
            this.txtReportCount.Name = "txtReportCount";
            this.txtReportCount.ReadOnly = true;
            this.txtReportCount.Size = new Size(100, 22);
            this.label61.Location = new Point(10, 58);
            this.label61.Name = "label61";
            this.label61.Size = new Size(50, 20);
            this.label61.Text = "Error:";
            this.txtErrReportCount.Location = new Point(130, 55);
            this.txtErrReportCount.Name = "txtErrReportCount";
            this.txtErrReportCount.ReadOnly = true;
            this.txtErrReportCount.Size = new Size(50, 22);
            //
            //groupBox21: read reports from..to
            //
            this.groupBox21.Controls.Add(this.label129);
            this.groupBox21.Controls.Add(this.txtRepFrom);
            this.groupBox21.Controls.Add(this.label130);
            this.groupBox21.Controls.Add(this.txtRepTo);
            this.groupBox21.Controls.Add(this.button4);
            this.groupBox21.Controls.Add(this.label1);
            this.groupBox21.Controls.Add(this.txtErrReport);
            this.groupBox21.Location = new Point(272, 35);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new Size(330, 90);
            this.groupBox21.Text = "Report";
            this.label129.Location = new Point(10, 24);
            this.label129.Name = "label129";
            this.label129.Size = new Size(40, 20);
            this.label129.Text = "from";
            this.txtRepFrom.Location = new Point(50, 20);
            this.txtRepFrom.Name = "txtRepFrom";
            this.txtRepFrom.Size = new Size(60, 22);
            this.label130.Location = new Point(120, 24);
            this.label130.Name = "label130";
            this.label130.Size = new Size(25, 20);
            this.label130.Text = "to";
            this.txtRepTo.Location = new Point(150, 20);
            this.txtRepTo.Name = "txtRepTo";
            this.txtRepTo.Size = new Size(60, 22);
            this.button4.Location = new Point(225, 18);
            this.button4.Name = "button4";
            this.button4.Size = new Size(95, 25);
            this.button4.Text = "Read";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.label1.Location = new Point(10, 58);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 20);
            this.label1.Text = "Error:";
            this.txtErrReport.Location = new Point(50, 55);
            this.txtErrReport.Name = "txtErrReport";
            this.txtErrReport.ReadOnly = true;
            this.txtErrReport.Size = new Size(60, 22);
            //
            //groupBox1: delete reports from..to, delete all
            //
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtRepFromDel);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtRepToDel);
            this.groupBox1.Controls.Add(this.btnDeleteReport);
            this.groupBox1.Controls.Add(this.btnDeleteAllReports);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtErrReportDel);
            this.groupBox1.Location = new Point(612, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(370, 90);
            this.groupBox1.Text = "Delete";
            this.label3.Location = new Point(10, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 20);
            this.label3.Text = "from";
            this.txtRepFromDel.Location = new Point(50, 20);
            this.txtRepFromDel.Name = "txtRepFromDel";
            this.txtRepFromDel.Size = new Size(60, 22);
            this.label4.Location = new Point(120, 24);
            this.label4.Name = "label4";
            this.label4.Size = new Size(25, 20);
            this.label4.Text = "to";
            this.txtRepToDel.Location = new Point(150, 20);
            this.txtRepToDel.Name = "txtRepToDel";
            this.txtRepToDel.Size = new Size(60, 22);
            this.btnDeleteReport.Location = new Point(225, 18);
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Size = new Size(135, 25);
            this.btnDeleteReport.Text = "Delete Reports";
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
            this.btnDeleteAllReports.Location = new Point(225, 52);
            this.btnDeleteAllReports.Name = "btnDeleteAllReports";
            this.btnDeleteAllReports.Size = new Size(135, 25);
            this.btnDeleteAllReports.Text = "Delete All Reports";
            this.btnDeleteAllReports.Click += new System.EventHandler(this.btnDeleteAllReports_Click);
            this.label2.Location = new Point(10, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 20);
            this.label2.Text = "Error:";
            this.txtErrReportDel.Location = new Point(50, 55);
            this.txtErrReportDel.Name = "txtErrReportDel";
            this.txtErrReportDel.ReadOnly = true;
            this.txtErrReportDel.Size = new Size(60, 22);
            //
            //groupBox2: export
            //
            this.groupBox2.Controls.Add(this.button5);
            this.groupBox2.Location = new Point(12, 130);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(970, 55);
            this.groupBox2.Text = "Excel";
            this.button5.Location = new Point(10, 20);
            this.button5.Name = "button5";
            this.button5.Size = new Size(250, 25);
            this.button5.Text = "Export selected reports";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            //
            //DgvMaster over Dgvdetail
            //
            this.DgvMaster.AllowUserToAddRows = false;
            this.DgvMaster.AllowUserToDeleteRows = false;
            this.DgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvMaster.Location = new Point(12, 195);
            this.DgvMaster.Name = "DgvMaster";
            this.DgvMaster.ReadOnly = true;
            this.DgvMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DgvMaster.Size = new Size(970, 200);
            this.DgvMaster.SelectionChanged += new System.EventHandler(this.DgvMaster_SelectionChanged);
            this.Dgvdetail.AllowUserToAddRows = false;
            this.Dgvdetail.AllowUserToDeleteRows = false;
            this.Dgvdetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Dgvdetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Dgvdetail.Location = new Point(12, 405);
            this.Dgvdetail.Name = "Dgvdetail";
            this.Dgvdetail.ReadOnly = true;
            this.Dgvdetail.Size = new Size(970, 250);
            //
            //pBWait: wait indicator (no picture)
            //
            this.pBWait.BackColor = SystemColors.ControlDark;
            this.pBWait.Location = new Point(447, 380);
            this.pBWait.Name = "pBWait";
            this.pBWait.Size = new Size(100, 50);
            this.pBWait.Visible = false;
            //
            //TTR_Reports
            //
            this.ClientSize = new Size(994, 667);
            this.Controls.Add(this.lblConnectionState);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox21);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pBWait);
            this.Controls.Add(this.DgvMaster);
            this.Controls.Add(this.Dgvdetail);
            this.Name = "TTR_Reports";
            this.Text = "TTR Reports";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgvdetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBWait)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
