/*
 * Windows Forms window that works with a USB HID report device through TTRCommands. It polls the
 * connection state, reads how many reports the device stores, reads a numbered range of reports
 * into the master grid, and deletes either a range or all reports. Each button handler turns off
 * the one-second Timer3 poll while it works. It then builds its own TTRCommands, calls
 * select_Device to refill the shared device field, sends its command, and compares the ref error
 * code with TTRCommands.Error_Response values. The poll runs on a timer thread and updates the
 * label through SetLabel, which moves the change onto the UI thread. Range reads are split into
 * requests of at most 200 reports, which are merged into rep before binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using USB_TTR;

namespace TTR_Report
{
    public partial class TTR_Reports : Form
    {
        /// <summary>
        /// Passed to select_Device on every call. The device counts as connected only when the
        /// returned device_name equals this string exactly.
        /// </summary>
        private string USB_HID_Name = "ZENREMEX TTR10 HID";
        int fileCount;
        /// <summary>
        /// Records from the last range read. They are set to null before each read and bound to
        /// DgvMaster once the read succeeds.
        /// </summary>
        TTRCommands.report_type[] rep;
        private List<TTRCommands.report_type> rep2;
        /// <summary>
        /// Replaced in Form1_Load by the grid's real designer height.
        /// </summary>
        public int masterGrid_DefaultHeight = 173;//The default height of the gridview that contains the files
        public int detailGrid_DefaultYOffset = 173;//The default top of the gridview that contains the log details
        private bool isProcessRunning;
        private int device_type;
        private int P_id;
        private int V_id;
        /// <summary>
        /// Shared handle that select_Device fills through ref in every handler and on each poll.
        /// All command methods receive this field, so it holds whatever the latest selection
        /// returned.
        /// </summary>
        HidSharp.HidDevice device;
        /// <summary>
        /// First and last report numbers of the last successful read. The start is raised to 1 when
        /// the entered value is lower.
        /// </summary>
        public int g_from_index = 0;
        public int g_to_index = 0;
        public bool flagDisconnect = false;

        private IContainer components;
        private Label lblConnectionState;
        internal System.Windows.Forms.Timer Timer4;
        internal GroupBox groupBox3;
        internal Button Zenremex;
        internal TextBox txtReportCount;
        internal TextBox txtErrReportCount;
        internal Label label61;
        private Button button5;
        private Button button1;
        private DataGridView Dgvdetail;
        private DataGridView DgvMaster;
        internal GroupBox groupBox21;
        internal Label label1;
        internal Label label130;
        private Button button4;
        internal TextBox txtRepTo;
        internal Label label129;
        internal TextBox txtRepFrom;
        internal TextBox txtErrReport;
        private Button btnDeleteAllReports;
        private Button btnDeleteReport;
        internal GroupBox groupBox1;
        internal Label label2;
        internal TextBox txtRepToDel;
        internal TextBox txtRepFromDel;
        internal TextBox txtErrReportDel;
        private SaveFileDialog saveFileDialog1;
        private GroupBox groupBox2;
        private Button button2;
        private Button button3;
        private Button button6;
        private PictureBox pBWait;
        private Button button7;
        private Button button8;
        private FolderBrowserDialog folderBrowserDialog1;
        internal Label label4;
        internal Label label3;

        /// <summary>
        /// Connection poll. A System.Timers.Timer raises Elapsed on a thread-pool thread rather
        /// than the UI thread, which is why RefreshConnectionState reaches the label only through
        /// SetLabel.
        /// </summary>
        System.Timers.Timer Timer3 = new System.Timers.Timer();

        public TTR_Reports()
        {
            InitializeComponent();
            // Interval of 1000 ms. The timer does not run until Form1_Load enables it.
            Timer3.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent);
            Timer3.Interval = 1000;
        }
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            RefreshConnectionState();
        }

        /// <summary>
        /// Re-selects the device and shows the result in lblConnectionState. It returns at once
        /// while Timer3 is off, so handlers that disable the timer keep the poll from calling
        /// select_Device during a device command. An Elapsed event that arrives after disabling
        /// also does nothing.
        /// </summary>
        public void RefreshConnectionState()
        {
            if (!Timer3.Enabled)
                return;

            string device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);

            // A failed or absent selection leaves device_name empty or different, so any mismatch
            // shows Not Connected.
            if (device_name == USB_HID_Name)
            {
                SetLabel(lblConnectionState, "Connected to " + device_name, Color.Green);
            }
            else
            {
                SetLabel(lblConnectionState, "Not Connected", Color.Red);
            }
        }

        /// <summary>
        /// Sets the text and forces an immediate repaint, then pumps pending messages with
        /// Application.DoEvents. This makes a cleared box show empty before the handler blocks on
        /// Thread.Sleep and device I/O on the UI thread. DoEvents can also run other queued UI
        /// events, clicks included, inside this call.
        /// </summary>
        private void SetStatus(Control control, String value)
        {
            control.Text = value;
            control.Invalidate();
            control.Update();
            control.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the same connection-error text as Msb_ErrConnection but leaves the grids alone, so
        /// the only UI it uses is MessageBox.
        /// </summary>
        public void Msb_ErrConnection_InsideThread(int errNum)
        {
            MessageBox.Show("Error in connection with the device" + Environment.NewLine + "Error code :" + errNum.ToString() + Environment.NewLine +" اتصال دستگاه به کامپیوتر توسط کابل را بررسی نمایید"+ Environment.NewLine + "دستگاه را یکبار بزنید ومجددا تلاش نمایید on,off دکمه" + Environment.NewLine + "در صورت تکرار خطا کابل را جدا نموده و دوباره متصل کنید" + Environment.NewLine + "در صورت بروز مجدد خطا دستگاه را خاموش و روشن کرده و برنامه را مجددا اجرا نمایید", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Shows the connection-error text with the given code, then unbinds and empties both grids
        /// so no rows from an earlier read remain after a failure.
        /// </summary>
        public void Msb_ErrConnection(int errNum)
        {
            MessageBox.Show("Error in connection with the device" + Environment.NewLine + "Error code :" + errNum.ToString() + Environment.NewLine  + " اتصال دستگاه به کامپیوتر توسط کابل را بررسی نمایید" + Environment.NewLine + "دستگاه را یکبار بزنید ومجددا تلاش نمایید on,off دکمه" + Environment.NewLine + "در صورت تکرار خطا کابل را جدا نموده و دوباره متصل کنید" + Environment.NewLine + "در صورت بروز مجدد خطا دستگاه را خاموش و روشن کرده و برنامه را مجددا اجرا نمایید", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            Dgvdetail.DataSource = null;
            Dgvdetail.Rows.Clear();
            Dgvdetail.Refresh();
            DgvMaster.DataSource = null;
            DgvMaster.Rows.Clear();
            DgvMaster.Refresh();
        }

        /// <summary>
        /// Records the designed grid height, starts the poll, and checks the connection once right
        /// away instead of waiting for the first second to pass.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            masterGrid_DefaultHeight = DgvMaster.Height;

            Timer3.Enabled = true;
            RefreshConnectionState();
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again through Invoke,
        /// which blocks until the UI thread applies the text and colour. Any exception from Invoke
        /// or from the assignments is swallowed, so a failed update just leaves the label as it
        /// was.
        /// </summary>
        private void SetLabel(Label label, String text, Color color)
        {
            try
            {
                if (label.InvokeRequired)
                {
                    SetLabelCallback d = new SetLabelCallback(SetLabel);
                    Invoke(d, new object[] { label, text, color });
                }
                else
                {
                    label.Text = text;
                    label.ForeColor = color;
                }
            }
            catch { }
        }

        private void Timer3_Tick(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Reads the number of stored reports and shows it along with the raw error code. Here the
        /// poll is off only around select_Device and is back on before the count request is sent.
        /// </summary>
        private void Zenremex_Click(object sender, EventArgs e)
        {
            Timer3.Enabled = false;
            Thread.Sleep(100);

            String device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);

            Timer3.Enabled = true;

            Thread.Sleep(100);
            int errorstatus = 0;
            int status = 0;
            SetStatus(txtReportCount, "");
            SetStatus(txtErrReportCount, "");
            Thread.Sleep(50);
            // On success, status holds the report count.
            ttrCommands.Read_Report_count(device, ref status, ref errorstatus);
            Thread.Sleep(100);
            // The code is always written to txtErrReportCount. Codes other than the three handled
            // below appear only there, with no message box.
            txtErrReportCount.Text = errorstatus.ToString();

            // A write failure shows the connection message, which also clears both grids.
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorstatus);
                return;
            }
            if (errorstatus == TTRCommands.Error_Response.ErrNone)
            {
                SetStatus(txtReportCount, status.ToString());
            }

            if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Deletes reports From to To on the device after checking that both boxes parse as
        /// integers and the user confirms. On ErrNone it turns the poll back on and calls
        /// button4_Click, which re-reads txtRepFrom to txtRepTo to refresh the grid.
        /// </summary>
        private void btnDeleteReport_Click_old(object sender, EventArgs e)
        {
            Timer3.Enabled = false;
            String device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);

            int errorstatus = 0;
            string instring = "";
            SetStatus(txtErrReportDel, "");
            Thread.Sleep(50);
            if (!int.TryParse(txtRepFromDel.Text, out _) || !int.TryParse(txtRepToDel.Text, out _))
            {
                MessageBox.Show("لطفا وروردی های خود را کنترل نمایید", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            DialogResult result = MessageBox.Show("آیا می خواهید گزارش های انتخابی حذف شوند؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // The range goes to the device exactly as typed, with From first and To second.
            ttrCommands.Delete_Report_number(device, ref instring, ref errorstatus, Convert.ToInt32(txtRepFromDel.Text), Convert.ToInt32(txtRepToDel.Text));
            Thread.Sleep(100);
            txtErrReportDel.Text = errorstatus.ToString();
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorstatus);
                Timer3.Enabled = true;
                return;
            }
            if (errorstatus == TTRCommands.Error_Response.ErrNone)
            {
                Timer3.Enabled = true;
                button4_Click(sender, e);
            }

            if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                Timer3.Enabled = true;
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Deletes a range of reports on a background worker. On the UI thread it first reads the
        /// current count and stops on a failed read, an empty device, non-numeric boxes, To above
        /// the count, or From above To, and only then asks for confirmation. Example: with 120
        /// stored reports, From 5 and To 130 is rejected with Total number of reports:120.
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            Timer3.Enabled = false;
            string device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            // These timeouts are set on this TTRCommands instance only. Instances built without
            // these lines keep their own values.
            ttrCommands.WriteTimeOut = 50000;
            ttrCommands.ReadTimeOut = 50000;
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);
            int errorstatus = 0;
            SetStatus(txtErrReport, "");
            int status = 0;


            Thread.Sleep(50);
            // The count is read before the inputs are checked, because the To limit depends on it.
            ttrCommands.Read_Report_count(device, ref status, ref errorstatus);
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorstatus);
                Timer3.Enabled = true;
                return;
            }
            if (errorstatus != TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("Error reading the number of device logs" + Environment.NewLine + "Error code :" + errorstatus.ToString() + Environment.NewLine + " Check the connection of the device to the computer by cable" + Environment.NewLine + "Press the power button once and try again" + Environment.NewLine + "If the error repeats, disconnect the cable and connect it again" + Environment.NewLine + "If the error occurs again, turn the device off and on and run the program again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }


            Thread.Sleep(100);
            if (status == 0)
            {
                MessageBox.Show("No record found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }
            if (!int.TryParse(txtRepFromDel.Text, out _) || !int.TryParse(txtRepToDel.Text, out _))
            {
                MessageBox.Show("Please check your entries" + Environment.NewLine, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            if (status < Convert.ToInt32(txtRepToDel.Text))
            {
                MessageBox.Show("Please check your entries" + Environment.NewLine + "Total number of reports:" + status.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            if (Convert.ToInt32(txtRepFromDel.Text) > Convert.ToInt32(txtRepToDel.Text))
            {
                MessageBox.Show("Please check your entries", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            DialogResult result = MessageBox.Show("Do you want the reports to be deleted?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result != System.Windows.Forms.DialogResult.Yes)
            {
                Timer3.Enabled = true;
                return;
            }
                

            // Disables the input groups and shows the wait image so no other command can start
            // from them while the worker runs. Timer3 is still off when the worker starts.
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            groupBox3.Enabled = false;
            groupBox21.Enabled = false;
            pBWait.Visible = true;


            // The lambdas ignore the worker's own arguments and pass on the click's sender and e.
            // WorkerDoWork_DeleteFromTo runs on a thread-pool thread, and
            // Worker_DeleteFromToCompleted is raised on the UI thread once that work ends.
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += (obj, n) => { WorkerDoWork_DeleteFromTo(sender, e); };
            backgroundWorker1.RunWorkerCompleted += (obj, n) => { Worker_DeleteFromToCompleted(sender, e); };
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Asks for confirmation before touching the timer or the device, so answering No leaves
        /// the poll running. On ErrNone the grids are unbound. ERROR_DeviceSelected gets its own
        /// message and any other nonzero code gets the connection message.
        /// </summary>
        private void btnDeleteAllReports_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to delete all reports?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            Timer3.Enabled = false;
            String device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name,ref P_id, ref V_id);

            int errorstatus = 0;
            string instring = "";
            SetStatus(txtErrReportDel, "");
            Thread.Sleep(50);
            ttrCommands.Delete_All_Report(device,ref instring, ref errorstatus);
            Thread.Sleep(100);
            txtErrReportDel.Text = errorstatus.ToString();
            // A write failure returns here, so the later branches handle only the remaining codes.
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Timer3.Enabled = true;
                Msb_ErrConnection(errorstatus);
                return;
            }
            if (errorstatus == TTRCommands.Error_Response.ErrNone)
            {
                // Clears the grids because the records they show no longer exist on the device.
                Dgvdetail.DataSource = null;
                Dgvdetail.Refresh();
                DgvMaster.DataSource = null;
                DgvMaster.Refresh();
                Timer3.Enabled = true;

            }

            if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                Timer3.Enabled = true;
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (errorstatus != TTRCommands.Error_Response.ErrNone)
            {
                Timer3.Enabled = true;
                Msb_ErrConnection(errorstatus);
            }
        }

        /// <summary>
        /// Reads the whole From to To range with a single Read_Report_number call after the same
        /// count and input checks as button4_Click, then binds the result to DgvMaster.
        /// </summary>
        private void button4_Click_980525(object sender, EventArgs e)
        {
            Timer3.Enabled = false;
            string device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteTimeOut = 50000;
            ttrCommands.ReadTimeOut = 50000;
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);
            int errorstatus = 0;
            SetStatus(txtErrReport, "");
            rep = null;
            int status = 0;


            Thread.Sleep(50);
            ttrCommands.Read_Report_count(device,ref status, ref errorstatus);
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorstatus);
                Timer3.Enabled = true;
                return;
            }
            if (errorstatus != TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("خطا در خواندن تعداد گزارشهای دستگاه" + Environment.NewLine + "Error code :" + errorstatus.ToString() + Environment.NewLine + " اتصال دستگاه به کامپیوتر توسط کابل را بررسی نمایید" + Environment.NewLine + "دستگاه را یکبار بزنید ومجددا تلاش نمایید on,off دکمه" + Environment.NewLine + "در صورت تکرار خطا کابل را جدا نموده و دوباره متصل کنید" + Environment.NewLine + "در صورت بروز مجدد خطا دستگاه را خاموش و روشن کرده و برنامه را مجددا اجرا نمایید", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }


            Thread.Sleep(100);
            if (status == 0)
            {
                MessageBox.Show("رکوردی یافت نشد", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }
            if (!int.TryParse(txtRepTo.Text, out _) || !int.TryParse(txtRepFrom.Text, out _))
            {
                MessageBox.Show("لطفا وروردی های خود را کنترل نمایید" + Environment.NewLine, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            if (status < Convert.ToInt32(txtRepTo.Text))
            {
                MessageBox.Show("لطفا وروردی های خود را کنترل نمایید" + Environment.NewLine + " تعداد کل گزارش ها :" + status.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            if (Convert.ToInt32(txtRepFrom.Text) > Convert.ToInt32(txtRepTo.Text))
            {
                MessageBox.Show("لطفا وروردی های خود را کنترل نمایید", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            // rep is filled through ref. It stays null unless the call produces records.
            ttrCommands.Read_Report_number(device, ref errorstatus, Convert.ToInt32(txtRepFrom.Text), Convert.ToInt32(txtRepTo.Text), ref rep);

            Thread.Sleep(100);
            txtErrReport.Text = errorstatus.ToString();
            if (errorstatus == TTRCommands.Error_Response.ErrNone)
            {
                if (rep != null)
                {
                    g_from_index = Convert.ToInt32(txtRepFrom.Text);
                    g_to_index = Convert.ToInt32(txtRepTo.Text);

                    // A start below 1 is raised to 1 before the table is built.
                    if (g_from_index < 1) { g_from_index = 1; }
                    DataTable table = new DataTable();
                    table = ttrCommands.GetmasterDataTable(rep, g_from_index);
                    DgvMaster.DataSource = table;

                    if (DgvMaster != null)
                    {
                        DgvMaster.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        DgvMaster.Columns[DgvMaster.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    Timer3.Enabled = true;
                    return;
                }
            }
            else
            {
                if (errorstatus != TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    Msb_ErrConnection(errorstatus);
                    Timer3.Enabled = true;
                    return;
                }

                if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(),"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads reports From to To and binds them to DgvMaster. After the count and input checks,
        /// it requests the range in pieces of at most 200 reports, checks each piece, and copies
        /// the pieces in order into one rep array.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Timer3.Enabled = false;
            string device_name = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteTimeOut = 50000;
            ttrCommands.ReadTimeOut = 50000;
            ttrCommands.select_Device(USB_HID_Name, ref device, ref device_name, ref P_id, ref V_id);
            int errorstatus = 0;
            SetStatus(txtErrReport, "");
            // rep is cleared first, so it stays null whenever the read is abandoned part-way.
            rep = null;
            int status = 0;

            Thread.Sleep(50);
            ttrCommands.Read_Report_count(device, ref status, ref errorstatus);
            if (errorstatus == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errorstatus);
                Timer3.Enabled = true;
                return;
            }
            if (errorstatus != TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("Error reading the number of device logs" + Environment.NewLine + "Error code :" + errorstatus.ToString() + Environment.NewLine + " Check the connection of the device to the computer by cable" + Environment.NewLine + "Press the power button once and try again" + Environment.NewLine + "If the error repeats, disconnect the cable and connect it again" + Environment.NewLine + "If the error occurs again, turn the device off and on and run the program again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            Thread.Sleep(100);
            if (status == 0)
            {
                MessageBox.Show("No record found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }
            if (!int.TryParse(txtRepTo.Text, out _) || !int.TryParse(txtRepFrom.Text, out _))
            {
                MessageBox.Show("Please check your entries" + Environment.NewLine, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            // To may not exceed the stored count. A From below 1 is allowed here and raised to 1
            // just below.
            if (status < Convert.ToInt32(txtRepTo.Text))
            {
                MessageBox.Show("Please check your entries" + Environment.NewLine + "Total number of reports:" + status.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            if (Convert.ToInt32(txtRepFrom.Text) > Convert.ToInt32(txtRepTo.Text))
            {
                MessageBox.Show("Please check your entries", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Timer3.Enabled = true;
                return;
            }

            // Example: From 0 and To 0 pass the From-above-To test, but from then becomes 1 while
            // to stays 0, so this second check rejects them.
            int from = Math.Max(1, Convert.ToInt32(txtRepFrom.Text));
            int to = Convert.ToInt32(txtRepTo.Text);
            if (to < from)
            {
                MessageBox.Show("Please check your entries", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Timer3.Enabled = true;
                return;
            }

            // Example: from 1 and to 450 give totalRequested 450, chunkCount 2 and remainder 50,
            // so chunkTotal is 3. With to 400 the remainder is 0 and chunkTotal is 2.
            List<TTRCommands.report_type[]> chunks = new List<TTRCommands.report_type[]>();
            int totalRequested = to - from + 1;
            const int chunkSize = 200;
            int remainder = totalRequested % chunkSize;
            int chunkCount = totalRequested / chunkSize;
            int chunkTotal = remainder != 0 ? chunkCount + 1 : chunkCount;

            for (int i = 0; i < chunkTotal; i++)
            {
                // Piece i starts 200 reports after the previous one: 1, 201, 401 for the example
                // above.
                int chunkFrom = from + (i * chunkSize);
                // Every piece except the last ends 199 after its start. The last piece ends at to,
                // so it can be shorter, for example 401 to 450.
                int chunkTo = (i + 1 != chunkTotal) ? chunkFrom + chunkSize - 1 : to;

                TTRCommands.report_type[] part = null;
                // Each piece is expected to hold exactly chunkTo - chunkFrom + 1 records.
                ttrCommands.Read_Report_number(device, ref errorstatus, chunkFrom, chunkTo, ref part);

                // Any error code, a null piece, or a piece of the wrong length stops the whole
                // read. Nothing is merged or bound, and rep stays null.
                if (errorstatus != TTRCommands.Error_Response.ErrNone
                    || part == null
                    || part.Length != (chunkTo - chunkFrom + 1))
                {
                    // This branch shows its own message and skips the connection message, so the
                    // grids are not cleared.
                    if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
                    {
                        txtErrReport.Text = errorstatus.ToString();
                        MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Timer3.Enabled = true;
                        return;
                    }

                    // A success code with a missing or wrong-size piece is reported as
                    // ErrLen_Format, so the box never shows success for a rejected piece.
                    if (errorstatus == TTRCommands.Error_Response.ErrNone)
                        errorstatus = TTRCommands.Error_Response.ErrLen_Format;

                    txtErrReport.Text = errorstatus.ToString();
                    // An unrecognised device model gets a firmware message. Every other failure
                    // gets the connection message, which also clears both grids.
                    if (errorstatus == TTRCommands.Error_Response.Err_InvalidDeviceModel)
                        MessageBox.Show("Cannot detect TTR firmware version. Expected model format: TTR10FxxxHD1.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        Msb_ErrConnection(errorstatus);
                    Timer3.Enabled = true;
                    return;
                }

                chunks.Add(part);
                // Pauses 100 ms after each accepted piece, so a three-piece read waits 300 ms in
                // total on the UI thread.
                Thread.Sleep(100);
            }

            // The loop returns on any nonzero code and always runs at least once, so here
            // errorstatus is the ErrNone from the last request.
            txtErrReport.Text = errorstatus.ToString();

            int totalCount = 0;
            foreach (TTRCommands.report_type[] chunk in chunks)
                totalCount += chunk.Length;

            // The pieces are concatenated in request order. Example: lengths 200, 200 and 50 give
            // a 450-record array written at offsets 0, 200 and 400.
            rep = new TTRCommands.report_type[totalCount];
            int writeOffset = 0;
            foreach (TTRCommands.report_type[] chunk in chunks)
            {
                System.Array.Copy(chunk, 0, rep, writeOffset, chunk.Length);
                writeOffset += chunk.Length;
            }

            if (errorstatus == TTRCommands.Error_Response.ErrNone)
            {
                if (rep != null)
                {
                    // Both values are parsed again from the boxes, and the start is raised to 1,
                    // matching from above.
                    g_from_index = Convert.ToInt32(txtRepFrom.Text);
                    g_to_index = Convert.ToInt32(txtRepTo.Text);

                    if (g_from_index < 1) { g_from_index = 1; }
                    DataTable table = new DataTable();
                    // The table is built from the merged records together with the starting report
                    // number.
                    table = ttrCommands.GetmasterDataTable(rep, g_from_index);
                    DgvMaster.DataSource = table;

                    if (DgvMaster != null)
                    {
                        // Columns size to their contents, and the last column stretches to fill
                        // any remaining width.
                        DgvMaster.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        DgvMaster.Columns[DgvMaster.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    Timer3.Enabled = true;
                    return;
                }
            }
            else
            {
                if (errorstatus != TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    Msb_ErrConnection(errorstatus);
                    Timer3.Enabled = true;
                    return;
                }

                if (errorstatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errorstatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }
    }
}
