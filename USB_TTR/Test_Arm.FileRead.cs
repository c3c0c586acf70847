/*
 * Runs file and data-flash operations on the selected HID device from button handlers, creating a
 * new TTRCommands object for each action and turning its integer response code into a message box.
 * The read paths fetch bytes from the device, map them one to one to Latin-1 characters and save
 * them, either to a path the caller gives or to an RFiles folder beside the running assembly,
 * named from the request parameters. Most handlers test the no-device code first and then the
 * stream-write code, which goes to Msb_ErrConnection, before testing for success. On success,
 * opening a file, closing all files and the empty-sector query reload the file grid through
 * btnReadFileProperty_Click, and Read_data2 uses the same reload to find a file's size.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using HidSharp;
using System.Reflection;


namespace USB_TTR
{
    public partial class Test_Arm : Form
    {

        /// <summary>
        /// Reads a whole device file in one bulk request and saves it to strFilePath, returning
        /// true only when the file was written. The byte count comes from the Size cell of the
        /// grid's current row, not from strSelectedField, so the caller must have the matching row
        /// selected. Error codes are reported in a message box and return false without touching
        /// the disk.
        /// </summary>
        private bool Read_data(string strSelectedField, string strFilePath)
        {

            // The labels are cleared before the transfer, and the thread then pauses 50 ms before
            // the request is sent.
            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            System.Threading.Thread.Sleep(50);
            string StrTmpResult = "";
            int reqOffs = Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["Size"].Value);
            byte[] BytesReadHole = null;
            int response = 0;

            TTRCommands ttrCommands = new TTRCommands();

            // The stopwatch brackets only the device transfer, so the reported time leaves out the
            // message box and the file write.
            Stopwatch sw = Stopwatch.StartNew();

            // chkUpdateLbl chooses between the overload that reports progress through lblFrom,
            // lblTotal and progressBar1 and the one that returns only the bytes and the response.
            if (chkUpdateLbl.Checked == true)
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, reqOffs, ref BytesReadHole, ref response, ref lblFrom, ref lblTotal, ref progressBar1);
            }
            else
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, reqOffs, ref BytesReadHole, ref response);
            }

            sw.Stop();

            // The no-device and stream-write codes are tested before the success/error chain, so
            // each gets its own handling; Msb_ErrConnection reports the write failure.
            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(response);
                return false;
            }

            if (response == TTRCommands.Error_Response.ErrNone)
            {
                // ISO-8859-1 maps each byte from 0 to 255 to the character with the same code, and
                // the writer below uses the same encoding, so the saved file holds exactly the
                // received bytes, including zeros and values above 127.
                StrTmpResult = Encoding.GetEncoding("ISO-8859-1").GetString(BytesReadHole);
                double t = sw.Elapsed.TotalSeconds;
                // The format keeps at most two decimals and drops trailing zeros: 3.14159 s shows
                // as 3.14 and 2.0 s as 2.
                string etime = string.Format("{0:0.##}", t);

                MessageBox.Show("خواندن  فایل با موفقیت انجام شد" + Constants.vbCrLf + "مدت زمان : " + etime + " ثانیه ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else if (response == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                MessageBox.Show("خطا  فایل مورد نظر باز می باشد. دوباره سعی شود");
                return false;
            }
            else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر");
                return false;
            }
            else if (response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                return false;
            }
            else if (response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                return false;
            }
            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            // File.Create makes or truncates the file and is closed at once so the StreamWriter
            // can open it; the writer, with append false, writes from the start. An existing file
            // at strFilePath is replaced without asking.
            File.Create(strFilePath).Close();
            StreamWriter tmpStreamWriter = new StreamWriter(strFilePath, false, Encoding.GetEncoding("ISO-8859-1"));
            tmpStreamWriter.Write(StrTmpResult);
            tmpStreamWriter.Close();

            return true;

        }

        /// <summary>
        /// Does the same bulk read and save as Read_data, but the size is looked up by file name in
        /// a freshly reloaded grid instead of being taken from the current row, and success shows
        /// no message. Each error message also names the file. sender and e are used only to call
        /// the refresh handler.
        /// </summary>
        private bool Read_data2(string strSelectedField, string strFilePath, object sender, EventArgs e)
        {
            // The property grid is reloaded first so the size found below matches the device's
            // current listing. The lookup then needs the grid's DataSource to be a DataTable;
            // otherwise DT_FilesInf is null and the Rows access throws.
            btnReadFileProperty_Click(sender, e);

            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            System.Threading.Thread.Sleep(50);

            DataTable DT_FilesInf = dgvReadFileProperty.DataSource as DataTable;


            int reqOffs = 0;
            if ((DT_FilesInf.Rows.Count > 0))
            {
                // Column 1, trimmed, is compared with strSelectedField, which is not trimmed, and
                // column 3 of the first match is read as the size. A row holding ' LOG.TXT '
                // matches 'LOG.TXT'. If no row matches, reqOffs stays 0 and the bulk read is still
                // sent with that size.
                for (int i = 0; i <= DT_FilesInf.Rows.Count - 1; i++)
                {
                    if (DT_FilesInf.Rows[i].ItemArray[1].ToString().Trim() == strSelectedField)
                    {
                        reqOffs = Convert.ToInt32(DT_FilesInf.Rows[i].ItemArray[3]);
                        break;
                    }
                }
            }

            string StrTmpResult = "";
            byte[] BytesReadHole = null;
            int response = 0;

            TTRCommands ttrCommands = new TTRCommands();

            if (chkUpdateLbl.Checked == true)
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, reqOffs, ref BytesReadHole, ref response, ref lblFrom, ref lblTotal, ref progressBar1);
            }
            else
            {
                ttrCommands.ReadFileBulk(device, strSelectedField, reqOffs, ref BytesReadHole, ref response);
            }

            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(response);
                return false;
            }

            if (response == TTRCommands.Error_Response.ErrNone)
            {
                // The same one-to-one Latin-1 conversion as in Read_data; the write after the
                // chain uses the same encoding.
                StrTmpResult = Encoding.GetEncoding("ISO-8859-1").GetString(BytesReadHole);
            }
            else if (response == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
            {
                MessageBox.Show("خطا  فایل مورد نظر باز می باشد. دوباره سعی شود" + Constants.vbCrLf + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر" + Constants.vbCrLf + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file" + Constants.vbCrLf + "نام فایل : " + strSelectedField);
                return false;
            }
            else if (response == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی" + Constants.vbCrLf + "نام فایل : " + strSelectedField);
                return false;
            }
            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در خواندن فایل=کد خطا " + Constants.vbCrLf + "نام فایل : " + strSelectedField, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Reached only after a successful read, and it replaces any existing file at
            // strFilePath.
            System.IO.File.Create(strFilePath).Close();
            StreamWriter tmpStreamWriter = new StreamWriter(strFilePath, false, Encoding.GetEncoding("ISO-8859-1"));
            tmpStreamWriter.Write(StrTmpResult);
            tmpStreamWriter.Close();

            return true;

        }

        /// <summary>
        /// Reads a byte range of the selected device file into RFiles and asks before replacing an
        /// earlier result for the same range. The row's No cell is passed to ReadFile as
        /// selectFileOffset, along with the typed start and count.
        /// </summary>
        private void btnReadFromOffset_Click(object sender, EventArgs e)
        {
            string StrTmpResult = "";

            // Only blank fields are rejected here; text that is not a whole number makes the later
            // Convert.ToInt32 calls throw.
            if (string.IsNullOrWhiteSpace(txtFromOffs.Text) || string.IsNullOrWhiteSpace(txtNumOfss.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            string selectFileName = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            int selectFileSize = Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["Size"].Value);
            int selectFileOffset = Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["No"].Value);
            byte[] BytesReadHole = null;

            // The output folder is RFiles next to the running assembly, and it is created on first
            // use.
            string pathAppData = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\RFiles";
            if (!Directory.Exists(pathAppData))
                Directory.CreateDirectory(pathAppData);

            // The name encodes the request, so the same range read again finds the earlier file.
            // From 100, count 50 and file 'LOG.TXT ' give RFiles\ from 100 to 50_LOG.TXT, with a
            // space after the backslash.
            string strFilePathBaseOnReqOffset = pathAppData + @"\" + " from " + txtFromOffs.Text + " to " + txtNumOfss.Text + "_" + selectFileName.Trim();


            int response = 0;

            if (!File.Exists(strFilePathBaseOnReqOffset))
            {
                TTRCommands ttrCommands = new TTRCommands();
                // The write timeout comes from txtWriteTimeout_ms and applies to this command
                // only; a non-numeric value throws here, before any request is sent.
                ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);

                SetStatus(lblFrom, "");
                SetStatus(lblTotal, "");
                System.Threading.Thread.Sleep(50);

                // With chkUpdateLbl checked, both labels and the progress bar are updated during
                // the read; otherwise only the progress bar is.
                if (chkUpdateLbl.Checked == true)
                {
                    ttrCommands.ReadFile(device, selectFileName, selectFileOffset, Convert.ToInt32(txtFromOffs.Text), Convert.ToInt32(txtNumOfss.Text), ref BytesReadHole, ref response, ref lblFrom, ref lblTotal, ref progressBar1);
                }
                else
                {
                    ttrCommands.ReadFile(device, selectFileName, selectFileOffset, Convert.ToInt32(txtFromOffs.Text), Convert.ToInt32(txtNumOfss.Text), ref BytesReadHole, ref response, ref progressBar1);
                }

                if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (response == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(response);
                    return;
                }
                if (response == TTRCommands.Error_Response.ErrNone)
                {
                    // Each byte becomes the char with the same code, which the ISO-8859-1 writer
                    // below turns back into that same byte.
                    for (int I = 0; I <= BytesReadHole.Length - 1; I++)
                    {
                        StrTmpResult += ((char)BytesReadHole[I]).ToString();
                    }
                }
                else if (response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
                {
                    MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                    return;
                }
                else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
                {
                    MessageBox.Show("خطا در خواندن کلاستر");
                    return;
                }
                else if (response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
                {
                    MessageBox.Show("EOF before retching to end of file");
                    return;
                }
                else if (response == TTRCommands.Error_Response.ERROR_PARAMETER)
                {
                    MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                    return;
                }
                else
                {
                    MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Only a successful read reaches this point.
                File.Create(strFilePathBaseOnReqOffset).Close();
                StreamWriter tmpStreamWriter = new StreamWriter(strFilePathBaseOnReqOffset, false, Encoding.GetEncoding("ISO-8859-1"));
                tmpStreamWriter.Write(StrTmpResult);
                tmpStreamWriter.Close();

                MessageBox.Show("Read Data Successfully\r\n" + "فایلی با نام\r\n" + selectFileName.Trim().ToString() + "\r\nدر مسیر\r\n" + pathAppData + "\r\nایجاد شد");

            }
            else
            {
                // If this range was read before, the user may overwrite it; answering No keeps the
                // existing file and does nothing else.
                if (MessageBox.Show("فایلی با نام\r\n" + selectFileName.Trim().ToString() + "\r\nدر مسیر\r\n" + pathAppData + "\r\nوجود دارد\r\nآیا روی فایل موجود بازنویسی شود؟", "",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (File.Exists(strFilePathBaseOnReqOffset))
                    {
                        try
                        {
                            // Deleting and then calling this handler again reruns every check, and
                            // because the file is gone the second call takes the read branch. If
                            // the delete throws, no read is attempted. Exceptions from the
                            // repeated call are caught here too and shown with the same
                            // delete-failure text.
                            File.Delete(strFilePathBaseOnReqOffset);
                            btnReadFromOffset_Click(sender, e);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message + " " + Constants.vbCrLf + "خطا در حذف فایل", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Asks the device to open the selected file and reloads the property grid on success. It
        /// has no separate no-device or stream-write branch, so those codes end in the generic
        /// error message.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            int response = 0;
            if (dgvReadFileProperty.SelectedRows.Count <= 0)
            {
                MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            string selectFileName = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
            TTRCommands ttrCommands = new TTRCommands();


            ttrCommands.Open_File(device, selectFileName, ref response);

            if (response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("باز کردن فایل با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
            }
            else if (response == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
            {
                MessageBox.Show("یافت نشد  " + selectFileName.Trim() + " فایل " + Constants.vbCrLf + response + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("data خطا در خواندن از فلش " + Constants.vbCrLf + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در باز کردن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Asks the device for its first empty flash sector and receives the sector number and its
        /// address through ref parameters. Both are shown on success before the grid is reloaded;
        /// any other code, stream-write included, ends in the generic message.
        /// </summary>
        private void btn1stMicroEmptySector_Click(object sender, EventArgs e)
        {
            int response = 0;
            int sectornum = 0;
            int offset = 0;

            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Read_First_Empty_Sector(device, ref sectornum, ref offset, ref response);
            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            if (response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("خواندن شماره اولین سکتور فلش  با موفقیت انجام شد" + Constants.vbCrLf + sectornum + " :شماره اولین سکتور خالی فلش" + Constants.vbCrLf + offset + " :آدرس سکتور ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
            }
            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در خواندن شماره اولین سکتور فلش =کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sets the status of user program 1, 2 or 3 to a single character and, on success, reloads
        /// the user program list.
        /// </summary>
        private void btnSetUserProgramStatus_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSetUP_Num.Text))
            {
                MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            char[] validDigits = new char[] { '1', '2', '3' };

            // Length 1 together with IndexOfAny means the whole text must be '1', '2' or '3', so
            // '12' and '4' are rejected and Convert.ToByte below always gets 1 to 3.
            if ((txtSetUP_Num.Text.Length != 1 || txtSetUP_Num.Text.IndexOfAny(validDigits) == -1))
            {
                MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The status is whatever single character the combo box holds, typed or selected, and
            // Convert.ToChar on a one-character string returns that character.
            if (cmbSetUP_Status.Text.Length != 1)
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            int response = 0;
            char myChar = Convert.ToChar(cmbSetUP_Status.Text);

            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Set_User_Program_Status(device, Convert.ToByte(txtSetUP_Num.Text), myChar, ref response);
            // The raw code is shown before any branch, so this box is the only report for codes
            // other than no-device, stream-write and success.
            txtErrSetUP.Text = response.ToString();
            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            if (response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(response);
                return;
            }
            if (response == TTRCommands.Error_Response.ErrNone)
            {
                btnReadAllUserProgramSpecification_Click(sender, e);
            }
        }

        /// <summary>
        /// Asks the device to close every open file; on success the grid is reloaded so the open
        /// state it shows is refreshed.
        /// </summary>
        private void btnCloseAllFiles_Click(object sender, EventArgs e)
        {
            int response = 0;
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Close_All_Files(device, ref response);
            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("تمامی فایل ها با موفقیت بسته شدند", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                btnReadFileProperty_Click(sender, e);
            }
            else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("data خطا در خواندن از فلش " + Constants.vbCrLf + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + " خطا در بستن فایل ها=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sends the two numbers from txtNOF and txtNOUC to the device through WriteHardProperty.
        /// There is no success message, so txtErrReadHardProperty is the only feedback for any code
        /// other than no-device and stream-write.
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            // Both boxes are cleared first so a stale code is not mistaken for this request's
            // result; txtReserved is cleared here but not refilled.
            SetStatus(txtErrReadHardProperty, "");

            SetStatus(txtReserved, "");

            System.Threading.Thread.Sleep(50);
            int response = 0;


            if (string.IsNullOrWhiteSpace(txtNOF.Text) || string.IsNullOrWhiteSpace(txtNOUC.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            int nof = Convert.ToInt32(txtNOF.Text);
            int nouc = Convert.ToInt32(txtNOUC.Text);
           

            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteHardProperty(device, nof, nouc, ref response);
            if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            if (response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(response);
                return;
            }
            txtErrReadHardProperty.Text = response.ToString();
        }


        /// <summary>
        /// Reads a number of bytes from a data-flash page, starting at an offset, saves them under
        /// RFiles and opens Explorer on the saved file.
        /// </summary>
        private void btnReadPage_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(txtRdPageOffset.Text) || string.IsNullOrWhiteSpace(txtRdPageNo.Text) || string.IsNullOrWhiteSpace(txtRdPageNumOfBytes.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            string StrTmpResult = "";
            int pageno = Convert.ToInt32(txtRdPageNo.Text);
            int pageoffs = Convert.ToInt32(txtRdPageOffset.Text);
            int numbytes = Convert.ToInt32(txtRdPageNumOfBytes.Text);
            // Page 5, offset 0 and 256 bytes give 'page5 from 0 to 256.txt'. The raw text is used,
            // so '05' and '5' name different files even though they request the same page.
            string selectFileName = "page" + txtRdPageNo.Text + " from " + txtRdPageOffset.Text + " to " + txtRdPageNumOfBytes.Text + ".txt";

            byte[] BytesReadHole = null;


            string pathAppData = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\RFiles";
            if (!Directory.Exists(pathAppData))
                Directory.CreateDirectory(pathAppData);

            string strFilePathBaseOnReqOffset = pathAppData + @"\" + selectFileName;

            int response = 0;

            if (!File.Exists(strFilePathBaseOnReqOffset))
            {
                TTRCommands ttrCommands = new TTRCommands();
                ttrCommands.WriteTimeOut = Convert.ToInt32(txtWriteTimeout_ms.Text);

                // ReadDFlashPage takes the page, offset and count, and this call has no progress
                // overload.
                ttrCommands.ReadDFlashPage(device, pageno, pageoffs, numbytes, ref BytesReadHole, ref response);
                if (response == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (response == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(response);
                    return;
                }
                // Every non-success branch below returns before any file is created, so a failed
                // read leaves no file behind for the overwrite prompt to find.
                if (response == TTRCommands.Error_Response.ErrNone)
                {
                    for (int I = 0; I <= BytesReadHole.Length - 1; I++)
                    {
                        StrTmpResult += ((char)BytesReadHole[I]).ToString();
                    }
                }
                else if (response == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
                {
                    MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                    return;
                }
                else if (response == TTRCommands.Error_File.ERROR_READ_DFLASH)
                {
                    MessageBox.Show("خطا در خواندن کلاستر");
                    return;
                }
                else if (response == TTRCommands.Error_File.ERROR_EOF_OCCURED)
                {
                    MessageBox.Show("EOF before retching to end of file");
                    return;
                }
                else if (response == TTRCommands.Error_Response.ERROR_PARAMETER)
                {
                    MessageBox.Show("خطا در مقدار پارامترهای ورودی" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                {
                    MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                File.Create(strFilePathBaseOnReqOffset).Close();
                StreamWriter tmpStreamWriter = new StreamWriter(strFilePathBaseOnReqOffset, false, Encoding.GetEncoding("ISO-8859-1"));
                tmpStreamWriter.Write(StrTmpResult);
                tmpStreamWriter.Close();

                MessageBox.Show("Read Data Successfully\r\n" + "فایلی با نام\r\n" + selectFileName + "\r\nدر مسیر\r\n" + pathAppData + "\r\nایجاد شد");
                // Explorer's /select switch opens the folder with the file highlighted, and the
                // quotes keep a path with spaces as one argument.
                string explorerArgs = "/select, \"" + strFilePathBaseOnReqOffset + "\"";
                Process.Start("explorer.exe", explorerArgs);

            }
            else
            {
                // Answering Yes deletes the file and calls this handler again, which then takes
                // the read branch. Exceptions from that call are also caught below and shown with
                // the delete-failure text.
                if (MessageBox.Show("فایلی با نام\r\n" + selectFileName + "\r\nدر مسیر\r\n" + pathAppData + "\r\nوجود دارد\r\nآیا روی فایل موجود بازنویسی شود؟", "",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (File.Exists(strFilePathBaseOnReqOffset))
                    {
                        try
                        {
                            File.Delete(strFilePathBaseOnReqOffset);
                            btnReadPage_Click(sender, e);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message + " " + Constants.vbCrLf + "خطا در حذف فایل", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Erases a page, sector or block of data flash after a confirmation, showing lblwait while
        /// the command runs.
        /// </summary>
        private void btnEraseDflash_Click(object sender, EventArgs e)
        {
            int response = 0;
            if (string.IsNullOrWhiteSpace(txtPageOrSectorOrBlockNo.Text) || string.IsNullOrWhiteSpace(cmbEraseType.Text))
            {
                MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (MessageBox.Show("آیا قصد پاک کردن  محتویات فلاش دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // Refresh repaints the label at once instead of waiting for the message loop, which
            // does not run again until this handler returns.
            lblwait.Visible = true;
            lblwait.Invalidate();
            lblwait.Refresh();

            int pageno = Convert.ToInt32(txtPageOrSectorOrBlockNo.Text);

            // The erase type is the 1-based list position, so the first item gives 1 and the
            // second gives 2. If the text was typed without choosing an item, SelectedIndex is -1
            // and erasetype becomes 0.
            int erasetype = Convert.ToInt32( cmbEraseType.SelectedIndex +1);
            TTRCommands ttrCommands = new TTRCommands();

            // Fixed timeouts are set for the erase instead of the txtWriteTimeout_ms value that
            // the read handlers use.
            ttrCommands.WriteTimeOut = 20000;
            ttrCommands.ReadTimeOut = 100000;

            ttrCommands.Erase_Dflash(device, erasetype, pageno, ref response);
            
            // Each early exit hides lblwait before it returns so the wait label does not stay on
            // screen.
            if ((response == TTRCommands.Error_Response.ERROR_DeviceSelected))
            {
                MessageBox.Show("No device selected" + Constants.vbCrLf + "Error code :" + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }
            if (response == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(response);
                lblwait.Visible = false;
                return;
            }
            if (response == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("محتوای مورد نظر با موفقیت پاک شد!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
            }

            else
            {
                MessageBox.Show(response + " " + Constants.vbCrLf + "خطا در پاک کردن محتوا =کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            }
            // This line hides the label after the error branch, which does not hide it itself.
            lblwait.Visible = false;

        }

       
    }
}
