/*
 * Windows Forms click handlers that read and write user program slots, read storage and file
 * properties, and rename, delete, empty, upload and download files on the device held in the
 * form's device field. Each handler checks its input boxes, makes a new TTRCommands, and calls one
 * command that returns data through ref parameters plus an err code. It then branches on that
 * code: ERROR_DeviceSelected shows a message, Err_Stream_Write goes to Msb_ErrConnection, and
 * ErrNone fills the form. The file handlers take their target from the current row of the grid
 * that btnReadFileProperty_Click fills, and call that handler again to reload it. Every device
 * call blocks the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Data;
using HidSharp;

namespace USB_TTR
{
    public partial class Test_Arm : Form
    {

        //>>>>>>>>>>      Start  Read,Write, Delete And Rename Specifications Of User Program        - 1395/7/22   <<<<<<<<<<<<<<<<<<<<<
        private void btnReadUserProgramSpecification_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The slot number box must be filled before anything else is checked; an empty or
            // whitespace-only entry stops the handler with a Persian error box.
            if (string.IsNullOrWhiteSpace(txtNOAPPRead.Text))
            {
                System.Windows.Forms.MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // Only the slot numbers 1, 2 and 3 pass. With the length fixed at 1, IndexOfAny can
            // only succeed when that one character is one of these, so "4", "12" or "a" are
            // rejected before Convert.ToByte sees them.
            char[] validDigits = new char[] { '1', '2', '3' };
            if (txtNOAPPRead.Text.Length != 1 || txtNOAPPRead.Text.IndexOfAny(validDigits) == -1)
            {
                System.Windows.Forms.MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // Clears the previous error code first. It is written again only at the very end, so
            // the two early returns below leave this box empty.
            SetStatus(txtErrReadUserProgramSpecification, "");
            // Pauses the UI thread for 100 ms between clearing the box and the blocking device
            // call.
            Thread.Sleep(100);
            // The locals start with neutral values; ReadUserProgramsSpecification overwrites them
            // through its ref parameters.
            int err = 0;
            string Name = "";
            string Date = "";
            string Time = "";
            Int64 Size = 0;
            int ApplicationAddress = 0;
            char Application_Status = ' ';
            int Application_Validity = 0;

            TTRCommands ttrCommands = new TTRCommands();

            // The slot number goes to the device as a byte, so "2" becomes 2. The command reports
            // its outcome in err, and err decides which branch below runs.
            ttrCommands.ReadUserProgramsSpecification(device, Convert.ToByte(txtNOAPPRead.Text), ref Name, ref Size, ref Date, ref Time, ref ApplicationAddress,
             ref Application_Status, ref Application_Validity, ref err);
            // A missing device and a failed stream write each stop here with their own message.
            // Any other non-success code skips the display block and is shown only as a number at
            // the end.
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            // The display boxes are touched only on ErrNone, so after a device error they keep
            // whatever they showed before.
            if (err == TTRCommands.Error_Response.ErrNone)
            {

                this.txtReadName.Text = Name.Trim();
                this.txtReadSize.Text = Size.ToString();
                // Date is split as 4, 2 and 2 characters and Time as 2, 2 and 2, so Date needs at
                // least 8 characters and Time at least 6. A shorter value makes Substring throw
                // ArgumentOutOfRangeException, and this handler does not catch it.
                this.txtReadDateY.Text = Date.Substring(0, 4);
                this.txtReadDateM.Text = Date.Substring(4, 2);
                this.txtReadDateD.Text = Date.Substring(6, 2);
                this.txtReadTimeH.Text = Time.Substring(0, 2);
                this.txtReadTimeM.Text = Time.Substring(2, 2);
                this.txtReadTimeS.Text = Time.Substring(4, 2);
                this.txtStartAdd.Text = ApplicationAddress.ToString();
                // The status character and the validity number are shown as plain text. The write
                // handler later accepts a status only if this box holds exactly one character.
                this.txtStatus.Text = Convert.ToString(Application_Status);
                this.txtXOR.Text = Application_Validity.ToString();

            }
            // This line is reached on success and on every device code except the two handled
            // above, so for all of those cases the box shows the final code.
            this.txtErrReadUserProgramSpecification.Text = err.ToString();

        }
        //>>>>>>>>>>>>>>>>>>>      READ USER PROGRAM INFORMATION    <<<<<<<<<<<<<<<<<<<<<<<<
        private void btnReadUserProgramInformation_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // number_of_up starts at 0 and ReadUserProgramsInformation fills it through its ref
            // parameter.
            int err = 0;
            byte number_of_up = 0;
            // Both result boxes are cleared before the call, so a stale count or code is not left
            // on screen while the device answers.
            SetStatus(txt_UpNom, "");
            SetStatus(txtErrUserProgram, "");
            Thread.Sleep(100);
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.ReadUserProgramsInformation(device, ref number_of_up, ref err);
            // Unlike the specification read, the error code is shown before the branches, so it
            // stays visible even on the two early returns.
            this.txtErrUserProgram.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            // This runs for every code except the two above, including other failures. In those
            // cases it shows whatever the command left in number_of_up, starting from 0.
            this.txt_UpNom.Text = number_of_up.ToString();
        }
        //>>>>>>>>>>>>>>>>>>>      WRITE USER PROGRAM INFORMATION    <<<<<<<<<<<<<<<<<<<<<<<<
        private void btnWriteUserProgramInformation_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Clears the old error code before validating; if validation fails, the box stays
            // empty.
            SetStatus(txtErrUserProgram, "");
            Thread.Sleep(100);
            int err = 0;
            // The same single-character 1-to-3 rule as the read handler, applied to txt_UpNom. The
            // read handler fills that same box, so a value just read can be written back
            // unchanged.
            char[] validDigits = new char[] { '1', '2', '3' };
            if (txt_UpNom.Text.Length != 1 || txt_UpNom.Text.IndexOfAny(validDigits) == -1)
            {
                System.Windows.Forms.MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // After the check above, the text is "1", "2" or "3", so Convert.ToByte yields 1, 2 or
            // 3.
            byte number_of_up = Convert.ToByte(txt_UpNom.Text);
            TTRCommands ttrCommands = new TTRCommands();
            // Sends the number to the device; only err comes back.
            ttrCommands.WriteUserProgramsInformation(device, number_of_up, ref err);
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            // Rewrites the box with the converted number and then shows the error code, for every
            // code except the two early-return cases.
            txt_UpNom.Text = number_of_up.ToString();
            this.txtErrUserProgram.Text = err.ToString();
        }

        //>>>>>>>>>>      Finish Read,Write, Delete And Rename Specifications Of User Program <<<<<<<<<<<<<<<<<<<<<

        //>>>>>>>>>>      Start Write User Program Specification - 1395/7/24 <<<<<<<<<<<<<<<<<<<<<
        //>>>>>>>>>>>>>>>>>>      WRITE USER PROGRAM SPECIFICATION     <<<<<<<<<<<<<<<<<<<<<<<<
        private void btnWriteUserProgramSpecification_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The slot number comes from txtNOAPPRead, the same box the read handler uses. A slot
            // can therefore be read, edited in the boxes and written back.
            if (string.IsNullOrWhiteSpace(txtNOAPPRead.Text))
            {
                System.Windows.Forms.MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            char[] validDigits = new char[] { '1', '2', '3' };
            if (txtNOAPPRead.Text.Length != 1 || txtNOAPPRead.Text.IndexOfAny(validDigits) == -1)
            {
                System.Windows.Forms.MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // Size and start address must not be blank, and status must be exactly one character.
            // Name, date and time are not checked here and are sent as typed.
            if (string.IsNullOrWhiteSpace(txtReadSize.Text) || string.IsNullOrWhiteSpace(txtStartAdd.Text) || txtStatus.Text.Length != 1)
            {
                System.Windows.Forms.MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            int err = 0;
            string Name = txtReadName.Text;
            // The boxes are joined in the order the read handler slices them: year 4, month 2 and
            // day 2 characters, then hours, minutes and seconds at 2 each. Boxes filled by a read
            // rebuild the same 8- and 6-character strings. No padding is added, so a one-digit
            // month typed by hand makes the date one character shorter.
            string Date = txtReadDateY.Text + txtReadDateM.Text + txtReadDateD.Text;
            string Time = txtReadTimeH.Text + txtReadTimeM.Text + txtReadTimeS.Text;
            // Non-numeric text makes Convert throw FormatException, and a value too large for the
            // type throws OverflowException. This handler catches neither.
            Int64 Size = Convert.ToInt64(txtReadSize.Text);
            int ApplicationAddress = Convert.ToInt32(txtStartAdd.Text);
            // Convert.ToChar takes the single character that the check above guarantees.
            char Application_Status = Convert.ToChar(txtStatus.Text);
            // The validity value is always sent as 0; the number shown in txtXOR is not read back.
            byte Application_Validity = 0;

            TTRCommands ttrCommands = new TTRCommands();

            ttrCommands.WriteUserProgramsSpecification(device, Convert.ToByte(txtNOAPPRead.Text), Name, Size, Date, Time, ApplicationAddress,
             Application_Status, Application_Validity, ref err);
            // The error code is displayed before branching, so it is visible on every path.
            this.txtErrReadUserProgramSpecification.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                // On success, waits 70 ms and then runs btnReadAllUserProgramSpecification_Click
                // with the same sender and arguments to show what the device now holds.
                Thread.Sleep(70);
                btnReadAllUserProgramSpecification_Click(eventSender, eventArgs);
            }

        }
        //>>>>>>>>>>      Finish Write User Program Specification <<<<<<<<<<<<<<<<<<<<<

        //>>>>>>>>>>      Start  Properties of Hard Storage - 1395/7/22   <<<<<<<<<<<<<<<<<<<<<
        private void btnReadHardProperty_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Clears the error box and the three result boxes, then pauses 50 ms before the device
            // call.
            SetStatus(txtErrReadHardProperty, "");
            SetStatus(txtNOF, "");
            SetStatus(txtNOUC, "");
            SetStatus(txtReserved, "");
            Thread.Sleep(50);
            int err = 0;
            int NumberOfFile = 0;
            int NumberOfUserProgram = 0;
            string Reserved = "";
            TTRCommands ttrCommands = new TTRCommands();

            // ReadHardProperty fills NumberOfFile, NumberOfUserProgram and Reserved through ref
            // parameters.
            ttrCommands.ReadHardProperty(device, ref NumberOfFile, ref NumberOfUserProgram, ref Reserved, ref err);
            this.txtErrReadHardProperty.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            // These boxes are written for every code other than the two above. txtNOF and txtNOUC
            // are also written by btnReadFileProperty_Click, so whichever handler ran last sets
            // them.
            this.txtNOF.Text = NumberOfFile.ToString();
            this.txtNOUC.Text = NumberOfUserProgram.ToString();
            this.txtReserved.Text = Reserved;

        }
        //>>>>>>>>>>      Finish  Write,Read Name And Properties of Hard Storage  <<<<<<<<<<<<<<<<<<<<<

        //>>>>>>>>>>      Start  Properties of File - 1395/7/23   <<<<<<<<<<<<<<<<<<<<<
        private void btnReadFileProperty_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The empty table is handed to ReadFileProperty by ref. The command fills or replaces
            // it, and the result becomes the grid's data source.
            DataTable dt = new DataTable();
            int err = 0;
            int NumberFiles = 0;
            int NumberUserPrograms = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // The try covers both the device call and the grid binding. Any exception clears the
            // grid and shows the exception message.
            try
            {
                ttrCommands.ReadFileProperty(device, ref NumberFiles, ref NumberUserPrograms, ref dt, ref err);
                this.txtReadErrFileProperty.Text = err.ToString();
                if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                    return;
                }
                if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(err);
                    return;
                }
                // ERROR_MAX_NOF belongs to the Error_File set, unlike the response codes above,
                // and gets its own message.
                if (err == TTRCommands.Error_File.ERROR_MAX_NOF)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR_MAX_NOF" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Every code other than ErrNone stops here, so the counts and the grid are
                // replaced only after a successful read.
                if (err != TTRCommands.Error_Response.ErrNone)
                {
                    System.Windows.Forms.MessageBox.Show("خطا در  پایانه" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                this.txtNOF.Text = NumberFiles.ToString();
                this.txtNOUC.Text = NumberUserPrograms.ToString();
                // Binding replaces the previous table. The file handlers below read the Name and
                // MaxFileSize cells of the current row from this table.
                this.dgvReadFileProperty.DataSource = dt;
                // Columns are looked up by name, so the table must contain Name, Time, Date, "1st
                // Cl", No and Ver. If one is missing, the lookup yields null and the width
                // assignment throws into the catch below.
                this.dgvReadFileProperty.Columns["Name"].Width = 160;
                this.dgvReadFileProperty.Columns["Time"].Width = 75;
                this.dgvReadFileProperty.Columns["Date"].Width = 95;
                this.dgvReadFileProperty.Columns["1st Cl"].Width = 78;
                this.dgvReadFileProperty.Columns["No"].Width = 35;
                this.dgvReadFileProperty.Columns["Ver"].Width = 40;
            }
            catch (Exception ex)
            {
                // Clearing the data source removes rows from an earlier read. After a failure, the
                // file handlers then find no selected row and stop with their "no file selected"
                // message.
                this.dgvReadFileProperty.DataSource = null;
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        //>>>>>>>>>>      Finish  Read,Write, Delete And Rename File  <<<<<<<<<<<<<<<<<<<<<

        //>>>>>>>>>>      Start  Read,Write, Delete And Rename File  - 1395/7/23   <<<<<<<<<<<<<<<<<<<<<
        private void btnRenameFile_Click(System.Object eventSender, System.EventArgs eventArgs)
        {

            int err = 0;
            // Each file handler starts with this check. Without a selected row it shows a "no file
            // selected" box and returns; the file name itself is then taken from CurrentRow.
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            // The old name is taken untrimmed from the Name cell; Trim is applied only where the
            // name appears in messages.
            string old_name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            // InputBox returns an empty string when cancelled, and Trim also turns an all-space
            // entry into empty. In both cases the check below ends the handler without contacting
            // the device.
            string new_name = Microsoft.VisualBasic.Interaction.InputBox("نام جدید فایل را وارد نمایید", "", "", -1, -1).Trim();
            if (string.IsNullOrEmpty(new_name))
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();
            // Rename_File reports its outcome only through err.
            ttrCommands.Rename_File(device, old_name, new_name, ref err);
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            // Success shows a message and reloads the grid through btnReadFileProperty_Click so
            // that the new name appears.
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                System.Windows.Forms.MessageBox.Show("تغییر نام با موفقیت انجام شد", "توجه", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(eventSender, eventArgs);
                return;
            }
            // The Error_File codes are checked after success: a name already in use, a missing old
            // name and a rejected name length each get their own message.
            if (err == TTRCommands.Error_File.ERROR_REPETITIVE_FILE_NAME)
            {
                System.Windows.Forms.MessageBox.Show("موجود می باشد  " + new_name.Trim() + "  فایل" + Environment.NewLine + err.ToString() + "=کد خطا", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                System.Windows.Forms.MessageBox.Show("یافت نشد  " + old_name.Trim() + " فایل " + Environment.NewLine + err.ToString() + "=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            // The message states a 19-character limit. This handler does not check the length
            // before sending and relies only on the returned code.
            if (err == TTRCommands.Error_File.InvalidFileName_Len)
            {
                System.Windows.Forms.MessageBox.Show(" حداکثر تعداد کاراکتر مجاز برای نام فایل برابر با 19 کاراکتر می باشد" + Environment.NewLine + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }

            // Any remaining code falls through to a generic rename-failed message that shows the
            // number.
            System.Windows.Forms.MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در تغییر نام=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                           MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Deletes the selected file after confirmation, passing the row's MaxFileSize and the
        /// chkDeletePhysically choice to Delete_File. The whole body is inside a try, so any
        /// exception is reported and the grid is reloaded.
        /// </summary>
        private void btnDelFile_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                int err = 0;
                if (dgvReadFileProperty.SelectedRows.Count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                    return;
                }
                string name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
                // MaxFileSize comes from the same row. A missing column or a value that cannot be
                // converted throws here, and the outer catch reports it.
                int maxFileSize = Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["MaxFileSize"].Value);
                // Nothing is sent unless the user answers Yes; No ends the handler with no change.
                if (System.Windows.Forms.MessageBox.Show("آیا قصد حذف فایل مورد نظر را دارید؟" + Environment.NewLine + name.Trim() + " :نام فایل", "توجه",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    bool deletePhysically = chkDeletePhysically.Checked;
                    // Showing the wait label and calling Invalidate and Refresh paints it at once.
                    // Delete_File then blocks the UI thread, and no normal paint would be
                    // processed until it returns.
                    lblwait.Visible = true;
                    lblwait.Invalidate();
                    lblwait.Refresh();
                    TTRCommands ttrCommands = new TTRCommands();
                    ttrCommands.Delete_File(device, name, deletePhysically, maxFileSize, ref err);
                    // With no device, the label is hidden and the grid is left as it is.
                    if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                    {
                        System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                        return;
                    }
                    // After a stream write failure, a grid reload is still attempted before the
                    // label is hidden.
                    if (err == TTRCommands.Error_Response.Err_Stream_Write)
                    {
                        Msb_ErrConnection(err);
                        btnReadFileProperty_Click(eventSender, eventArgs);
                        lblwait.Visible = false;
                        return;
                    }
                    // None of the branches in this else-if chain returns, so control always
                    // continues to the reload and label hide at the end of the Yes block.
                    if (err == TTRCommands.Error_Response.ErrNone)
                    {
                        System.Windows.Forms.MessageBox.Show("حذف فایل با موفقیت انجام شد", "توجه", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                        btnReadFileProperty_Click(eventSender, eventArgs);
                    }
                    else
                    if (err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                    {
                        System.Windows.Forms.MessageBox.Show("باز می باشد  " + name.Trim() + "  فایل" + Environment.NewLine + err.ToString() + "=کد خطا", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                             MessageBoxDefaultButton.Button1);
                        btnReadFileProperty_Click(eventSender, eventArgs);
                        lblwait.Visible = false;
                    }
                    else
                    if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                    {
                        System.Windows.Forms.MessageBox.Show("یافت نشد  " + name.Trim() + " فایل " + Environment.NewLine + err.ToString() + "=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                             MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                    }
                    else
                    if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
                    {
                        System.Windows.Forms.MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                             MessageBoxDefaultButton.Button1);
                        btnReadFileProperty_Click(eventSender, eventArgs);
                        lblwait.Visible = false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                             MessageBoxDefaultButton.Button1);
                    }
                    // This runs after every branch of the chain above, including the not-found and
                    // generic cases that do not reload on their own.
                    btnReadFileProperty_Click(eventSender, eventArgs);
                    lblwait.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Shows the message of any exception, whether from reading the row, converting
                // MaxFileSize or the device call. It then reloads the grid and hides the wait
                // label so the label does not stay on screen.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(eventSender, eventArgs);
                lblwait.Visible = false;
            }
        }

        /// <summary>
        /// Empties the selected file after confirmation by calling Empty_File with the name from
        /// the current row. Only success reloads the grid.
        /// </summary>
        private void btnEmptyFile_Click(System.Object eventSender, System.EventArgs eventArgs)
        {

            int err = 0;
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            string name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            if (System.Windows.Forms.MessageBox.Show("آیا قصد خالی کردن محتویات فایل مورد نظر را دارید؟" + Environment.NewLine + name.Trim() + " :نام فایل", "توجه",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                TTRCommands ttrCommands = new TTRCommands();
                // The call blocks the UI thread, and unlike delete, no wait label is shown while
                // it runs.
                ttrCommands.Empty_File(device, name, ref err);
                if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                       MessageBoxDefaultButton.Button1);
                    return;
                }
                if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(err);
                    return;
                }
                // Only success reloads the grid; every error branch below returns and leaves the
                // grid as it was.
                if (err == TTRCommands.Error_Response.ErrNone)
                {
                    System.Windows.Forms.MessageBox.Show("خالی کردن فایل با موفقیت انجام شد", "توجه", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                    btnReadFileProperty_Click(eventSender, eventArgs);
                    return;
                }
                // The open-file, not-found and flash-read codes are checked in the same order as
                // in the delete handler.
                if (err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                {
                    System.Windows.Forms.MessageBox.Show("باز می باشد  " + name.Trim() + "  فایل" + Environment.NewLine + err.ToString() + "=کد خطا", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                {
                    System.Windows.Forms.MessageBox.Show("یافت نشد  " + name.Trim() + " فایل " + Environment.NewLine + err.ToString() + "=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
                {
                    System.Windows.Forms.MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                // Any other code ends with a generic message that shows the number.
                System.Windows.Forms.MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در خالی کردن فایل=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Replaces a device file's contents with the bytes of a local file the user picks. It
        /// times the transfer and lets the command report progress through lblFrom, lblTotal and
        /// progressBar1.
        /// </summary>
        private void btnWriteBulk_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            byte[] buffer = null;

            int err = 0;
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            string name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            if (System.Windows.Forms.MessageBox.Show("آیا قصد نوشتن  محتویات جدید برای فایل مورد نظر را دارید؟" + Environment.NewLine + name.Trim() + " :نام فایل", "توجه",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                TTRCommands ttrCommands = new TTRCommands();
                Stream myStream = null;
                // FilterIndex is 1-based, so 2 preselects the "All files (*.*)" entry rather than
                // the text filter.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.RestoreDirectory = true;
                Stopwatch stopWatch;
                // If the dialog is cancelled, the else branch returns without touching the device.
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // OpenFile opens the chosen file as a stream, but the bytes are read
                        // separately by ReadAllBytes from the path. The finally block closes the
                        // stream whether or not the read succeeds.
                        myStream = openFileDialog1.OpenFile();
                        if (myStream != null)
                        {
                            string FileSourcePath = openFileDialog1.FileName.ToString();
                            buffer = System.IO.File.ReadAllBytes(FileSourcePath);
                        }

                    }
                    catch (Exception ex)
                    {
                        // A read failure shows the exception message and returns before any
                        // contact with the device; finally still closes the stream.
                        System.Windows.Forms.MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);
                        return;
                    }
                    finally
                    {
                        if (myStream != null)
                        {
                            myStream.Close();
                        }
                    }
                }
                else
                {
                    return;
                }
                // Both timeouts come from the millisecond boxes and apply only to this TTRCommands
                // instance. Non-numeric text makes Convert.ToInt32 throw, and this handler does
                // not catch it.
                ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
                ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);
                // Clears both progress labels and pauses 50 ms before the transfer starts.
                SetStatus(lblFrom, "");
                SetStatus(lblTotal, "");
                Thread.Sleep(50);
                // The stopwatch covers only WriteFileBulk, so the dialogs and the local file read
                // are not counted.
                stopWatch = Stopwatch.StartNew();

                // The labels and the progress bar are passed by ref so that the command can update
                // them during the transfer.
                ttrCommands.WriteFileBulk(device, name, buffer, ref err, ref lblFrom, ref lblTotal, ref progressBar1);

                stopWatch.Stop();
                if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    System.Windows.Forms.MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                       MessageBoxDefaultButton.Button1);
                    return;
                }
                if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(err);
                    return;
                }

                if (err == TTRCommands.Error_Response.ErrNone)
                {
                    // Elapsed seconds are formatted with at most two decimals and no trailing
                    // zeros, so 12.3456 gives "12.35" and 4.0 gives "4".
                    double elapsed = stopWatch.Elapsed.TotalSeconds;
                    string elapsedStr = string.Format("{0:0.##}", elapsed);
                    Thread.Sleep(50);
                    // The grid is reloaded before the success box, so the updated file properties
                    // are already visible behind it.
                    btnReadFileProperty_Click(eventSender, eventArgs);
                    System.Windows.Forms.MessageBox.Show("نوشتن  فایل با موفقیت انجام شد" + Environment.NewLine + "مدت زمان : " + elapsedStr + " ثانیه ", "توجه",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                }
                else
                if (err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                {
                    System.Windows.Forms.MessageBox.Show("باز می باشد  " + name.Trim() + "  فایل" + Environment.NewLine + err.ToString() + "=کد خطا", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                {
                    System.Windows.Forms.MessageBox.Show("یافت نشد  " + name.Trim() + " فایل " + Environment.NewLine + err.ToString() + "=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
                {
                    System.Windows.Forms.MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + err.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                {
                    // Any other code ends with a generic write-failed message that shows the
                    // number.
                    System.Windows.Forms.MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در نوشتن  فایل=کد خطا ", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                }
            }
        }


        //>>>>>>>>>>      Finish  Read,Write, Delete And Rename File  <<<<<<<<<<<<<<<<<<<<<



        //>>>>>>>>>>      Start Creat Read File  - 1395/7/25   <<<<<<<<<<<<<<<<<<<<<
        private void btnReadDate_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Downloads the selected device file into an RFiles folder beside the running assembly
            // and then selects that file in Explorer.
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            string name = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            // Location is the full path of the executing assembly file, so GetDirectoryName gives
            // the folder that holds it.
            String strBaseAssemblyFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string CreatPath = strBaseAssemblyFolder + "\\RFiles";
            // Creates the RFiles folder on first use.
            if (!Directory.Exists(CreatPath))
            {
                Directory.CreateDirectory(CreatPath);
            }
            //create new file and save Data of Device:
            string path = CreatPath + "\\" + name.Trim();
            // If no local file has this name, it is read straight away; otherwise the user is
            // asked before the existing file is overwritten.
            if (!(File.Exists(path)))
            {
                // Read_data gets the untrimmed device name and the local path built from the
                // trimmed name. A false return ends the handler without a success message.
                bool ret = Read_data(name, path);
                if (!ret)
                {
                    return;
                }
                System.Windows.Forms.MessageBox.Show("Read Data Successfully" + Microsoft.VisualBasic.Constants.vbCrLf + "فایلی با نام" + Microsoft.VisualBasic.Constants.vbCrLf +
                    name.Trim().ToString() + Microsoft.VisualBasic.Constants.vbCrLf + "در مسیر" + Microsoft.VisualBasic.Constants.vbCrLf + CreatPath + Microsoft.VisualBasic.Constants.vbCrLf + "ایجاد شد");

                // Explorer's /select switch with the quoted path opens the folder with the file
                // highlighted. The quotes keep a path that contains spaces together as one
                // argument.
                string command = "/select, \"" + path + "\"";
                Process.Start("explorer.exe", command);
                return;

            }
            else
            {
                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("فایلی با نام" + Microsoft.VisualBasic.Constants.vbCrLf + name.Trim().ToString() + Microsoft.VisualBasic.Constants.vbCrLf + "در مسیر" + Microsoft.VisualBasic.Constants.vbCrLf +
                    CreatPath + Microsoft.VisualBasic.Constants.vbCrLf + "وجود دارد" + Microsoft.VisualBasic.Constants.vbCrLf + "آیا روی فایل موجود بازنویسی شود؟", "", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                // Answering No leaves the existing local file untouched and the handler does
                // nothing more.
                if (dlgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    bool ret = Read_data(name, path);
                    if (!ret)
                    {
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show("Read Data Successfully" + Microsoft.VisualBasic.Constants.vbCrLf + "فایلی با نام" + Microsoft.VisualBasic.Constants.vbCrLf +
                         name.Trim().ToString() + Microsoft.VisualBasic.Constants.vbCrLf + "در مسیر" + Microsoft.VisualBasic.Constants.vbCrLf + CreatPath + Microsoft.VisualBasic.Constants.vbCrLf + "ایجاد شد");
                    // Same ending as the first branch: the folder opens with the overwritten file
                    // selected.
                    string command = "/select, \"" + path + "\"";
                    Process.Start("explorer.exe", command);
                }
            }
        }
    }
}
