/*
 * Windows Forms handlers that drive a USB device through TTRCommands, each building a fresh
 * TTRCommands, making one or more calls that return a result code by ref, and branching on it. A
 * self-test wipes the device's files, creates test files, writes a local test data file into some
 * of them, reads them back and compares MD5 hashes. Other handlers read a status file, read and
 * write LCD contrast, set the real-time clock, read or delete stored reports, and read the device
 * model on worker threads that update the UI through SetText and SetLabel. They share the device
 * handle, the report array rep, and the file-property and report grids. Most branches treat
 * ErrNone as success, ERROR_DeviceSelected as "no device selected", and pass Err_Stream_Write to
 * Msb_ErrConnection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel; 
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Linq;

namespace USB_TTR
{
    public partial class Test_Arm : Form
    {
        /// <summary>
        /// Delegate with the same signature as SetText, so SetText can pass itself to
        /// Control.Invoke when called from a worker thread.
        /// </summary>
        private delegate void SetTextCallback(TextBox textBox, string text);
        /// <summary>
        /// Delegate with the same signature as SetLabel, used the same way for label updates from
        /// worker threads.
        /// </summary>
        private delegate void SetLabelCallback(Label label, string text);
        /// <summary>
        /// Runs the flash self-test as a strict chain in which every step returns bool and the
        /// first false ends the handler, so later steps only run after all earlier ones succeeded.
        /// Order matters: the device size is read before anything is deleted, the device is wiped
        /// before files are created, and each file is written before it is verified.
        /// </summary>
        private void btnAutoCheck_Click(object sender, EventArgs e)
        {
            // Every test file is created with this fixed size, 0x100000 = 1,048,576 bytes,
            // whatever size the device reports; the device size only decides whether the extra
            // round of files runs.
            int d_flash_size = 0x100000;
            SetStatus(txtDFlashSize, "");
            Thread.Sleep(50);
            // Asks for confirmation before anything is done; any answer other than Yes leaves the
            // device untouched.
            if (MessageBox.Show("تمامی فایل ها حذف خواهند شد آیا ادامه می دهید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            // Get_Dflash_Size returns 0 after showing its own error message, so 0 is the stop
            // signal here; a device that answers ErrNone with a size of 0 also stops the test.
            int device_d_flash_size = Get_Dflash_Size();
            txtDFlashSize.Text = device_d_flash_size.ToString();
            if (device_d_flash_size == 0) 
            {
                return;
            }
            // The wipe must succeed first, so that create_File does not meet files left over from
            // an earlier run.
            if (KillAllFiles(sender, e) == false)
            {
                return;
            }
            // test1 and test2 are created and filled with the local test data; both must exist
            // before either is verified.
            if (create_File("test1", d_flash_size, true, sender, e) == false)
            {
                return;
            }
            if (create_File("test2", d_flash_size, true, sender, e) == false)
            {
                return;
            }
            // Each verify reads the device file back and compares it with the local test data;
            // only the second call passes true for showInExplore.
            if (verify("test1", false, sender, e) == false)
            {
                return;
            }
            if (verify("test2", true, sender, e) == false)
            {
                return;
            }
            // Strict comparison against 0x800000 = 8,388,608 bytes: a device reporting exactly
            // 8,388,608 skips this round. Inside it test3 to test8 are only created, with
            // write_To_File false, and test9 and test10 are also filled with data and verified, so
            // the ten calls request 10 × 1,048,576 = 10,485,760 bytes in total.
            if (device_d_flash_size > 0x800000)
            {
                if (create_File("test3", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                if (create_File("test4", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                if (create_File("test5", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                if (create_File("test6", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                if (create_File("test7", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                if (create_File("test8", d_flash_size, false, sender, e) == false)
                {
                    return;
                }
                // A failure on test9 or test10 shows a second error box on top of the one
                // create_File already showed.
                if (create_File("test9", d_flash_size, true, sender, e) == false)
                {
                    MessageBox.Show("خطا در آی سی شماره 2 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (create_File("test10", d_flash_size, true, sender, e) == false)
                {
                    MessageBox.Show("خطا در آی سی شماره 2 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (verify("test9", false , sender, e) == false)
                {
                    return;
                }
                if (verify("test10", true , sender, e) == false)
                {
                    return;
                }
            }
            // The test files stay on the device unless the user answers Yes; the result of this
            // last KillAllFiles is not checked.
            if (MessageBox.Show("آیا مایلید فایل های تستی را حذف کنید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            KillAllFiles(sender, e);
        }
        /// <summary>
        /// Reads the device's data-flash size. It returns the size only on ErrNone; every other
        /// code shows a message and returns 0, which callers treat as failure.
        /// </summary>
        private int Get_Dflash_Size()
        {
            Thread.Sleep(100);
            Int32 err = 0;
            Int32 dflashsize = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // The size and the result code both come back by ref.
            ttrCommands.ReadDFlashSize(device, ref dflashsize, ref err);
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return dflashsize;
            }
            // The three failure branches differ only in the message shown: no device selected, a
            // connection message from Msb_ErrConnection for a stream-write error, or a generic
            // message that includes the numeric code.
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return 0;
            }
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return 0;
            }
            else
            {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا درخواندن سایز بافر=کد خطا " , "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return 0;
            }
        }
        /// <summary>
        /// Checks one device file against the local test data. It reads the file into RFiles under
        /// the same name, hashes both files with MD5 and compares the hashes byte by byte. It
        /// returns false without a message when the test data file is missing or the read fails,
        /// and otherwise shows a message with the outcome.
        /// </summary>
        private bool verify(string fileName, bool showInExplore, object sender, EventArgs e)
        {
            bool verify = false;
            // RFiles sits next to the running assembly and is created on first use, so both the
            // test data path and the read-back path resolve inside it.
            string AppRFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\RFiles";
            if (!Directory.Exists(AppRFile))
            {
                Directory.CreateDirectory(AppRFile);
            }

            string test_data_path = AppRFile + "\\test data.txt";
            string file_data_path = AppRFile + "\\" + fileName;
            // Without the local reference file there is nothing to compare against, so the check
            // fails before the device is contacted.
            if (!File.Exists(test_data_path))
            {
                return false;
            }
            // Read_data2 receives the device file name and file_data_path, the same local path
            // that is hashed below.
            if (Read_data2(fileName, file_data_path, sender, e) == false)
            {
                return false;
            }
            // One MD5 instance hashes the two streams one after the other, and the first hash is
            // taken from md5.Hash before the second ComputeHash runs.
            using (var md5 = new MD5CryptoServiceProvider())
            { using (var stream = new FileStream(test_data_path, FileMode.Open, FileAccess.Read))
                {
                    md5.ComputeHash(stream);
                    var file1md5 = md5.Hash;

                    using (var stream2 = new FileStream(file_data_path, FileMode.Open, FileAccess.Read))
                    {
                        md5.ComputeHash(stream2);
                        var file2md5 = md5.Hash;
                        int i = 0;
                        // The loop leaves i at the first differing index, or at the hash length
                        // when all bytes match. For example, a mismatch at byte 3 stops with i =
                        // 3, which differs from 16, so the file is reported as wrong.
                        for (i = 0; i < file1md5.Length; ++i) 
                        {
                            if (file1md5[i] != file2md5[i])
                            {
                                break;
                            }
                        }
                        if (i == file1md5.Length)
                        {
                            MessageBox.Show("صحیح می باشد  " + fileName + "  محتویات فایل ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            verify = true;
                        }
                        else
                        {
                            MessageBox.Show("نادرست  می باشد " + fileName + "  محتویات فایل ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            verify = false;
                        }
                    }
                }
            }
            return verify;
        }

        /// <summary>
        /// Creates a device file of the given size and, when write_To_File is true, writes the
        /// whole local test data file into it. It returns true only when the creation, and the
        /// write if one was requested, both succeed. The file-property view is refreshed after
        /// creation and again at the end, so the grid shows the new file.
        /// </summary>
        private bool create_File(string fileName, int size,  bool write_To_File,  object sender, EventArgs e)
        {

            string AppRFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\RFiles";
            if (!Directory.Exists(AppRFile))
            {
                Directory.CreateDirectory(AppRFile);
            }
            string test_data_path = AppRFile + "\\test data.txt";
            // Checked before the device is contacted, even when write_To_File is false and the
            // data would not be used.
            if (!File.Exists(test_data_path))
            {
                MessageBox.Show("یافت نشد  " + test_data_path + " فایل ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            int errNum = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // The timeouts are parsed from the text boxes; Convert.ToInt32 throws on non-numeric
            // text, and nothing in this method catches it.
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
            ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);

            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            Thread.Sleep(50);
            // The name is trimmed for creation but passed untrimmed to WriteFileBulk below, so
            // callers pass names without surrounding spaces.
            ttrCommands.Create_File(device, fileName.Trim(), size, ref errNum);
            if (errNum == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errNum.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (errNum == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(errNum);
                return false;
            }
            // Only ErrNone continues; any other code shows the creation error with its number and
            // returns false.
            if (errNum == TTRCommands.Error_Response.ErrNone)
            {
                Thread.Sleep(50);
                btnReadFileProperty_Click(sender, e);
                // The whole test data file is loaded into memory and sent in one WriteFileBulk
                // call, which reports progress through lblFrom, lblTotal and progressBar1, passed
                // by ref.
                if (write_To_File)
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(test_data_path);
                    ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);
                    ttrCommands.ReadTimeOut = Convert.ToInt32(txtReadTimeOut_ms.Text);

                    SetStatus(lblFrom, "");
                    SetStatus(lblTotal, "");
                    Thread.Sleep(50);
                    // Any non-zero code after the write counts as failure here, rather than a
                    // comparison with ErrNone.
                    ttrCommands.WriteFileBulk(device, fileName, bytes, ref errNum, ref lblFrom, ref lblTotal, ref progressBar1);
                    if (errNum != 0)
                    {
                        MessageBox.Show(errNum.ToString() + " " + Environment.NewLine + "خطا در نوشتن فایل تستی=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
                Thread.Sleep(50);
                btnReadFileProperty_Click(sender, e);
                return true;
            }
            else
            {
                MessageBox.Show(errNum.ToString() + " " + Environment.NewLine + "خطا در ایجاد فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
        /// <summary>
        /// Deletes every file on the device. It first calls btnReadFileProperty_Click and then
        /// counts the grid rows, so the count reflects that call; an empty grid returns true
        /// without contacting the device again.
        /// </summary>
        private bool KillAllFiles(object sender, EventArgs e)
        {
            bool Result = true;
            btnReadFileProperty_Click(sender, e);
            Thread.Sleep(50);
            if (dgvReadFileProperty.Rows.Count > 0)
            {
                Result = Delete_All_Files(sender, e);
            }
            return Result;
        }
        /// <summary>
        /// Deletes each file listed in dgvReadFileProperty, one device command per row, then sends
        /// WriteHardProperty with both values 0. The first error from any step shows a message,
        /// hides the wait label and returns false, and most of these branches also refresh the
        /// listing. It returns true only when every delete and the final command return ErrNone.
        /// </summary>
        private bool Delete_All_Files(object sender, EventArgs e)
        {
            bool Result = false;
            int errNum = 0;
            // Invalidate plus Refresh paints the wait label at once; the loop below runs on the UI
            // thread and keeps the message loop busy until it ends.
            lblwait.Visible = true;
            lblwait.Invalidate();
            lblwait.Refresh();
            TTRCommands ttrCommands = new TTRCommands();
            try
            {
                // Each row supplies the file name from the Name column and the size from the
                // MaxFileSize column. A null cell value or a non-numeric size throws, the catch
                // below reports it, and Result stays false.
                foreach (DataGridViewRow row in dgvReadFileProperty.Rows)
                {
                    string file_name = row.Cells["Name"].Value.ToString();
                    // The physical-delete choice is read from the checkbox for each row, so every
                    // file in one run is deleted the same way.
                    int fileSize = Convert.ToInt32(row.Cells["MaxFileSize"].Value);
                    bool physically = chkDeletePhysically.Checked;
                    ttrCommands.Delete_File(device, file_name, physically, fileSize, ref errNum);
                    if (errNum == TTRCommands.Error_Response.ERROR_DeviceSelected)
                    {
                        MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errNum.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        lblwait.Visible = false;
                        return false;
                    }
                    else if (errNum == TTRCommands.Error_Response.Err_Stream_Write)
                    {
                        Msb_ErrConnection(errNum);
                        lblwait.Visible = false;
                        btnReadFileProperty_Click(sender, e);
                        return false;
                    }
                    else if (errNum != TTRCommands.Error_Response.ErrNone)
                    {
                        if (errNum == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                        {
                            MessageBox.Show("باز می باشد  " + file_name.Trim() + "  فایل" + Environment.NewLine + errNum.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return false;
                        }
                        else if (errNum == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                        {
                            MessageBox.Show("یافت نشد  " + file_name.Trim() + " فایل " + Environment.NewLine + errNum.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return false;
                        }
                        else if (errNum == TTRCommands.Error_File.ERROR_READ_DFLASH)
                        {
                            MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + errNum.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return false;
                        }
                        else
                        {
                            MessageBox.Show(errNum.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return false;

                        }
                    }
                }
                // The wait label is hidden before the listing is refreshed, so a failure in the
                // final command below does not leave it showing.
                lblwait.Visible = false;
                Thread.Sleep(50);
                btnReadFileProperty_Click(sender, e);
                int old_check = 0; int new_check = 0;
                // Sent only after all per-file deletes succeeded, with 0 for both old_check and
                // new_check.
                ttrCommands.WriteHardProperty(device, old_check, new_check, ref errNum);
                if (errNum == TTRCommands.Error_Response.ErrNone)
                {
                    MessageBox.Show("حذف  فایل ها با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    btnReadFileProperty_Click(sender, e);
                }
                else if (errNum == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errNum.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (errNum == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(errNum);
                    return false;
                }
                else
                {
                    MessageBox.Show(errNum.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Reached only through the ErrNone branch, because every other branch above
                // returns false.
                Result = true;

            }
            catch (Exception ex)
            {
                // Any exception in the loop or the final command is shown as its message; Result
                // is still false here.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
            }
            return Result;
        }


        /// <summary>
        /// Reads the device's status.txt through ErrorsOffStatus and shows its date, time,
        /// character and error values. The file's size comes from the file-property table, so the
        /// listing is refreshed first and the handler stops unless txtReadErrFileProperty then
        /// reads "0".
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
            {
                return;
            }
            string OFFSTS_FILE_NAME = "status.txt";

            string offStsDate = "";
            string offStsTime = "";
            string offStsCharacter = "";
            int Errors_Err = 0;
            int Blue_Err = 0;
            int FileS_Err = 0;
            int RTC_Err = 0;
            int USB_LowPower_Err = 0;

            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);

            SetStatus(txtErrorsErr, "");
            SetStatus(txtErrChar, "");
            SetStatus(txtBlueErr, "");
            SetStatus(txtFileErr, "");
            SetStatus(txtRTCErr, "");
            SetStatus(txtLowPowerError, "");
            Thread.Sleep(50);
            int file_size = 0;
            // The grid's DataSource is used as a DataTable: column 1 holds the file name (trimmed
            // before comparing) and column 3 the size. The first matching row wins.
            DataTable dt = dgvReadFileProperty.DataSource as DataTable;
            bool find = false;
            if (dt.Rows.Count > 0)
            {
                               
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (dt.Rows[i].ItemArray[1].ToString().Trim() == OFFSTS_FILE_NAME)
                    {
                        file_size = Convert.ToInt32(dt.Rows[i].ItemArray[3]);
                        find = true;
                        break;

                    }
                }
            }
            if (!find)
            {
                MessageBox.Show(OFFSTS_FILE_NAME + " خطا در یافتن فایل    ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // A status file of size 0 exists but holds nothing to read, so the device is not
            // asked.
            if (file_size == 0)
            {
                MessageBox.Show("اطلاعات مورد نظر در فایل یافت نشد ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // All results come back by ref. Errors_Err is both shown in its own text box and used
            // below as the result code of the whole call.
            ttrCommands.ErrorsOffStatus(device, OFFSTS_FILE_NAME, file_size, ref offStsCharacter, ref offStsDate, ref offStsTime, ref Errors_Err, ref Blue_Err,
                ref FileS_Err, ref RTC_Err, ref USB_LowPower_Err);
            txtErrDate.Text = offStsDate;
            txtErrTime.Text = offStsTime;
            txtErrChar.Text = offStsCharacter.ToString();
            txtErrorsErr.Text = Errors_Err.ToString();
            txtBlueErr.Text = Blue_Err.ToString();
            txtFileErr.Text = FileS_Err.ToString();
            txtRTCErr.Text = RTC_Err.ToString();
            txtLowPowerError.Text = USB_LowPower_Err.ToString();

            // ErrNone ends quietly with the values already shown. Known device and file codes each
            // get a specific message, and any other code falls through to the generic read error
            // after the chain.
            if (Errors_Err == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            else if (Errors_Err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + Errors_Err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (Errors_Err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(Errors_Err);
                return;
            }
            else if (Errors_Err == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                return;
            }
            else if (Errors_Err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return;
            }
            else if (Errors_Err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return;
            }
            else if (Errors_Err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return;
            }
            MessageBox.Show(Errors_Err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        private void gbLCDBacklight_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reads the LCD contrast into nudContrast only on ErrNone. The raw code is always shown in
        /// txtErrContrast, and codes other than the three handled here show no message.
        /// </summary>
        private void btnReadSettings_Click(object sender, EventArgs e)
        {
            Int32 err = 0, lCDContrast = 0;
            SetStatus(nudContrast, "");
            SetStatus(txtErrContrast, "");
            Thread.Sleep(50);
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Read_LCD_Contrast(device, ref lCDContrast, ref err);
            txtErrContrast.Text = err.ToString();

            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                nudContrast.Text = lCDContrast.ToString();
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

        }
        /// <summary>
        /// Writes the contrast currently selected in nudContrast and shows the raw result code in
        /// txtErrContrast. ErrNone returns quietly; the other codes each show a message box, with a
        /// generic error message for any code not listed.
        /// </summary>
        private void btnWriteSettings_Click(object sender, EventArgs e)
        {
            SetStatus(txtErrUniqueID, "");
            SetStatus(txtErrBeforeUniqueID, "");
            Thread.Sleep(50);
            Int32 err = 0;
            // nudContrast.Value is a decimal; Convert.ToInt32 rounds it, which has no effect for
            // the whole-number values the control normally holds.
            Int32 ContrastToWrite = Convert.ToInt32(nudContrast.Value);
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Write_LCD_Contrast(device, ContrastToWrite, ref err);
            txtErrContrast.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("دستگاهی انتخاب نشده است!" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در بایت های امنیت" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            MessageBox.Show("خطا درنوشتن شماره منحصر بفرد دستگاه" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        private void GroupBox1_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reselects the device by USB_HID_Name, which refreshes the shared device handle and the
        /// P_id and V_id fields, then reads the stored report count. On success the count is shown
        /// as a number and as the ASCII codes of its decimal digits.
        /// </summary>
        private void Zenremex_Click(object sender, EventArgs e)
        {
            string error = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref error, ref P_id, ref V_id);

            Int32 err = 0;
            int report_count = 0;
            SetStatus(txtReportCount, "");
            SetStatus(txtErrReportCount, "");
            SetStatus(txtReportCountAscii, "");
            Thread.Sleep(50);
            // The count and the result code come back by ref; the code is shown before branching.
            ttrCommands.Read_Report_count(device, ref report_count, ref err);
            Thread.Sleep(100);
            txtErrReportCount.Text = err.ToString();

            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                txtReportCount.Text = report_count.ToString();
                string sum_str = report_count.ToString();
                // Each digit character becomes its ASCII code followed by a comma. For example, a
                // count of 125 gives "125", bytes 49, 50 and 53, and the text "49,50,53,".
                foreach (Byte chr in Encoding.ASCII.GetBytes(sum_str))
                {
                    txtReportCountAscii.AppendText(chr.ToString() + ",");
                }
                // Removes the trailing comma left by the loop, so the example ends as "49,50,53".
                if (!string.IsNullOrWhiteSpace(sum_str))
                {
                    txtReportCountAscii.Text = txtReportCountAscii.Text.Remove(txtReportCountAscii.Text.Length - 1, 1);
                }
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Reselects the device, reads the reports numbered txtRepFrom to txtRepTo into the shared
        /// rep array, and binds a master table built from them to DgvMaster.
        /// DgvMaster_SelectionChanged then fills the detail grid from rep.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string error = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref error, ref P_id, ref V_id);
            Int32 err = 0; string report = "";
            SetStatus(txtReport, "");
            SetStatus(txtErrReport, "");
            SetStatus(txtReportAscii, "");
            // rep is cleared before the read, so a failed read cannot leave reports from an
            // earlier range in place for the selection handler.
            rep = null;
            Thread.Sleep(50);
            // Both bounds are parsed here, and Convert.ToInt32 throws on non-numeric text before
            // anything is read.
            ttrCommands.Read_Report_number(device, ref err, Convert.ToInt32(txtRepFrom.Text), Convert.ToInt32(txtRepTo.Text), ref rep);
            Thread.Sleep(100);
            txtErrReport.Text = err.ToString();
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {

                if (rep != null)
                {
                    DataTable masterDataTable = new DataTable();
                    int repfrom = Convert.ToInt32(txtRepFrom.Text);
                    // The starting number given to GetmasterDataTable is clamped to at least 1, so
                    // "0" or a negative From becomes 1; the device request above still used the
                    // unclamped value.
                    if (repfrom < 1)
                    {
                        repfrom = 1;
                    }
                    masterDataTable = ttrCommands.GetmasterDataTable(rep, repfrom);

                    DgvMaster.DataSource = masterDataTable;
                    DgvMaster.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells);

                }

                txtReport.Text = report;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Reads the device model on a worker thread while a second thread animates progress. The
        /// two threads share the captured local IsFinish: the reader sets it when
        /// Read_Device_Model5 returns, and the counter then jumps to 100. On success the raw bytes
        /// are saved as text to RFiles\test758.txt and the file is shown in Explorer.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            // Captured by both thread delegates below; the reader only writes it and the counter
            // only reads it.
            bool IsFinish = false;
            string error = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref error, ref P_id, ref V_id);
            Int32 errNum = 0;
            string DeviceModel = "";

            SetStatus(txtDeviceModel, "");
            SetStatus(txtErrDeviceModel, "");
            SetStatus(txtCharDeviceModel, "");
            Thread.Sleep(50);
            byte[] output = null; 
            // Counts 0 to 99 at about 100 ms per step, so without an early finish the bar takes
            // roughly 10 seconds. Progress bar updates go through BeginInvoke and label updates
            // through SetLabel, because this runs off the UI thread.
            Thread counter = new Thread(delegate ()
            {
                SetLabel(lblTotal, "100");
                for (int i = 0; i < 100; i++)
                {
                    if (IsFinish)
                    {
                        progressBar1.BeginInvoke((Action)delegate { progressBar1.Value = 100; });
                        SetLabel(lblFrom, "100");
                        break;
                    }
                    Thread.Sleep(100);
                    SetLabel(lblFrom, i.ToString());
                    progressBar1.BeginInvoke((Action)delegate { progressBar1.Value = i; });
                }

            });

            // Performs the device read off the UI thread, so the form stays responsive while
            // Read_Device_Model5 runs. The Stopwatch measures only that call.
            Thread readThread = new Thread(delegate ()
            {
                isProcessRunning = false;
                Stopwatch stopwatch = Stopwatch.StartNew();

                ttrCommands.Read_Device_Model5(device, ref DeviceModel, ref errNum, ref lblFrom, ref lblTotal, ref progressBar1, ref output);
                stopwatch.Stop();
                // Set before the short sleep and the UI updates, so the counter thread can finish
                // the bar while results are being shown.
                IsFinish = true;
                Thread.Sleep(100);
                SetText(txtErrDeviceModel, errNum.ToString());
                if (errNum == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(errNum);
                    return;
                }
                else if (errNum == TTRCommands.Error_Response.ErrNone)
                {
                    double Elapsed_duration = stopwatch.Elapsed.TotalSeconds;
                    string dur = string.Format("{0:0.##}", Elapsed_duration);
                    this.Invoke((Action)delegate {
                        MessageBox.Show("دریافت با موفقیت انجام شد" + Environment.NewLine + "مدت زمان : " + dur + " ثانیه ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    });


                    string AppRFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\RFiles";
                    string strSelectedField = "test758.txt";
                    // The output bytes are written as decimal numbers separated by " , "; for
                    // example bytes 1, 2 and 255 become "1 , 2 , 255".
                    string sText = string.Join(" , ", output.Select(b => b.ToString()));

                    string path = AppRFile + "\\" + strSelectedField.Trim();

                    // A new file is written without asking. An existing file is overwritten only
                    // after a Yes answer, and File.Create truncates it to zero length before the
                    // StreamWriter writes the new text.
                    if (!File.Exists(path))
                    {
                        File.Create(path).Close();
                        System.IO.StreamWriter myFile = new System.IO.StreamWriter(path);
                        myFile.Write(sText);
                        myFile.Close();
                        this.Invoke((Action)delegate
                        {
                            MessageBox.Show("Read Data Successfully\r\n" + "فایلی با نام" + "\r\n" + strSelectedField.Trim().ToString() + "\r\n" + "در مسیر" + "\r\n" + AppRFile + "\r\n" + "ایجاد شد");
                        });

                        string explorerArgs = "/select, \"" + path + "\"";
                        Process.Start("explorer.exe", explorerArgs);
                    }
                    else
                    {
                        if (MessageBox.Show("فایلی با نام" + "\r\n" + strSelectedField.Trim().ToString() + "\r\n" + "در مسیر" + "\r\n" + AppRFile + "\r\n" + "وجود دارد" + "\r\n" + "آیا روی فایل موجود بازنویسی شود؟", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            File.Create(path).Close();
                            System.IO.StreamWriter myFile = new System.IO.StreamWriter(path);
                            myFile.Write(sText);
                            myFile.Close();
                            MessageBox.Show("Read Data Successfully\r\n" + "فایلی با نام" + "\r\n" + strSelectedField.Trim().ToString() + "\r\n" + "در مسیر" + "\r\n" + AppRFile + "\r\n" + "ایجاد شد");
                            string explorerArgs = "/select, \"" + path + "\"";
                            Process.Start("explorer.exe", explorerArgs);
                        }

                    }
                }
                else if (errNum == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + errNum.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            });
            counter.Start(); 
            readThread.Start();
        }

        /// <summary>
        /// Sets a TextBox's text from any thread. Off the UI thread it calls itself again through
        /// Invoke, where InvokeRequired is false and the assignment happens; Invoke blocks the
        /// caller until then.
        /// </summary>
        private void SetText(TextBox textBox, string text)
        {
            if (textBox.InvokeRequired)
            {
                SetTextCallback MyDelegate = new SetTextCallback(SetText);
                Invoke(MyDelegate, new object[] { textBox, text });
            }
            else
            {
                textBox.Text = text;
            }
        }
        /// <summary>
        /// Same pattern as SetText, for Labels.
        /// </summary>
        private void SetLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                SetLabelCallback MyDelegate = SetLabel;
                Invoke(MyDelegate, new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary>
        /// Reports progress 1 to 100 at about 100 ms per step. ReportProgress needs
        /// WorkerReportsProgress enabled on the worker, and ProgressChanged is raised on the thread
        /// that started it.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int progress = 1; progress <= 100; progress++)
            {
                backgroundWorker1.ReportProgress(progress);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Copies the reported percentage into progressBar1, which accepts the 1 to 100 values sent
        /// by DoWork only while its range includes them.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Sets the device's real-time clock in one of three modes taken from the combo text.
        /// Unrecognised text is rejected before the device is contacted.
        /// </summary>
        private void btnSetDateTimeOfRTC_Click(object sender, EventArgs e)
        {
            int err = 0;
            SetStatus(txtSetDateTimeErr, "");
            byte Mode = 0;
            // The combo text must match exactly: "date & weekday" gives mode 0, "only time" mode
            // 1, and "date & time & weekday" mode 2.
            if (cmbWRTCMod.Text == "date & weekday") Mode = 0;
            else if (cmbWRTCMod.Text == "only time") Mode = 1;
            else if (cmbWRTCMod.Text == "date & time & weekday") Mode = 2;
            else
            {
                MessageBox.Show("نامعتبر است MOD پارامتر", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            //The boxes that the mode does not use may be empty: the device ignores them
            DateTime DT = DateTime.Now;
            // A box that does not parse as an integer falls back to the current clock value. For
            // example, an empty hour box at 14:05 sends 14.
            Func<TextBox, int, int> value = (box, now) => { int v; return int.TryParse(box.Text, out v) ? v : now; };

            TTRCommands ttrCommands = new TTRCommands();
            // The weekday is passed as the combo's text, and all numeric fields are sent whatever
            // the mode.
            ttrCommands.Write_RTC_time(device, Mode, value(txtH, DT.Hour), value(txtM, DT.Minute), value(txtS, DT.Second), cmbWD.Text,
                value(txtY, DT.Year), value(txtMo, DT.Month), value(txtD, DT.Day), ref err);
            txtSetDateTimeErr.Text = err.ToString();
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
            }
            else
            {
                MessageBox.Show("Error in setting the RTC" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the detail table for the report behind the current master row, indexing rep by row
        /// position. It returns without change when there are no reports, no current row, or the
        /// row index is past the end of rep.
        /// </summary>
        private void DgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            if (rep == null || DgvMaster.CurrentRow == null || DgvMaster.CurrentRow.Index >= rep.Length)
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();
            Dgvdetail.DataSource = ttrCommands.GetdetailDataTable(rep[DgvMaster.CurrentRow.Index]);
            Dgvdetail.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Click, double-click and scroll all reuse the selection handler to refresh the detail
        /// grid; its guards make repeated calls harmless.
        /// </summary>
        private void DgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DgvMaster_SelectionChanged(sender, e);
        }

        private void DgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DgvMaster_SelectionChanged(sender, e);
        }

        private void DgvMaster_Scroll(object sender, ScrollEventArgs e)
        {
            DgvMaster_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Reselects the device and, after a Yes answer, deletes the reports numbered txtRepFrom to
        /// txtRepTo. Reports_Deleted handles the result.
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            string error = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref error, ref P_id, ref V_id);
            Int32 err = 0; string instring = "";
            SetStatus(txtErrReport, "");
            if (MessageBox.Show("Do you want the reports to be deleted?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            // The range bounds are parsed only after confirmation, so non-numeric text throws at
            // this point rather than before the prompt.
            ttrCommands.Delete_Report_number(device, ref instring, ref err, Convert.ToInt32(txtRepFrom.Text), Convert.ToInt32(txtRepTo.Text));
            Reports_Deleted(err);
        }

        /// <summary>
        /// Same flow as the range delete, but removes every stored report.
        /// </summary>
        private void btnDeleteAllReports_Click(object sender, EventArgs e)
        {
            string error = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.select_Device(USB_HID_Name, ref device, ref error, ref P_id, ref V_id);
            Int32 err = 0; string instring = "";
            SetStatus(txtErrReport, "");
            if (MessageBox.Show("Do you want to delete all reports?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            ttrCommands.Delete_All_Report(device, ref instring, ref err);
            Reports_Deleted(err);
        }

        /// <summary>
        /// Shared result handling for both delete buttons. It always shows the code in
        /// txtErrReport, and on ErrNone clears the stored reports and both grids.
        /// </summary>
        private void Reports_Deleted(int err)
        {
            txtErrReport.Text = err.ToString();
            if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                // rep is cleared before the grids are unbound, so if unbinding DgvMaster raises
                // SelectionChanged, the handler sees rep as null and returns.
                rep = null;
                Dgvdetail.DataSource = null;
                DgvMaster.DataSource = null;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
