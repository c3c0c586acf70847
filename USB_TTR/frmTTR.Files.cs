/*
 * Manages files on the connected device through TTRCommands. It lists file properties in the grid,
 * renames, deletes and empties files, writes a local file into a device file, and reads a device
 * file to a local file. Each action creates a new TTRCommands, passes the shared device field and
 * gets an error code back by ref. Handlers check the no-device and stream-write codes first, then
 * map the remaining codes to dialogs. File actions take the file name from the grid's current row,
 * so the property list must be loaded first, and successful changes reload it by calling
 * btnReadFileProperty_Click directly.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HidSharp;
using Microsoft.VisualBasic;

namespace USB_TTR
{
    public partial class frmTTR : Form
    {
        /// <summary>
        /// Reads the device's hardware properties and shows NOF, NOUC and the reserved string in
        /// text boxes. The error code is shown before any check. Only the no-device and
        /// stream-write codes stop the handler; any other non-zero code still fills the boxes with
        /// whatever ReadHardProperty left in the ref variables.
        /// </summary>
        private void btnReadHardProperty_Click(System.Object sender, System.EventArgs e)
        {
            // The boxes are cleared first, so if the call fails early they stay empty instead of
            // showing values from an earlier read.
            SetStatus(txtErrReadHardProperty, "");
            SetStatus(txtNOF, "");
            SetStatus(txtNOUC, "");
            SetStatus(txtReserved, "");
            Thread.Sleep(50);

            int Err = 0, NOF = 0, NOUC = 0;
            string uReserved = "";

            TTRCommands ttrCommands = new TTRCommands();
            // Results come back only through the ref arguments, so the initial 0 and empty string
            // are what gets displayed if the call does not assign them.
            ttrCommands.ReadHardProperty(device, ref NOF, ref NOUC, ref uReserved, ref Err);

            txtErrReadHardProperty.Text = Err.ToString();

            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return;
            }

            txtNOF.Text = NOF.ToString();
            txtNOUC.Text = NOUC.ToString();
            txtReserved.Text = uReserved;
        }

        /// <summary>
        /// Loads the device's file table into dgvReadFileProperty. The rename, delete, empty, write
        /// and read handlers all rely on this grid for the selected file's name and sizes. Any
        /// exception in the try, including one from the column-width lines, clears the grid's data
        /// source and shows the exception text.
        /// </summary>
        private void btnReadFileProperty_Click(System.Object sender, System.EventArgs e)
        {
            DataTable dtbl = new DataTable();
            int Err = 0, NOF = 0, NOUC = 0;

            TTRCommands ttrCommands = new TTRCommands();
            try
            {
                // The device call is inside the try, so an exception thrown by it is handled by
                // the same catch that clears the grid.
                ttrCommands.ReadFileProperty(device, ref NOF, ref NOUC, ref dtbl, ref Err);
                txtReadErrFileProperty.Text = Err.ToString();

                if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (Err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(Err);
                    return;
                }
                // ERROR_MAX_NOF is tested before the general non-zero check so that it gets its
                // own message. Every other remaining code falls to the generic dialog below.
                if (Err == TTRCommands.Error_File.ERROR_MAX_NOF)
                {
                    System.Windows.Forms.MessageBox.Show("" + "ERROR_MAX_NOF" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // On any error other than ErrNone the handler returns before binding, so the grid
                // keeps showing the previously loaded table.
                if (Err != TTRCommands.Error_Response.ErrNone)
                {
                    System.Windows.Forms.MessageBox.Show("خطا در  پایانه" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                txtNOF.Text = NOF.ToString();
                txtNOUC.Text = NOUC.ToString();
                // The width lines below find columns by name. If one of these names is missing
                // from the bound columns, the indexer yields null and the Width access throws; the
                // catch then turns that into an empty grid.
                dgvReadFileProperty.DataSource = dtbl;

                dgvReadFileProperty.Columns["Name"].Width = 160;
                dgvReadFileProperty.Columns["Time"].Width = 75;
                dgvReadFileProperty.Columns["Date"].Width = 95;
                dgvReadFileProperty.Columns["1st Cl"].Width = 78;
                dgvReadFileProperty.Columns["No"].Width = 35;
                dgvReadFileProperty.Columns["Ver"].Width = 40;
            }
            catch (Exception ex)
            {
                dgvReadFileProperty.DataSource = null;
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Renames the selected device file to a name the user types in, and reloads the file list
        /// on success. Each known file error gets its own dialog naming the file. Unrecognised
        /// codes fall to the final branch, which shows only the code.
        /// </summary>
        private void btnRenameFile_Click(System.Object sender, System.EventArgs e)
        {
            int Err = 0;

            // Stops with an error dialog when no grid row is selected. The name is then taken from
            // the current row's Name cell.
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            string strSelectedFile = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            // InputBox returns an empty string when the user cancels. Trim also turns an all-blank
            // entry into an empty string, so both cases end the handler silently at the check
            // below.
            string strNewName = Interaction.InputBox("نام جدید فایل را وارد نمایید", "", "", -1, -1).Trim();

            if (string.IsNullOrEmpty(strNewName))
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();
            // The old name is sent exactly as it appears in the cell, untrimmed, while the new
            // name has been trimmed.
            ttrCommands.Rename_File(device, strSelectedFile, strNewName, ref Err);

            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return;
            }

            // On success the list is re-read by calling the property handler directly with the
            // same sender and event args.
            if (Err == TTRCommands.Error_Response.ErrNone)
            {
                System.Windows.Forms.MessageBox.Show("تغییر نام با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_REPETITIVE_FILE_NAME)
            {
                System.Windows.Forms.MessageBox.Show("موجود می باشد  " + strNewName.Trim() + "  فایل" + Environment.NewLine + Err.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                System.Windows.Forms.MessageBox.Show("یافت نشد  " + strSelectedFile.Trim() + " فایل " + Environment.NewLine + Err.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.InvalidFileName_Len)
            {
                System.Windows.Forms.MessageBox.Show(" حداکثر تعداد کاراکتر مجاز برای نام فایل برابر با 19 کاراکتر می باشد" + Environment.NewLine + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در تغییر نام=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Deletes the selected file after confirmation. It passes the row's MaxFileSize and the
        /// chkDeletePhysically state to Delete_File. The whole body is inside a try, so an error
        /// anywhere is reported, the list is reloaded and the wait label is hidden.
        /// </summary>
        private void btnDelFile_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                int Err = 0;

                if (dgvReadFileProperty.SelectedRows.Count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                string strSelectedFile = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
                // A missing or non-numeric MaxFileSize cell makes Convert.ToInt32 throw. That
                // lands in the catch before any device call is made.
                int MaxSize = System.Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["MaxFileSize"].Value);

                // Any answer other than Yes cancels before the device is touched.
                if (System.Windows.Forms.MessageBox.Show("آیا قصد حذف فایل مورد نظر را دارید؟" + Environment.NewLine + strSelectedFile.Trim() + " :نام فایل", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }
                bool Del = chkDeletePhysically.Checked;
                // Refresh forces an immediate repaint, so the wait label is actually drawn before
                // Delete_File blocks the UI thread. Without it, the label would appear only after
                // the call returns.
                lblwait.Visible = true;
                lblwait.Invalidate();
                lblwait.Refresh();

                TTRCommands ttrCommands = new TTRCommands();
                ttrCommands.Delete_File(device, strSelectedFile, Del, MaxSize, ref Err);

                if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    lblwait.Visible = false;
                    return;
                }

                // Even after a stream-write failure the list is reloaded, so the grid shows
                // whatever the device reports after the attempted delete.
                if (Err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(Err);
                    btnReadFileProperty_Click(sender, e);
                    lblwait.Visible = false;
                    return;
                }

                // None of these branches returns, so control always reaches the reload and
                // label-hiding tail after the chain, including for the generic error.
                if (Err == TTRCommands.Error_Response.ErrNone)
                {
                    System.Windows.Forms.MessageBox.Show("حذف فایل با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    lblwait.Visible = false;
                    btnReadFileProperty_Click(sender, e);
                }
                else if (Err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                {
                    System.Windows.Forms.MessageBox.Show("باز می باشد  " + strSelectedFile.Trim() + "  فایل" + Environment.NewLine + Err.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    btnReadFileProperty_Click(sender, e);
                    lblwait.Visible = false;
                }
                else if (Err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                {
                    System.Windows.Forms.MessageBox.Show("یافت نشد  " + strSelectedFile.Trim() + " فایل " + Environment.NewLine + Err.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    lblwait.Visible = false;
                }
                else if (Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
                {
                    System.Windows.Forms.MessageBox.Show("" + "data خطا در خواندن از فلش " + Environment.NewLine + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    btnReadFileProperty_Click(sender, e);
                    lblwait.Visible = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                // This is the common tail for every branch of the chain above. It reloads the list
                // and hides the wait label.
                btnReadFileProperty_Click(sender, e);
                lblwait.Visible = false;
            }
            catch (Exception ex)
            {
                // The catch also reloads the list and hides the label, so an exception never
                // leaves the wait label on screen.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
                lblwait.Visible = false;
            }
        }

        /// <summary>
        /// Empties the selected device file's contents after a Yes/No confirmation, and reloads the
        /// list only on success. Unlike delete, it shows no wait label and has no try/catch, so an
        /// exception from the grid or the device call leaves the handler.
        /// </summary>
        private void btnEmptyFile_Click(System.Object sender, System.EventArgs e)
        {
            int Err = 0;

            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            string strSelectedFile = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();

            if (System.Windows.Forms.MessageBox.Show("آیا قصد خالی کردن محتویات فایل مورد نظر را دارید؟" + Environment.NewLine + strSelectedFile.Trim() + " :نام فایل", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            bool Del = chkDeletePhysically.Checked;

            TTRCommands ttrCommands = new TTRCommands();
            // Only the file name is sent. The chkDeletePhysically value read above is not passed
            // to Empty_File.
            ttrCommands.Empty_File(device, strSelectedFile, ref Err);


            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return;
            }

            if (Err == TTRCommands.Error_Response.ErrNone)
            {
                System.Windows.Forms.MessageBox.Show("خالی کردن فایل با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                System.Windows.Forms.MessageBox.Show("باز می باشد  " + strSelectedFile.Trim() + "  فایل" + Environment.NewLine + Err.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                System.Windows.Forms.MessageBox.Show("یافت نشد  " + strSelectedFile.Trim() + " فایل " + Environment.NewLine + Err.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                System.Windows.Forms.MessageBox.Show("" + "data خطا در خواندن از فلش " + Environment.NewLine + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در خالی کردن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Writes the bytes of a user-chosen local file into the selected device file after
        /// confirmation. WriteFileBulk receives the progress labels and progress bar by ref and
        /// updates them itself. Elapsed time is reported only on success.
        /// </summary>
        private void btnWriteBulk_Click(System.Object sender, System.EventArgs e)
        {
            byte[] dataToWrite = null;
            int Err = 0;

            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            string strSelectedFile = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();

            if (System.Windows.Forms.MessageBox.Show("آیا قصد نوشتن  محتویات جدید برای فایل مورد نظر را دارید؟" + Environment.NewLine + strSelectedFile.Trim() + " :نام فایل", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            TTRCommands ttrCommands = new TTRCommands();
            Stream StreamFile = null;
            var ofd = new OpenFileDialog();
            ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects "All files (*.*)" rather than the txt
            // filter.
            ofd.FilterIndex = 2;
            // RestoreDirectory makes the dialog put the process's current directory back after it
            // closes, so later relative paths are unaffected.
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The stream opened by the dialog is only checked for null. The bytes are read
                    // separately by path with File.ReadAllBytes, and the finally block closes the
                    // stream whether or not the read succeeds.
                    StreamFile = ofd.OpenFile();
                    if (StreamFile != null)
                    {
                        string FilePath = ofd.FileName.ToString();
                        dataToWrite = File.ReadAllBytes(FilePath);
                        int Len = dataToWrite.Length;
                        string[] path = FilePath.Split('\\');
                    }
                }
                catch (Exception ex)
                {
                    // A read failure ends the handler before any device call. Cancelling the
                    // dialog ends it at the else branch below.
                    System.Windows.Forms.MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);
                    return;
                }
                finally
                {
                    if (StreamFile != null)
                    {
                    StreamFile.Close();
                    }
                }
            }
            else
            {
                return;
            }

            // The progress labels are cleared before the transfer so they show only this write's
            // progress.
            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            Thread.Sleep(50);


            // The stopwatch covers only WriteFileBulk, so the confirmation dialog, the file picker
            // and the disk read are not included in the reported time.
            Stopwatch stopWatch = Stopwatch.StartNew();
            ttrCommands.WriteFileBulk(device, strSelectedFile, dataToWrite, ref Err, ref lblFrom, ref lblTotal, ref progressBar1);
            stopWatch.Stop();


            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return;
            }
            // The elapsed seconds are formatted with "0.##", which keeps at most two decimals and
            // drops trailing zeros: 12.3456 becomes "12.35" and 4.0 becomes "4".
            if (Err == TTRCommands.Error_Response.ErrNone)
            {
                // Get elapsed time in seconds
                double elapse = stopWatch.Elapsed.TotalSeconds;
                // Format Text
                string elapsedStr = string.Format("{0:0.##}", elapse);

                // Pause briefly to allow UI update
                Thread.Sleep(50);
                // The list is reloaded before the success dialog, so the grid behind the dialog
                // already shows the file's updated properties.
                btnReadFileProperty_Click(sender, e);
                // Show elapsed time
                System.Windows.Forms.MessageBox.Show("نوشتن  فایل با موفقیت انجام شد" + Environment.NewLine + "مدت زمان : " + elapsedStr + " ثانیه ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                System.Windows.Forms.MessageBox.Show("باز می باشد  " + strSelectedFile.Trim() + "  فایل" + Environment.NewLine + Err.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                System.Windows.Forms.MessageBox.Show("یافت نشد  " + strSelectedFile.Trim() + " فایل " + Environment.NewLine + Err.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                System.Windows.Forms.MessageBox.Show("" + "data خطا در خواندن از فلش " + Environment.NewLine + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            else
            {
                System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در نوشتن  فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Saves the selected device file into an RFiles folder next to the running assembly, using
        /// the trimmed grid name as the file name, then opens Explorer with the file selected. If a
        /// local file with that name already exists, the user is asked first; answering No leaves
        /// it untouched and reads nothing.
        /// </summary>
        private void btnReadDate_Click(System.Object sender, System.EventArgs e)
        {
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            string strFileName = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();

            // GetExecutingAssembly().Location is this program's assembly path, so the folder sits
            // beside the executable. It is created on first use.
            string strSelectedPath2 = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\RFiles";
            if (!Directory.Exists(strSelectedPath2))
            {
                Directory.CreateDirectory(strSelectedPath2);
            }
            var filepath = strSelectedPath2 + @"\" + strFileName.Trim();

            if (!File.Exists(filepath))
            {
                // Read_data shows its own error dialogs, so a false result here just ends the
                // handler without another message.
                bool Read_ok = Read_data(strFileName, filepath);

                if (Read_ok == false)
                {
                    return;
                }
                MessageBox.Show("Read Data Successfully" + "\r\n" + @"فایلی با نام" + "\r\n" + strFileName.Trim().ToString() + "\r\n" + @"در مسیر" + "\r\n" + strSelectedPath2 + "\r\n" + "ایجاد شد");
                // Explorer's /select switch opens the containing folder and highlights the file.
                // The quotes keep a path with spaces as one argument.
                string argument = "/select, \"" + filepath + "\"";
                System.Diagnostics.Process.Start("explorer.exe", argument);
            }
            else
            {
                {
                    if (MessageBox.Show(@"فایلی با نام" + "\r\n" + strFileName.Trim().ToString() + "\r\n" + @"در مسیر" + "\r\n" + strSelectedPath2 + "\r\n" + "وجود دارد" + "\r\n" + "آیا روی فایل موجود بازنویسی شود؟", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        bool Read_ok = Read_data(strFileName, filepath);

                        if (Read_ok == false)
                        {
                            return;
                        }
                        MessageBox.Show("Read Data Successfully" + "\r\n" + @"فایلی با نام" + "\r\n" + strFileName.Trim().ToString() + "\r\n" + @"در مسیر" + "\r\n" + strSelectedPath2 + "\r\n" + "ایجاد شد");
                        string argument = "/select, \"" + filepath + "\"";
                        System.Diagnostics.Process.Start("explorer.exe", argument);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the device file strSelectedField into strFilePath. The current grid row's Size
        /// cell is used as the byte count, so the caller must have that file's row current, as
        /// btnReadDate_Click does. The method returns true only after the local file is written.
        /// Every error path shows a dialog and returns false before the local file is created or
        /// changed.
        /// </summary>
        private bool Read_data(string strSelectedField, string strFilePath)
        {
            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            Thread.Sleep(50);

            string DataStr = "";
            int fileSize = System.Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["Size"].Value);
            byte[] dataOutput = null;
            int Err = 0;


            TTRCommands ttrCommands = new TTRCommands();
            Stopwatch stopWatch = Stopwatch.StartNew();

            // The checkbox chooses the overload that updates the progress labels and bar during
            // the transfer. The other overload takes no controls.
            if (chkUpdateLbl.Checked == true)
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, (long)fileSize, ref dataOutput, ref Err, ref lblFrom, ref lblTotal, ref progressBar1);
            }
            else
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, (long)fileSize, ref dataOutput, ref Err);
            }
            stopWatch.Stop();


            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return false;
            }

            // Only the success branch falls through to the file write below. Every other branch
            // returns false.
            if (Err == TTRCommands.Error_Response.ErrNone)
            {
                // ISO-8859-1 maps each byte from 0 to 255 to the character with the same code, and
                // the writer below uses the same encoding, so the bytes come back out unchanged.
                // For example, byte 0xE9 becomes 'é' and is written back as 0xE9.
                DataStr = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(dataOutput);


                // Get elapsed time in seconds
                double elapse = stopWatch.Elapsed.TotalSeconds;
                // Format Text
                string elapsedStr = string.Format("{0:0.##}", elapse);
                // Show elapsed time

                System.Windows.Forms.MessageBox.Show(@"خواندن  فایل با موفقیت انجام شد" + Environment.NewLine + "مدت زمان : " + elapsedStr + " ثانیه ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                System.Windows.Forms.MessageBox.Show("خطا  فایل مورد نظر باز می باشد. دوباره سعی شود");
                return false;
            }
            else if (Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                System.Windows.Forms.MessageBox.Show("خطا در خواندن کلاستر");
                return false;
            }
            else if (Err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                System.Windows.Forms.MessageBox.Show("EOF before retching to end of file");
                return false;
            }
            else if (Err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                System.Windows.Forms.MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return false;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            // The file is created or truncated, then written with append set to false. ISO-8859-1
            // has no byte-order mark, so the file holds exactly the received bytes.
            File.Create(strFilePath).Close();
            StreamWriter sw = new StreamWriter(strFilePath, false, Encoding.GetEncoding("ISO-8859-1"));
            sw.Write(DataStr);
            // Close flushes the writer's buffer. Without it, the end of the data could stay
            // unwritten.
            sw.Close();

            return true;
        }

        /// <summary>
        /// Does the same job as Read_data, but it finds the byte count in the freshly reloaded
        /// table by file name rather than from the current row. It shows no success dialog, and
        /// every error message includes the file name. The sender and event args are only forwarded
        /// to the property reload.
        /// </summary>
        private bool Read_data2(string strSelectedField, string strFilePath, object sender, System.EventArgs e)
        {
            btnReadFileProperty_Click(sender, e);
            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            Thread.Sleep(50);

            // The as-cast yields null when the grid's source was cleared, for example by the
            // reload's catch. The loop is then skipped and the length stays 0.
            DataTable dt = dgvReadFileProperty.DataSource as DataTable;
            int RecvFilePropertyCounter = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {

                    // ItemArray is indexed by column position. The match therefore depends on the
                    // column order of the table built by ReadFileProperty: position 1 is compared,
                    // after Trim, with the name exactly as passed, and position 3 becomes the
                    // length. The first match wins.
                    if (dt.Rows[i].ItemArray[1].ToString().Trim() == strSelectedField)
                    {
                        RecvFilePropertyCounter = System.Convert.ToInt32(dt.Rows[i].ItemArray[3]);
                        break;
                    }
                }
            }
            string DataStr = "";
            byte[] dataOutput = null;
            int Err = 0;


            TTRCommands ttrCommands = new TTRCommands();
            Stopwatch stopWatch = Stopwatch.StartNew();

            if (chkUpdateLbl.Checked == true)
            {
                // When no row matched, RecvFilePropertyCounter is still 0 and is passed as the
                // requested length.
                ttrCommands.ReadFileBulk(device, strSelectedField, (long)RecvFilePropertyCounter, ref dataOutput, ref Err, ref lblFrom, ref lblTotal, ref progressBar1);
            }
            else
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, (long)RecvFilePropertyCounter, ref dataOutput, ref Err);
            }
            stopWatch.Stop();


            if (Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                System.Windows.Forms.MessageBox.Show("" + "No device selected" + Environment.NewLine + "Error code :" + Err.ToString() + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Err);
                return false;
            }

            // On success the data is only decoded here. No dialog is shown, and control falls
            // through to the file write.
            if (Err == TTRCommands.Error_Response.ErrNone)
            {
                DataStr = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(dataOutput);


                // Get elapsed time in seconds
                double elapse = stopWatch.Elapsed.TotalSeconds;
                // Format Text
                string elapsedStr = string.Format("{0:0.##}", elapse);
            }
            else if (Err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                System.Windows.Forms.MessageBox.Show("خطا  فایل مورد نظر باز می باشد. دوباره سعی شود" + Environment.NewLine + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                System.Windows.Forms.MessageBox.Show("خطا در خواندن کلاستر" + Environment.NewLine + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (Err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                System.Windows.Forms.MessageBox.Show("EOF before retching to end of file" + Environment.NewLine + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (Err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                System.Windows.Forms.MessageBox.Show("خطا در مقدار پارامترهای ورودی" + Environment.NewLine + "نام فایل : " + strSelectedField);
                return false;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("" + Err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا " + Environment.NewLine + "نام فایل : " + strSelectedField + "", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            // The write works as in Read_data: the file is created or truncated and written in
            // ISO-8859-1, and the writer is closed so that all the data is flushed.
            File.Create(strFilePath).Close();
            StreamWriter sw = new StreamWriter(strFilePath, false, Encoding.GetEncoding("ISO-8859-1"));
            sw.Write(DataStr);
            sw.Close();

            return true;
        }
    }
}
