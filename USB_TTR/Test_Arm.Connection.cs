/*
 * Runs the device-side actions of the test form: connecting, reading and setting the real-time
 * clock, reading and writing the unique ID, sending and running user programs, and checking a file
 * read back from the device. Each handler builds a fresh TTRCommands, passes it the form-wide
 * device handle that btnOk_Click fills in, and reports the integer error code it returns.
 * Connection and device-selection errors get fixed message boxes; the other codes get
 * handler-specific messages. SetStatus clears fields and forces a repaint before the blocking USB
 * calls. The program table built by btnReadAllUserProgramSpecification_Click feeds
 * dgvProgramms_SelectionChanged, which copies the selected slot into the edit fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;


namespace USB_TTR
{
    public partial class Test_Arm : Form
    {
        /// <summary>
        /// Reads the clock in the mode picked in cmbRRTCMod, shows the returned day, date and time,
        /// and then asks the device whether the clock is valid. Only the two connection-type errors
        /// return early. Any other error code falls through, so the returned strings are still
        /// shown and the validity check still runs.
        /// </summary>
        private void btnReadDateTimeOfRTC_Click(object sender, EventArgs e)
        {
            byte err_val = 0;
            int err = 0;
            string windowsdate = "";
            string windowstime = "";
            string windowsday = "";

            // An empty or whitespace-only mode stops the handler before any device call.
            if (string.IsNullOrWhiteSpace(cmbRRTCMod.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // Maps the combo text to the read-mode byte 0 to 3. The match is exact and
            // case-sensitive, so any text outside these four strings is rejected.
            byte Mode = 0;
            if (cmbRRTCMod.Text == "date & weekday") Mode = 0;
            else if (cmbRRTCMod.Text == "only time") Mode = 1;
            else if (cmbRRTCMod.Text == "only weekday") Mode = 2;
            else if (cmbRRTCMod.Text == "date & time & weekday") Mode = 3;
            else
            {
                MessageBox.Show("نامعتبر است MOD پارامتر", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Day, date and time come back through the ref strings, and the status code comes back
            // through err.
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Read_RTC_time(device, Mode, ref windowstime, ref windowsdate, ref windowsday, ref err);
            txtReadDateTimeErr.Text = err.ToString();
            // The error box is filled before this check, so the code stays visible even when the
            // handler returns here.
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The status label is cleared before the validity query so an old Valid or Invalid
            // result never sits next to new values.
            txtDay.Text = windowsday;
            txtDate.Text = windowsdate;
            txtTime.Text = windowstime;
            SetStatus(lblRTCStat, "");
            // err is overwritten here, so txtReadDateTimeErr ends up showing the validity call's
            // code, not the read's.
            ttrCommands.Check_RTC_Validity(device, ref err_val, ref err);
            txtReadDateTimeErr.Text = err.ToString();
            // The clock counts as valid only when the call succeeds and err_val is zero. A failed
            // call with err_val still 0 shows Invalid.
            if (err == TTRCommands.Error_Response.ErrNone && err_val == 0)
            {
                lblRTCStat.Text = "RTC Is Valid";
                lblRTCStat.ForeColor = Color.Green;
            }
            else
            {
                lblRTCStat.Text = "RTC Is Invalid";
                lblRTCStat.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Fills the date and time fields from the PC clock according to cmbWRTCMod, then hands off
        /// to btnSetDateTimeOfRTC_Click with the same sender and args. The write-mode numbering
        /// differs from the read handler: here "date &amp; time &amp; weekday" is 2, and there is
        /// no "only weekday".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            SetStatus(txtY, "");
            SetStatus(txtMo, "");
            SetStatus(txtD, "");
            SetStatus(txtH, "");
            SetStatus(txtM, "");
            SetStatus(txtS, "");
            // Every field and the weekday selection are cleared first. After that, the modes that
            // do not set a field leave it blank rather than stale.
            cmbWD.SelectedIndex = -1;
            cmbWD.Invalidate(); cmbWD.Update(); cmbWD.Refresh(); Application.DoEvents();
            Thread.Sleep(50);


            // A missing mode focuses the combo so the user can pick one at once.
            if (string.IsNullOrWhiteSpace(cmbWRTCMod.Text))
            {
                MessageBox.Show("را وارد نمایید MOD لطفا پارامتر  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                cmbWRTCMod.Focus();
                return;
            }
            byte rtcMode = 0;
            if (cmbWRTCMod.Text == "date & weekday") rtcMode = 0;
            else if (cmbWRTCMod.Text == "only time") rtcMode = 1;
            else if (cmbWRTCMod.Text == "date & time & weekday") rtcMode = 2;
            else
            {
                MessageBox.Show("نامعتبر است MOD پارامتر", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Each branch formats DateTime.Now as the 14-digit "yyyyMMddHHmmss" string. Substrings
            // at 0/4, 4/2, 6/2, 8/2, 10/2 and 12/2 then give year, month, day, hour, minute and
            // second.
            string times;
            DateTime sysdate2;
            if (rtcMode == 2)
            {
                sysdate2 = DateTime.Now;
                string windowstotaldatetime = null;
                windowstotaldatetime = sysdate2.ToString("yyyyMMddHHmmss");

                txtY.Text = (windowstotaldatetime.Substring(0, 4));
                txtMo.Text = (windowstotaldatetime.Substring(4, 2));
                txtD.Text = (windowstotaldatetime.Substring(6, 2));
                txtH.Text = (windowstotaldatetime.Substring(8, 2));
                txtM.Text = (windowstotaldatetime.Substring(10, 2));
                txtS.Text = (windowstotaldatetime.Substring(12, 2));

                // DayOfWeek.ToString() gives English names such as "Monday". The weekday is
                // selected only if cmbWD holds an item equal to that string.
                times = sysdate2.DayOfWeek.ToString();
                cmbWD.SelectedItem = times;

            }
            else if (rtcMode == 1)
            {
                sysdate2 = DateTime.Now;
                string windowstotaldatetime = null;
                windowstotaldatetime = sysdate2.ToString("yyyyMMddHHmmss");
                txtH.Text = (windowstotaldatetime.Substring(8, 2));
                txtM.Text = (windowstotaldatetime.Substring(10, 2));
                txtS.Text = (windowstotaldatetime.Substring(12, 2));
            }
            else if (rtcMode == 0)
            {
                sysdate2 = DateTime.Now;
                string windowstotaldatetime = null;
                windowstotaldatetime = sysdate2.ToString("yyyyMMddHHmmss");
                txtY.Text = (windowstotaldatetime.Substring(0, 4));
                txtMo.Text = (windowstotaldatetime.Substring(4, 2));
                txtD.Text = (windowstotaldatetime.Substring(6, 2));
                times = sysdate2.DayOfWeek.ToString();
                cmbWD.SelectedItem = times;

            }

            // Mode 1 fills only hour, minute and second. Mode 0 fills year, month, day and
            // weekday. Mode 2 fills all of them before the set handler runs.
            btnSetDateTimeOfRTC_Click(sender, e);

        }
        /// <summary>
        /// Changing the device-list selection runs the same select-and-connect path as the OK
        /// button.
        /// </summary>
        private void cmbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOk_Click(sender, e);
        }
        /// <summary>
        /// Selects the USB device and, if one is found, connects to it. The combo text is only
        /// tested for emptiness. The device is looked up by a fixed product-name string, not by the
        /// entry chosen.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbDeviceList.Text == "")
            {
                MessageBox.Show("No Device selected!");
                return;
            }
            string productName = "";
            TTRCommands ttrCommands = new TTRCommands();
            // device, P_id and V_id are form-level fields filled by reference. Every later handler
            // uses this device.
            ttrCommands.select_Device("ZENREMEX USB HID", ref device, ref productName, ref P_id, ref V_id);
            // A null device marks the form as disconnected. Any other result goes straight to
            // btnConnectToH11_Click.
            if (device == null)
            {
                lblConnection.Text = "No Connection";
                lblConnection.ForeColor = Color.Red;
            }
            else btnConnectToH11_Click(sender, e);
        }
        /// <summary>
        /// Reads the unique ID and shows it both as text and as a comma-separated list of ASCII
        /// codes.
        /// </summary>
        private void btnReadUniqueID_Click(object sender, EventArgs e)
        {
            SetStatus(txtUniqueID, "");
            SetStatus(txtErrUniqueID, "");
            SetStatus(txtErrBeforeUniqueID, "");
            SetStatus(txtCharUniqId, "");
            // The short sleep follows the repaint that SetStatus forced, before the blocking read.
            Thread.Sleep(50);
            int err = 0;
            string data = "";

            TTRCommands ttrCommands = new TTRCommands();
            // Passes the fixed byte arguments 26, 12, 200, 89 and 18. The write call uses the same
            // first four with 19.
            ttrCommands.ReadUniqueID(device, 26, 12, 200, 89, 18, ref data, ref err);
            txtErrUniqueID.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                txtUniqueID.Text = data;

                // Encoding.ASCII turns each character outside the ASCII range into 63 ('?'). For
                // example, data "AB" appends "65,66,".
                byte[] asciiBytes = Encoding.ASCII.GetBytes(data);
                foreach (byte b in asciiBytes)
                {
                    txtCharUniqId.AppendText(b + ",");
                }
                // Strips the trailing comma, so "65,66," becomes "65,66". Empty or whitespace-only
                // data skips the trim.
                if (!string.IsNullOrWhiteSpace(data))
                {
                    txtCharUniqId.Text = txtCharUniqId.Text.Remove(txtCharUniqId.Text.Length - 1, 1);
                }
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در بایت های امنیت" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else
                MessageBox.Show(err + " " + Environment.NewLine + "خطا درخواندن شماره منحصر بفرد دستگاه =کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);


        }
        /// <summary>
        /// Writes txtUniqueID.Text to the device. The chkEraseSector flag is passed through, and
        /// the device returns the ID it held before the write.
        /// </summary>
        private void btnWriteUniqueID_Click(object sender, EventArgs e)
        {
            SetStatus(txtErrUniqueID, "");
            SetStatus(txtErrBeforeUniqueID, "");
            Thread.Sleep(50);
            int err = 0;
            string dataToWrite = txtUniqueID.Text;
            string readuniqueidBeforeChangeIt = "";


            TTRCommands ttrCommands = new TTRCommands();
            // The previous ID comes back through readuniqueidBeforeChangeIt even though the new
            // data goes in by value.
            ttrCommands.WriteUniqueID(device, chkEraseSector.Checked, 26, 12, 200, 89, 19, dataToWrite, ref readuniqueidBeforeChangeIt, ref err);
            txtErrUniqueID.Text = err.ToString();
            // Both the code and the previous ID are shown before the error branches. Success shows
            // no message.
            txtErrBeforeUniqueID.Text = readuniqueidBeforeChangeIt;
            if (err == TTRCommands.Error_Response.ErrNone)
            {

            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("دستگاهی انتخاب نشده است!" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در بایت های امنیت" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else
                MessageBox.Show("خطا درنوشتن شماره منحصر بفرد دستگاه" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

        }
        /// <summary>
        /// Sends a chosen file to program slot 1, 2 or 3. The handler validates the slot and file
        /// name, asks for confirmation, times the upload, and refreshes the program table on
        /// success.
        /// </summary>
        private void btnSendFrimWare_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_UpNom.Text))
            {
                MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // Length 1 plus IndexOfAny means the slot text must be exactly "1", "2" or "3". This
            // keeps the later Convert.ToByte in range.
            char[] validDigits = { '1', '2', '3' };
            if (txt_UpNom.Text.Length != 1 || txt_UpNom.Text.IndexOfAny(validDigits) == -1)
            {
                MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            byte[] fileByteArray = null;
            int err = 0;
            TTRCommands ttrCommands = new TTRCommands();
            Stream stream = null;
            OpenFileDialog open = new OpenFileDialog();
            string filename = "";
            string filePath = "";
            open.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            open.FilterIndex = 2;
            open.RestoreDirectory = true;

            // Cancelling the dialog returns without any device call.
            if (open.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The dialog's stream only shows that the file can be opened. The bytes are
                    // read again by path, and the stream is closed in finally on every path.
                    stream = open.OpenFile();
                    if (stream != null)
                    {
                        filePath = open.FileName.ToString();
                        filename = Path.GetFileNameWithoutExtension(open.FileName.ToString());
                        // A read failure is caught, reported with the exception message, and the
                        // handler returns.
                        fileByteArray = System.IO.File.ReadAllBytes(filePath);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);
                    return;
                }
                finally
                {
                    if (stream != null) stream.Close();
                }
            }
            else
            {
                return;
            }
            // The name without extension is limited to 20 characters after trimming. For example,
            // a 21-character name is refused before the confirmation prompt.
            if (filename.Trim().Length > 20)
            {
                MessageBox.Show("!طول نام فایل نمی تواند بیشتر از 20 باشد", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // Any answer other than Yes cancels the send.
            if (MessageBox.Show("ارسال برنامه انجام شود؟" + Environment.NewLine + filename.Trim() + " :نام برنامه" + Environment.NewLine + txt_UpNom.Text.Trim() + " :شماره برنامه ", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

            // Both timeouts are parsed from the form's text boxes with Convert.ToInt32 and set on
            // this TTRCommands instance only.
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);

            SetStatus(lblfrom2, "");
            SetStatus(lbltotal2, "");
            Thread.Sleep(50);
            // The stopwatch covers only WriteUserProgramData. The dialogs and file reading are not
            // timed.
            var stopwatch2 = System.Diagnostics.Stopwatch.StartNew();
            ttrCommands.WriteUserProgramData(device, filename, filePath, fileByteArray, Convert.ToByte(txt_UpNom.Text), ref err,
                ref lblfrom2, ref lbltotal2, ref progressBar2);
            stopwatch2.Stop();
            // The labels and progress bar are passed by ref so the upload can drive them. Their
            // text was cleared just before.
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                double timeSpent = stopwatch2.Elapsed.TotalSeconds;
                string formattimeSpent = String.Format("{0:0.##}", timeSpent);
                MessageBox.Show("ارسال برنامه با موفقیت انجام شد" + Environment.NewLine + "مدت زمان : " + formattimeSpent + " ثانیه ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // On success the elapsed seconds are shown to at most two decimals, for example
                // 12.345 gives "12.35". The table of all three slots is then reloaded.
                btnReadAllUserProgramSpecification_Click(sender, e);
            }
            else if (err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                MessageBox.Show("باز می باشد  فایل" + Environment.NewLine + err + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                MessageBox.Show("یافت نشد  فایل " + Environment.NewLine + err + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else
                MessageBox.Show(err + " " + Environment.NewLine + "خطا در نوشتن  فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

        }
        /// <summary>
        /// Executes the user program after refreshing the program information. txtErrfrmW gets the
        /// final code except when one of the first two error branches returns.
        /// </summary>
        private void btnExecuteUserProgram_Click(object sender, EventArgs e)
        {
            btnReadUserProgramInformation_Click(sender, e);

            // Execution goes ahead only when txtErrUserProgram reads "0" after the information
            // handler runs. Any other text, empty included, stops here.
            if (txtErrUserProgram.Text != "0") return;
            int err = 0;
            byte removewp = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // removewp is always 0 here.
            ttrCommands.ExecuteUserProgram(device, removewp, ref err);
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {

                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                // On success the connection label is switched to No Connection, so the form shows
                // the device as disconnected after the program starts.
                lblConnection.Text = "No Connection";
                lblConnection.ForeColor = Color.Red;
            }

            txtErrfrmW.Text = err.ToString();
        }
        /// <summary>
        /// Connects to the selected device using ConnectToH11 with argument 3. Only success writes
        /// the code to txtErrConnectToH10 and sets the green Connected label.
        /// </summary>
        private void btnConnectToH11_Click(object sender, EventArgs e)
        {
            int err = 0;
            SetStatus(txtErrConnectToH10, "");
            Thread.Sleep(100);
            TTRCommands ttrCommands = new TTRCommands();
            // Unlike the parameterless ConnectToH11 method below, this call uses the TTRCommands
            // default timeouts, because none are set here.
            ttrCommands.ConnectToH11(device, 3, ref err);
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                txtErrConnectToH10.Text = err.ToString();
                lblConnection.Text = "Connected !";
                lblConnection.ForeColor = Color.Green;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else
                MessageBox.Show("خطا در ارتباط با دستگاه " + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Connects with the timeouts taken from the form and shows no message box. A failure only
        /// leaves its code in txtErrConnectToH10.
        /// </summary>
        private void ConnectToH11()
        {
            int err = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            // Calls the overload without the numeric argument that btnConnectToH11_Click passes.
            ttrCommands.ConnectToH11(device, ref err);
            txtErrConnectToH10.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                txtErrConnectToH10.Text = err.ToString();
                lblConnection.Text = "Connected !";
                lblConnection.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Sets a control's text and repaints it at once.
        /// </summary>
        private void SetStatus(Control control, string value)
        {
            control.Text = value;
            // Invalidate, Update and Refresh draw the control right away. Application.DoEvents
            // then runs pending window messages, so the new value appears even if a blocking call
            // follows on the UI thread.
            control.Invalidate(); control.Update(); control.Refresh(); Application.DoEvents();
        }
        /// <summary>
        /// Queries slots 1 to 3 in order and binds one row per slot to dgvProgramms. Any failure
        /// stops the loop.
        /// </summary>
        private void btnReadAllUserProgramSpecification_Click(object sender, EventArgs e)
        {
            DataTable table = new DataTable();
            table.Columns.Add("No");
            table.Columns.Add("Name");
            table.Columns.Add("Size");
            table.Columns.Add("Date");
            table.Columns.Add("Time");
            table.Columns.Add("start_add");
            table.Columns.Add("status");
            table.Columns.Add("check_sum");

            // The slot number goes to the device as a byte, and a new TTRCommands is made for each
            // slot.
            for (int ii = 1; ii <= 3; ii++)
            {
                int err = 0;
                string name = "";
                string date = "";
                string time = "";
                long size = 0;
                int startadd = 0;
                char status = ' ';
                int checksum = 0;

                TTRCommands ttrCommands = new TTRCommands();
                ttrCommands.ReadUserProgramsSpecification(device, Convert.ToByte(ii), ref name, ref size, ref date, ref time, 
                    ref startadd, ref status, ref checksum, ref err);
                // Device-selection and stream errors return without rebinding, so the grid keeps
                // its earlier rows. Other errors clear and bind an empty table.
                if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                else if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {

                    Msb_ErrConnection(err);
                    return;
                }
                else if (err == TTRCommands.Error_Response.ErrNone)
                {
                    table.Rows.Add();
                    table.Rows[table.Rows.Count - 1]["No"] = ii;
                    table.Rows[table.Rows.Count - 1]["Name"] = name;
                    table.Rows[table.Rows.Count - 1]["Size"] = size.ToString();
                    // Date must have at least 8 characters and time at least 6. "12345678" becomes
                    // "1234/56/78" and "123456" becomes "12:34:56". dgvProgramms_SelectionChanged
                    // later slices these exact positions back out.
                    string datetemp = date[0].ToString() + date[1].ToString() + date[2].ToString() + date[3].ToString() + "/" + date[4].ToString() + date[5].ToString() + "/" + date[6].ToString() + date[7].ToString();
                    string timeTemp = time[0].ToString() + time[1].ToString() + ":" + time[2].ToString() + time[3].ToString() + ":" + time[4].ToString() + time[5].ToString();
                    table.Rows[table.Rows.Count - 1]["Date"] = datetemp;
                    table.Rows[table.Rows.Count - 1]["Time"] = timeTemp;
                    table.Rows[table.Rows.Count - 1]["start_add"] = startadd.ToString();
                    table.Rows[table.Rows.Count - 1]["status"] = Convert.ToString(status);
                    table.Rows[table.Rows.Count - 1]["check_sum"] = checksum.ToString();
                }
                else
                {
                    // Shows the failing slot number with the code. A partly filled table is
                    // cleared so the grid never shows only some slots.
                    MessageBox.Show(err.ToString() + "کد خطا " + Environment.NewLine + "برنامه شماره :" + (ii).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    table.Rows.Clear();
                    dgvProgramms.DataSource = table;
                    return;
                }
                // A 100 ms pause separates the per-slot queries.
                System.Threading.Thread.Sleep(100);
            }
            // Column widths are set only after all three slots load. The empty-table path returns
            // before this.
            dgvProgramms.DataSource = table;
            dgvProgramms.Columns["Name"].Width = 200;
            dgvProgramms.Columns["No"].Width = 35;
            dgvProgramms.Columns["status"].Width = 50;
            dgvProgramms.Columns["Date"].Width = 100;
            dgvProgramms.Columns["Time"].Width = 80;
        }
        /// <summary>
        /// Checks whether a local file matches the file stored on the device under the name
        /// selected in dgvReadFileProperty. The device copy goes into a "verify" folder beside the
        /// executable, the two MD5 hashes are compared, and Explorer opens with the copy selected.
        /// Every exception is caught and shown as a message.
        /// </summary>
        private void verify()
        {
            try
            {
                // A grid row must be selected. The name itself comes from CurrentRow.
                if (dgvReadFileProperty.SelectedRows.Count <= 0)
                {
                    MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                    return;
                }
                // The Name cell value is used as-is for the device read. Only its trimmed form
                // names the local copy.
                string File1_name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
                string filepath = "";
                Stream stream = null;
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                open.FilterIndex = 2;
                open.RestoreDirectory = true;
                if (open.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        stream = open.OpenFile();
                        if (stream != null)
                        {
                            filepath = open.FileName.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);
                        return;
                    }
                    finally
                    {
                        if (stream != null) stream.Close();
                    }
                }
                else
                {
                    return;
                }

                // The folder is created if missing, so the first verification needs no setup.
                string _localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\verify";
                if (!Directory.Exists(_localPath))
                    Directory.CreateDirectory(_localPath);
                 // For example, a cell "ABC  " gives "<exe folder>\verify\ABC".
                 string _File_Name = _localPath + "\\" + File1_name.Trim();
                // Read_data gets the device name and the local path. A false result ends the
                // verification without comparing.
                if (!File.Exists(_File_Name))
                {
                    if (Read_data(File1_name, _File_Name) == false) { return; }
                }
                else
                {
                   // An existing copy is overwritten only after a Yes. Any other answer returns
                   // without comparing.
                   if( MessageBox.Show("فایلی با نام" + Environment.NewLine +
                                File1_name.Trim().ToString() + Environment.NewLine
                                + "در مسیر" + Environment.NewLine + _localPath +
                                 Environment.NewLine +
                                "وجود دارد" + Environment.NewLine + "آیا روی فایل موجود بازنویسی شود؟", "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return;
                    }
                   else
                    { 
                     if(Read_data(File1_name, _File_Name) == false) { return; }
                    }
                }
                // Both streams stay open only while the hashes are computed, then the using blocks
                // close them.
                byte[] file1hash, file2hash;
                 using (FileStream fs1 = new FileStream(_File_Name, FileMode.Open, FileAccess.Read))
               
                using (FileStream fs2 = new FileStream(filepath, FileMode.Open, FileAccess.Read))
               
                    {
                        // After ComputeHash, Hash holds the 16-byte MD5 digest, so both arrays
                        // have the same length.
                        using (MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider())
                        {
                            md5provider.ComputeHash(fs1);
                            file1hash = md5provider.Hash;
                        }

                        using (MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider())
                        {
                            md5provider.ComputeHash(fs2);
                            file2hash = md5provider.Hash;
                        }
                    }
                    // i2 reaches the array length only if no byte pair differed. The first
                    // mismatch breaks out early.
                    int i2 = 0;
                    for (i2 = 0; i2 < file1hash.Length; i2++)
                    {
                        if (file1hash[i2] != file2hash[i2])
                        {
                            break;
                        }
                    }
                    if (i2 == file1hash.Length)
                    {
                        MessageBox.Show("فایل ها برابر می باشند!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show("فایل ها برابر نمی باشند!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                string path = _File_Name;
                // Explorer's "/select," switch opens the folder with the quoted file highlighted.
                // This runs whether or not the hashes matched.
                string argument = "/select, \"" + path + "\"";

                System.Diagnostics.Process.Start("explorer.exe", argument);



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs verify.
        /// </summary>
        private void btnVerifyData_Click(object sender, EventArgs e)
        {
            verify();
        }
        /// <summary>
        /// Copies the selected program row into the read, upload and setup fields so later actions
        /// target the same slot.
        /// </summary>
        private void dgvProgramms_SelectionChanged(object sender, EventArgs e)
        {
            // Only indexes 0 to 2 are copied, which matches the three slot rows.
            if (dgvProgramms.SelectedRows.Count > 0)
                if (dgvProgramms.CurrentRow.Index < 3)
                {
                    // The slot number goes to three boxes at once. This includes txt_UpNom, the
                    // slot that btnSendFrimWare_Click sends to.
                    txtNOAPPRead.Text = dgvProgramms.CurrentRow.Cells["No"].Value.ToString();
                    txt_UpNom.Text = dgvProgramms.CurrentRow.Cells["No"].Value.ToString();
                    txtSetUP_Num.Text = dgvProgramms.CurrentRow.Cells["No"].Value.ToString();
                    txtReadName.Text = dgvProgramms.CurrentRow.Cells["Name"].Value.ToString().Trim();
                    txtReadSize.Text = dgvProgramms.CurrentRow.Cells["Size"].Value.ToString();
                    // These positions undo the formatting in
                    // btnReadAllUserProgramSpecification_Click: "1234/56/78" gives 1234, 56 and
                    // 78, and "12:34:56" gives 12, 34 and 56.
                    txtReadDateY.Text = dgvProgramms.CurrentRow.Cells["Date"].Value.ToString().Substring(0, 4);
                    txtReadDateM.Text = dgvProgramms.CurrentRow.Cells["Date"].Value.ToString().Substring(5, 2);
                    txtReadDateD.Text = dgvProgramms.CurrentRow.Cells["Date"].Value.ToString().Substring(8, 2);
                    txtReadTimeH.Text = dgvProgramms.CurrentRow.Cells["Time"].Value.ToString().Substring(0, 2);
                    txtReadTimeM.Text = dgvProgramms.CurrentRow.Cells["Time"].Value.ToString().Substring(3, 2);
                    txtReadTimeS.Text = dgvProgramms.CurrentRow.Cells["Time"].Value.ToString().Substring(6, 2);
                    txtStartAdd.Text = dgvProgramms.CurrentRow.Cells["start_add"].Value.ToString();
                    txtStatus.Text = dgvProgramms.CurrentRow.Cells["status"].Value.ToString();
                    cmbSetUP_Status.Text = dgvProgramms.CurrentRow.Cells["status"].Value.ToString();
                    txtXOR.Text = dgvProgramms.CurrentRow.Cells["check_sum"].Value.ToString();

                    // The old error codes are cleared because they belonged to the previous
                    // selection. An empty txtErrUserProgram also keeps btnExecuteUserProgram_Click
                    // from running until the information read sets it again.
                    txtErrReadUserProgramSpecification.Clear();
                    txtErrSetUP.Clear();
                    txtErrUserProgram.Clear();

                }
        }
        /// <summary>
        /// Shows the shared connection-failure message. It holds the given code and several lines
        /// of steps for the user to try.
        /// </summary>
        public void Msb_ErrConnection(int errNum)
        {
            MessageBox.Show
                     ("Error in connection with the device" + Environment.NewLine
                    + "Error code :" + errNum + Environment.NewLine + " اتصال دستگاه به کامپیوتر توسط کابل را بررسی نمایید" + Environment.NewLine
                    + "دستگاه را یکبار بزنید ومجددا تلاش نمایید on,off دکمه" + Environment.NewLine
                    + "در صورت تکرار خطا کابل را جدا نموده و دوباره متصل کنید" + Environment.NewLine
                    + "در صورت بروز مجدد خطا دستگاه را خاموش و روشن کرده و برنامه را مجددا اجرا نمایید"
                    , "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Blocks every key except digits and control characters, so Backspace still works in the
        /// boxes this handler is attached to.
        /// </summary>
        private void AcceptDigit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }
        private void txtErrConnectToH10_TextChanged(object sender, EventArgs e)
        {

        }
        private void Label4_Click(object sender, EventArgs e)
        {

        }
        private void button1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Closes the application and starts the same executable again with the current arguments.
        /// </summary>
        private static void restartApp()
        {
            string arguments = getCommandLineArgs();
            string file = System.Windows.Forms.Application.ExecutablePath;
            try
            {
                // Exit returns to this code, so the wait and the Process.Start below still run on
                // the exiting thread.
                System.Windows.Forms.Application.Exit();
                wait_allowingEvents(1000);
            }
            catch (ArgumentException)
            {
                throw;
            }
            // Starts a new process from the stored path with the rebuilt argument string.
            System.Diagnostics.Process.Start(file, arguments);
        }
        /// <summary>
        /// Rebuilds the argument string without the program path.
        /// </summary>
        private static string getCommandLineArgs()
        {
            // GetCommandLineArgs puts the executable first, and Dequeue drops it. For example,
            // "app.exe", "-a", "b" gives "-a b".
            Queue<string> args = new Queue<string>(System.Environment.GetCommandLineArgs());
            args.Dequeue();
            return String.Join(" ", args.ToArray());
        }
    }
}
