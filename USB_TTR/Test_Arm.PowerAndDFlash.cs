/*
 * Form handlers that drive a connected device through TTRCommands: they read voltage, battery
 * voltage and power-off records from the device file status.txt, write a DFlash page from a disk
 * file, read the DFlash size and ID, delete or quick-delete files, and format DFlash. Each handler
 * builds a fresh TTRCommands, passes it the shared device field and an int error code by ref, and
 * maps the returned code to a message box. ERROR_DeviceSelected and Err_Stream_Write are checked
 * before the command-specific codes. Handlers that read status.txt first call
 * btnReadFileProperty_Click so dgvReadFileProperty is current, and they go on only when
 * txtReadErrFileProperty shows "0", because the file's maximum size is taken from that grid. All
 * device calls run synchronously on the UI thread.
 */
using HidSharp;
using HidSharp.Reports;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Data;


namespace USB_TTR
{
    public partial class Test_Arm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Busy-waits for durationMS milliseconds of wall-clock time and pumps the message loop on
        /// every pass, so the form keeps repainting and handling input during the wait. Because it
        /// is a do-while, DoEvents runs at least once even when durationMS is zero or negative.
        /// Re-entrant clicks can therefore fire while it waits.
        /// </summary>
        static void wait_allowingEvents(int durationMS)
        {
            DateTime now = DateTime.Now;
            TimeSpan elapsed;
            do
            {
                Application.DoEvents();
                elapsed = DateTime.Now.Subtract(now);

            }
            while (elapsed.TotalMilliseconds < durationMS);
        }
        /// <summary>
        /// Converts the picker's date to the Persian calendar and formats it as year/month/day with
        /// no zero padding, so a one-digit month or day is written with one digit. If anything
        /// throws, the error text is shown and the fixed string "operation caused error" is
        /// returned in place of a date, so callers receive non-date text rather than an exception.
        /// </summary>
        public string gregorianToShamsi(DateTimePicker input)
        {
            try
            {
                DateTime m_GregorianDate = new DateTime();
                // The DateTime created on the previous line is replaced here at once; the date
                // actually used comes from getGregorianDate, which falls back to the current time
                // on error.
                m_GregorianDate = getGregorianDate(input);
                // PersianCalendar splits the Gregorian DateTime into Solar Hijri year, month and
                // day; the three getters below each read one part of the same instant.
                System.Globalization.PersianCalendar persian = new System.Globalization.PersianCalendar();
                int myYear = persian.GetYear(m_GregorianDate);
                int myMonth = persian.GetMonth(m_GregorianDate);
                int myDay = persian.GetDayOfMonth(m_GregorianDate);
                return string.Format("{0}/{1}/{2}", myYear, myMonth, myDay);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "operation caused error";
            }
        }
        /// <summary>
        /// Returns the picker's Value; if reading it throws, the error is shown and DateTime.Now is
        /// returned, so the caller always receives a usable DateTime.
        /// </summary>
        private DateTime getGregorianDate(DateTimePicker mainInput)
        {
            try
            {

                return mainInput.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Reads the voltage record from status.txt. The file property grid is refreshed first, the
        /// file's row is looked up to get its maximum size, and Read_Voltage is then called with
        /// that size. The text boxes always receive the returned values and code, and message boxes
        /// appear only for non-zero codes.
        /// </summary>
        private void btnReadVoltage_Click(object sender, EventArgs e)
        {
            // Reloads dgvReadFileProperty from the device; txtReadErrFileProperty holds that
            // reload's error code as text, and any value other than "0" stops this handler before
            // the stale grid is used.
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
            {
                return;
            }

            string outdata = "status.txt";
            string outVoltage = "";
            int Error_Response = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // Convert.ToInt32 throws on an empty or non-numeric timeout box; the value becomes the
            // write timeout for this command object only.
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            SetStatus(tvtErrVoltage, "");
            SetStatus(txtVoltage, "");

            // Blocks the UI thread for 50 ms after the two result boxes are cleared and before the
            // device is addressed.
            Thread.Sleep(50);
            int FileMaxSize = 0;
            // The grid's DataSource is expected to be a DataTable whose column 1 holds the file
            // name and column 3 the maximum file size; the loop below stops at the first row whose
            // trimmed name equals status.txt.
            DataTable dt = dgvReadFileProperty.DataSource as DataTable;
            bool chkname = false;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)

                {
                    if (dt.Rows[i].ItemArray[1].ToString().Trim() == outdata)
                    {
                        // For example, a status.txt row whose column 3 holds 512 gives FileMaxSize
                        // = 512, which is the size passed to Read_Voltage.
                        FileMaxSize = Convert.ToInt32(dt.Rows[i].ItemArray[3]);
                        chkname = true;
                        break;
                    }
                }
            }
            if (!chkname)
            {
                // Error_Response is still 0 here because no device call has run yet, so the code
                // shown in this message is always 0.
                MessageBox.Show("خطا در یافتن فایل اطلاعات ولتاژ   " + outdata + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // A listed file with a maximum size of 0 has no record to read, so the device is not
            // queried.
            if (FileMaxSize == 0)
            {
                MessageBox.Show("اطلاعات ولتاژ در فایل موجود نمی باشد " + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // This overload returns only the voltage string; btnReadBatteryVoltage_Click uses an
            // overload that also returns a date and a time.
            ttrCommands.Read_Voltage(device, outdata, FileMaxSize, ref outVoltage, ref Error_Response);
            txtVoltage.Text = outVoltage;
            tvtErrVoltage.Text = Error_Response.ToString();
            // The code is compared against constants from both Error_Response and Error_File, so
            // both sets share one int value space. The order only decides which message appears,
            // and any code not matched falls through to the generic message with the number.
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }

            if (Error_Response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)


            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return;
            }
            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }

        /// <summary>
        /// Writes up to 264 bytes from a chosen disk file into one DFlash page at the page number,
        /// offset and byte count typed into the txtRdPage boxes. The device reports its outcome
        /// through Error_Response, which selects the message shown.
        /// </summary>
        private void btnWritePage_Click(object sender, EventArgs e)
        {
            byte[] buffer = null;

            // All three boxes must hold non-blank text before parsing; the Convert.ToInt32 calls
            // below still throw on text that is not a number.
            if (string.IsNullOrWhiteSpace(txtRdPageOffset.Text) || string.IsNullOrWhiteSpace(txtRdPageNo.Text) || string.IsNullOrWhiteSpace(txtRdPageNumOfBytes.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            int PageNo = (Convert.ToInt32(txtRdPageNo.Text));
            int PageOffet = (Convert.ToInt32(txtRdPageOffset.Text));
            int NumOfBytes = (Convert.ToInt32(txtRdPageNumOfBytes.Text));
            int Error_Response = 0;
            TTRCommands ttrCommands = new TTRCommands();
            Stream fileStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            // Cancelling the dialog returns without touching the device.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The opened stream serves only as a non-null check and is closed in finally;
                    // the bytes come from File.ReadAllBytes on the same path.
                    fileStream = openFileDialog1.OpenFile();
                    if (fileStream != null)
                    {
                        string filename = openFileDialog1.FileName.ToString();
                        buffer = File.ReadAllBytes(filename);
                        int file_length = buffer.Length;
                        string[] filename_i = filename.Split('\\');
                        // 264 bytes is the largest buffer sent. For example, a 300-byte file leads
                        // to a confirmation prompt, and on Yes Take(264) keeps bytes 0 to 263;
                        // answering No returns before any write, and the finally block still
                        // closes the stream.
                        if (file_length > 264)
                        {
                            DialogResult result = MessageBox.Show("آیا264 کاراکتر اول نوشته شود؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result != DialogResult.Yes)
                                return;
                            buffer = buffer.Take(264).ToArray();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any I/O or access exception while reading the file ends the handler here
                    // before any device call.
                    MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);
                    return;
                }
                finally
                {
                    if (fileStream != null)
                        fileStream.Close();
                }
            }
            else
                return;

            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            // NumOfBytes and PageOffet are passed separately from the buffer, so the count typed
            // in the box, not buffer.Length, tells the device how many bytes to use.
            ttrCommands.WriteDFlashPage(device, PageNo, PageOffet, NumOfBytes, buffer, ref Error_Response);
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }
            // The code for a byte count that does not fit the file has its own message; it is
            // checked before success, but the codes differ, so the order only affects which branch
            // is reached first.
            if (Error_Response == TTRCommands.Error_Response.Err_FileSize_IsLess)
            {
                MessageBox.Show("!! تعداد بایت ها نباید از اندازه فایل بزرگتر باشد " + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("عملیات با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Error_Response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error",
                     MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }

        /// <summary>
        /// Queries the DFlash size. Only a zero code writes the size into txtDFlashSize; every
        /// other code ends in a message box. No write timeout is set, so the command object's
        /// default timeout applies.
        /// </summary>
        private void btnDFlashSize_Click(object sender, EventArgs e)
        {

            SetStatus(txtDFlashSize, "");
            // Blocks the UI thread for 100 ms after clearing the size box and before the query.
            Thread.Sleep(100);

            int Error_Response = 0;
            int outSize = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.ReadDFlashSize(device, ref outSize, ref Error_Response);


            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                txtDFlashSize.Text = Convert.ToString(outSize);
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }
            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا درخواندن سایز بافر=کد خطا ", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            return;
        }

        /// <summary>
        /// Reads the ID of the DFlash numbered in txtDflashNo. Convert.ToByte accepts only whole
        /// numbers from 0 to 255 and throws otherwise, before any device call.
        /// </summary>
        private void btnReadDflashID_Click(object sender, EventArgs e)
        {
            int Error_Response = 0;
            string outDflashID = "";
            byte Dflashno = Convert.ToByte(txtDflashNo.Text);
            SetStatus(txtDflashID, "");
            SetStatus(txtErrReadDflashID, "");

            Thread.Sleep(50);
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Read_DflashID(device, Dflashno, ref outDflashID, ref Error_Response);
            // The error box is filled before any branching, so every code, including ones with no
            // message below, is visible there.
            txtErrReadDflashID.Text = Error_Response.ToString();
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {

                // On a stream write failure the ID box is left cleared; for every other code the
                // returned ID string is shown, even when the code is non-zero.
                Msb_ErrConnection(Error_Response);
                return;
            }
            txtDflashID.Text = outDflashID;
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }

        }

        /// <summary>
        /// Deletes every file listed in dgvReadFileProperty, one Delete_File call per row, using
        /// each row's Name and MaxFileSize cells and the physical-delete checkbox. The loop stops
        /// at the first non-zero code and reloads the grid on every outcome except a missing
        /// device. The try/catch covers the whole loop, so an exception such as a null cell value
        /// also ends it with a message and hides the wait label.
        /// </summary>
        private void btnDeleteAllFiles_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("آیا قصد حذف تمامی فایل ها را دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
                return;
            try
            {
                int Error_Response = 0;
                if (dgvReadFileProperty.Rows.Count <= 0)
                {
                    MessageBox.Show("فایلی وجود ندارد", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Invalidate and Refresh force the wait label to paint now, because the loop that
                // follows keeps the UI thread busy until it ends.
                lblwait.Visible = true;
                lblwait.Invalidate();
                lblwait.Refresh();
                foreach (DataGridViewRow Myrow in dgvReadFileProperty.Rows)
                {
                    string FileName = Myrow.Cells["Name"].Value.ToString();
                    int FileMaxSize = Convert.ToInt32(Myrow.Cells["MaxFileSize"].Value);
                    // The checkbox is read again on each row, so all files use whatever state it
                    // has during the loop.
                    bool PhysicallyDelete = chkDeletePhysically.Checked;
                    TTRCommands ttrCommands = new TTRCommands();
                    // The same Error_Response variable is passed to every call, and its value
                    // after each call decides whether the loop continues.
                    ttrCommands.Delete_File(device, FileName, PhysicallyDelete, FileMaxSize, ref Error_Response);

                    if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
                    {
                        MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                        return;

                    }

                    if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
                    {
                        Msb_ErrConnection(Error_Response);
                        lblwait.Visible = false;
                        btnReadFileProperty_Click(sender, e);
                        return;

                    }

                    // Any non-zero code ends the loop. Files deleted on earlier rows stay deleted,
                    // and the grid reload afterwards shows what remains.
                    if (Error_Response != TTRCommands.Error_Response.ErrNone)
                    {
                        if (Error_Response == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                        {
                            MessageBox.Show("باز می باشد  " + FileName.Trim() + "  فایل" + Environment.NewLine + Error_Response.ToString() + "=کد خطا", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return;
                        }
                        if (Error_Response == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                        {
                            MessageBox.Show("یافت نشد  " + FileName.Trim() + " فایل " + Environment.NewLine + Error_Response.ToString() + "=کد خطا ", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return;
                        }
                        if (Error_Response == TTRCommands.Error_File.ERROR_READ_DFLASH)
                        {
                            MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + Error_Response.ToString(), "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);

                            return;
                        }
                        MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                        btnReadFileProperty_Click(sender, e);
                        return;
                    }
                }
                // Reached only when every row returned ErrNone; the grid is then reloaded to show
                // the emptied list.
                MessageBox.Show("حذف فایل ها با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;

                btnReadFileProperty_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error",
MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;

            }

        }
        /// <summary>
        /// Advances progressBar1 by one step, with the bar's maximum set to the default ReadTimeOut
        /// of a new TTRCommands. A call from a worker thread re-posts itself to the UI thread
        /// through Invoke and then does nothing more.
        /// </summary>
        public void prog_change()
        {
            TTRCommands ttrCommands = new TTRCommands();
            int mx_time = ttrCommands.ReadTimeOut;
            // a is local and starts at 0 on every call, so each call increments the bar by exactly
            // 1. With a maximum of N, N calls fill the bar; Increment stops at Maximum.
            int a = 0;
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(new Action(prog_change));
            }
            else
            {
                // Maximum is reassigned on every call from a freshly built TTRCommands, so the
                // bar's range always follows that default rather than any timeout set on another
                // instance.
                progressBar1.Maximum = mx_time;
                a++;
                progressBar1.Increment(a);
                // Invalidate, Update, Refresh and DoEvents make the new value paint at once even
                // while the calling code keeps the UI thread busy.
                progressBar1.Invalidate();
                progressBar1.Update();
                progressBar1.Refresh();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Quick delete sends one WriteHardProperty call with a file-size value of 0 and a status
        /// of 0 instead of deleting each file.
        /// </summary>
        private void btnquickDel_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("آیا قصد حذف تمامی فایل ها را دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
                return;

            int Error_Response = 0;
            int Wrt_HsetFsizeVal = 0;
            int FSstatus = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteHardProperty(device, Wrt_HsetFsizeVal, FSstatus, ref Error_Response);

            // On success the grid is reloaded, and control then continues to the checks below
            // rather than returning, so txtErrReadHardProperty also receives the 0 code.
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("حذف سریع فایل ها با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }
            // Reached for success and for every code other than the two above, which return before
            // the error box is updated.
            txtErrReadHardProperty.Text = Error_Response.ToString();

        }

      
      
        /// <summary>
        /// Formats DFlash after a Yes/No confirmation. The wait label is forced to paint before the
        /// blocking call and hidden again on every path out, and the code picks the message shown.
        /// </summary>
        private void btnFormat_Dflash_Click(object sender, EventArgs e)
        {
            int Error_Response = 0;
            DialogResult result = MessageBox.Show("آیا قصد فرمت فلاش دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
                return;
            TTRCommands ttrCommands = new TTRCommands();
            lblwait.Visible = true;
            lblwait.Invalidate();
            lblwait.Refresh();
            ttrCommands.Format_Dflash(device, ref Error_Response);
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                lblwait.Visible = false;
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("عملیات با موفقیت انجام شد!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }

            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در فرمت فلاش =کد خطا ", "Error",
           MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            lblwait.Visible = false;
            return;

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void btnOffPV10_Click(object sender, EventArgs e)
        {
          
        }

       
    
    



        /// <summary>
        /// Reads the power-off record from status.txt. It gets the power-off type and a date/time
        /// pair for each of the User, APF and LowPower outputs. The grid refresh, the "0" gate and
        /// the status.txt size lookup match btnReadVoltage_Click.
        /// </summary>
        private void btnPowerOffStatus_Click(object sender, EventArgs e)
        {




            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
            {
                return;
            }

            string outdata = "status.txt";
            string outDateUser = "";
            string outTimeUser = "";
            string outDateAPF = "";
            string outTimeAPF = "";
            string outDateLowPower = "";
            string outTimeLowPower = "";
            string outTypePoweroff = "";

            int Error_Response = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // Parses the timeout box; non-numeric text throws here, after the grid refresh has
            // already run.
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            SetStatus(txtPowerOffStatusErr, "");
            SetStatus(txtTypeOfPowerOff, "");
            SetStatus(txtDateUser, "");
            SetStatus(txtTimeUser, "");
            SetStatus(txtDateAPF, "");
            SetStatus(txtTimeAPF, "");
            SetStatus(txtDateLowPower, "");
            SetStatus(txtTimeLowPower, "");
            Thread.Sleep(50);
            int FileMaxSize = 0;
            DataTable dt = dgvReadFileProperty.DataSource as DataTable;
            bool chkname = false;
            // Same lookup as in the voltage handler: column 1 holds the name compared after Trim,
            // and column 3 holds the maximum size.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)

                {
                    if (dt.Rows[i].ItemArray[1].ToString().Trim() == outdata)
                    {
                        FileMaxSize = Convert.ToInt32(dt.Rows[i].ItemArray[3]);
                        chkname = true;
                        break;
                    }
                }
            }
            if (!chkname)
            {
                MessageBox.Show(outdata + " خطا در یافتن فایل   ", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (FileMaxSize == 0)
            {
                MessageBox.Show("اطلاعات مورد نظر در فایل یافت نشد ", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // All eight outputs are passed by ref and start as empty strings, so any output the
            // call does not set is shown as empty below.
            ttrCommands.PowerOffStatus(device, outdata, FileMaxSize, ref outTypePoweroff, ref outDateUser, ref outTimeUser, ref outDateAPF, ref outTimeAPF, ref outDateLowPower,
             ref outTimeLowPower, ref Error_Response);
            // The text boxes are filled before the code is checked, so on failure they show
            // whatever values the call left behind, next to the code in txtPowerOffStatusErr.
            txtDateUser.Text = outDateUser;
            txtTimeUser.Text = outTimeUser;
            txtDateAPF.Text = outDateAPF;
            txtTimeAPF.Text = outTimeAPF;
            txtDateLowPower.Text = outDateLowPower;
            txtTimeLowPower.Text = outTimeLowPower;
            txtTypeOfPowerOff.Text = outTypePoweroff.ToString();
            txtPowerOffStatusErr.Text = Error_Response.ToString();
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }

            if (Error_Response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)


            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return;
            }
            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }

        /// <summary>
        /// Reads the battery voltage together with the date and time of that reading from
        /// status.txt, using the same refresh, "0" gate and size lookup as the other status.txt
        /// handlers. The values go to the _P, Date and Time boxes.
        /// </summary>
        private void btnReadBatteryVoltage_Click(object sender, EventArgs e)
        {
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
            {
                return;
            }

            string outdata = "status.txt";
            string outVoltage = "";
            string outVoltDate = "";
            string outVoltTime = "";
            int Error_Response = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            SetStatus(txtReadBatteryVoltageErr, "");
            SetStatus(txtVoltage_P, "");
            SetStatus(txtVoltDate, "");
            SetStatus(txtVoltTime, "");
            Thread.Sleep(50);
            int FileMaxSize = 0;
            DataTable dt = dgvReadFileProperty.DataSource as DataTable;
            bool chkname = false;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)

                {
                    if (dt.Rows[i].ItemArray[1].ToString().Trim() == outdata)
                    {
                        FileMaxSize = Convert.ToInt32(dt.Rows[i].ItemArray[3]);
                        chkname = true;
                        break;
                    }
                }
            }
            if (!chkname)
            {
                MessageBox.Show(outdata + " خطا در یافتن فایل   ", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (FileMaxSize == 0)
            {
                MessageBox.Show(outdata + " اطلاعات ولتاژ در فایل موجود نمی باشد ", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // This Read_Voltage overload takes extra ref outputs for date and time, unlike the one
            // used in btnReadVoltage_Click.
            ttrCommands.Read_Voltage(device, outdata, FileMaxSize, ref outVoltage, ref outVoltDate, ref outVoltTime, ref Error_Response);
            // Results and the code are shown before the code is examined, so the boxes also show
            // partial output on failure.
            txtVoltage_P.Text = outVoltage;
            txtVoltDate.Text = outVoltDate;
            txtVoltTime.Text = outVoltTime;
            txtReadBatteryVoltageErr.Text = Error_Response.ToString();
            if (Error_Response == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Error_Response.ToString(), "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            if (Error_Response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Error_Response);
                return;
            }

            if (Error_Response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)


            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return;
            }
            if (Error_Response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return;
            }
            if (Error_Response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return;
            }
            // Any code that none of the checks above match, including codes that belong to neither
            // error set, ends here with its number shown.
            MessageBox.Show(Error_Response.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }

    }
}
