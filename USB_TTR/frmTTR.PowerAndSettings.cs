/*
 * Drives a connected device through TTRCommands from the main form: formatting its flash, reading
 * power-off, battery-voltage and error records from the device file status.txt, reading and
 * writing the LCD contrast, and running a write-and-verify self test. Each operation creates a
 * fresh TTRCommands, passes the form's device field plus an int error code by ref, then checks
 * that code against TTRCommands.Error_Response and Error_File constants to pick a message box. The
 * status readers first call btnReadFileProperty_Click so the DataTable bound to
 * dgvReadFileProperty lists the current files, and take the size of status.txt from it. The self
 * test chains Get_Dflash_Size, KillAllFiles, create_File and verify, and stops at the first step
 * that returns false. All device calls run on the UI thread and block it until they return.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
namespace USB_TTR
{
    public partial class frmTTR:Form
    {
        /// <summary>
        /// Asks for confirmation first, and any answer other than Yes returns before a TTRCommands
        /// object is made. Every outcome hides the wait label again before returning, so the label
        /// is visible only while Format_Dflash runs.
        /// </summary>
        private void btnFormat_Dflash_Click(Object sender, EventArgs e)
        {
            int err = 0;
            if (MessageBox.Show("آیا قصد فرمت فلاش دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            
            TTRCommands ttrCommands = new TTRCommands();
            // Setting Visible alone would only queue a repaint. Invalidate followed by Refresh
            // paints the label at once, so it is on screen while the blocking Format_Dflash call
            // holds the UI thread.
            lblwait.Visible = true;
            lblwait.Invalidate();
            lblwait.Refresh();
            ttrCommands.Format_Dflash(device, ref  err);
            // The checks run in this order: no device, a failed write on the connection stream,
            // success, then any other code, which is shown as a raw number with a generic
            // format-failure message.
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                lblwait.Visible = false;
                return;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                MessageBox.Show("عملیات با موفقیت انجام شد!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }
            else
            {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در فرمت فلاش =کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
                return;
            }
        }
        private void button1_Click_1(Object sender, EventArgs e)
        {
        }
        
        private void btnOffPV10_Click(Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reads the power-off record from status.txt and fills the power-off type, the user date
        /// and time, the APF date and time and the low-power date and time. A file-property read
        /// has to succeed first, because the size passed to PowerOffStatus comes from the grid's
        /// DataTable and not from the device call itself.
        /// </summary>
        private void btnPowerOffStatus_Click(Object sender, EventArgs e)
        {
            // Refreshes the file list, and goes on only when txtReadErrFileProperty then holds
            // exactly "0". Any other text, including an empty box, ends the handler with no
            // further message.
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
                return;
            string name;
            string strDatePowerOff;
            string strTimePowerOff;
            string str_Date_APF;
            string str_Time_APF;
            string strDateLPB;
            string strTimeLPB;
            string str_TypePowerOff;
            
            // Every output string starts empty. If PowerOffStatus does not assign one of them,
            // that box is filled with a blank rather than with text from an earlier read.
            name="status.txt";
            strDatePowerOff="";
            strTimePowerOff="";
            str_TypePowerOff="";
            str_Date_APF="";
            str_Time_APF="";
            strDateLPB="";
            strTimeLPB="";
            int err = 0;
            TTRCommands ttrCommands = new TTRCommands();
            // Clears all result boxes before the lookup, so values from an earlier click do not
            // stay on screen when the handler returns early on a missing or empty file.
            SetStatus(txtPowerOffStatusErr,"");
            SetStatus(txtTypeOfPowerOff,"");
            SetStatus(txtDateUser,"");
            SetStatus(txtTimeUser,"");
            SetStatus(txtDateAPF,"");
            SetStatus(txtTimeAPF,"");
            SetStatus(txtDateLowPower,"");
            SetStatus(txtTimeLowPower,"");

            System.Threading.Thread.Sleep(50);

                int size=0;
                
                bool found=false;

                // Uses the grid's bound DataTable rather than its visible rows. Column 1 holds the
                // file name, compared after Trim, and column 3 holds the size that is passed on.
                DataTable dt=this.dgvReadFileProperty.DataSource as DataTable;
                


                if (dt.Rows.Count>0) 
                {

                                       
                    // A linear scan that stops at the first match, so with duplicate names only
                    // the first row's size is used. Example: rows "a.txt" and then "status.txt"
                    // with 512 in column 3 give found true at i = 1 and size 512.
                    for (int i=0;i<=dt.Rows.Count-1 ;i++)
                    {
                        if (dt.Rows[i].ItemArray[1].ToString().Trim() == name)
                        {
                           size=Convert.ToInt32(dt.Rows[i].ItemArray[3]) ;
                           found=true;
                           break;
                        }
                    }
                    
                   
                }
                // A file that is not found and a file of size 0 are both refused before any device
                // call. Each case shows its own message and returns.
                if(!found)
                {
                   MessageBox.Show(name + " خطا در یافتن فایل   ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                   return;
                }
                else if (size==0)
                {
                          MessageBox.Show( "اطلاعات مورد نظر در فایل یافت نشد ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                          return;
                }
                
                // Passes the file name and the size found above. Results come back through the ref
                // strings, and err carries the outcome code.
                ttrCommands.PowerOffStatus(device, name, size, ref str_TypePowerOff, ref strDatePowerOff, ref strTimePowerOff, ref str_Date_APF, ref str_Time_APF, ref strDateLPB, ref strTimeLPB, ref err);

                
                // The boxes and the error code are filled before err is examined. Whatever the
                // call returned alongside an error therefore stays visible next to the code.
                txtDateUser.Text = strDatePowerOff;
                txtTimeUser.Text = strTimePowerOff;
                txtDateAPF.Text = str_Date_APF;
                txtTimeAPF.Text = str_Time_APF;
                txtDateLowPower.Text = strDateLPB;
                txtTimeLowPower.Text = strTimeLPB;
                txtTypeOfPowerOff.Text  = str_TypePowerOff.ToString();
                txtPowerOffStatusErr.Text = err.ToString();

            
            // Success returns with no message. Each known failure code gets its own message, and
            // any code not listed falls to the last branch, which shows it as a number.
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return ;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {

                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return ;
            }
            else if (err == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر" );
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                
                return ;
                
            }
            else {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
        }

        /// <summary>
        /// Follows the same flow as btnPowerOffStatus_Click, but Read_Voltage pulls a voltage
        /// string, a date and a time out of status.txt. The results go to txtVoltage_P, txtVoltDate
        /// and txtVoltTime, and the code goes to txtReadBatteryVoltageErr.
        /// </summary>
        private void btnReadBatteryVoltage_Click(Object sender, EventArgs e)
        {
            // Continues only when the file-property read leaves txtReadErrFileProperty at exactly
            // "0".
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
                return;
            string name;
            string strVolt="";
            string strDate="";
            string strTime="";
            int err = 0;
            
            name="status.txt";
            TTRCommands ttrCommands = new TTRCommands();
            SetStatus(txtReadBatteryVoltageErr,"");
            SetStatus(txtVoltage_P,"");
            SetStatus(txtVoltDate,"");
            SetStatus(txtVoltTime,"");
            System.Threading.Thread.Sleep(50);

                int size=0;
                bool found=false;
 
                // Same lookup as the power-off handler: the name is in column 1, the size in
                // column 3, and the first match wins.
                DataTable dt=this.dgvReadFileProperty.DataSource as DataTable;
                
               

                if (dt.Rows.Count>0) 
                {

                                       
                    for (int i=0;i<=dt.Rows.Count-1 ;i++)
                    {
                        if (dt.Rows[i].ItemArray[1].ToString().Trim() == name)
                        {
                           size=Convert.ToInt32(dt.Rows[i].ItemArray[3]) ;
                           found=true;
                           break;
                        }
                    }
                    
                   
                }
                if(!found)
                {
                   MessageBox.Show(name + " خطا در یافتن فایل   ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                   return;
                }
                else if (size==0)
                {
                   MessageBox.Show(name + " اطلاعات ولتاژ در فایل موجود نمی باشد ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                   return;
                }
                
                
                ttrCommands.Read_Voltage(device, name, size, ref strVolt, ref strDate, ref strTime, ref err);
                // The results are displayed before err is checked, so txtReadBatteryVoltageErr
                // always shows the code from this read, including on success.
                txtVoltage_P.Text = strVolt;
                txtVoltDate.Text = strDate;
                txtVoltTime.Text = strTime;
                txtReadBatteryVoltageErr.Text = err.ToString();
            
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return ;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return ;
            }
            else if (err == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر" );
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                
                return ;
                
            }
            else {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
        }

        
        /// <summary>
        /// Runs a self test. It confirms, reads the flash size, deletes every file, writes the
        /// local "test data.txt" into test1 and test2, and checks both by an MD5 comparison after
        /// reading them back. A flash larger than 8 MiB gets a second round that fills more space
        /// and then repeats the write and check on test9 and test10. Any false result ends the test
        /// at once and leaves the files made so far on the device.
        /// </summary>
        private void btnAutoCheck_Click(Object sender, EventArgs e)
        {
            // Every test file is created with 1048576 bytes, which is 1024 × 1024 = 1 MiB.
            int size = 1048576;
            System.Threading.Thread.Sleep(50);
            
            // The test wipes the device, so it needs an explicit Yes. This prompt comes before any
            // device call.
            if (MessageBox.Show("تمامی فایل ها حذف خواهند شد آیا ادامه می دهید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            
            // Get_Dflash_Size returns 0 on every failure and has already shown its own message, so
            // a 0 here simply ends the test.
            int bufferSize = Get_Dflash_Size();
            if (bufferSize == 0)
            {
                return;
            }
            // KillAllFiles also returns true when the file list is empty, so a device with no
            // files goes straight on to creation.
            bool check = KillAllFiles(sender, e);
            if (!check)
            {
                return;
            }
            // test1 and test2 are created and filled from the local data file, because
            // write_To_File is true.
            check = create_File("test1", size, true, sender, e);
            if (!check)
            {
                return;
            }
            check = create_File("test2", size, true, sender, e);



            if (!check)
            {
                return;
            }
            // Both files are read back and compared in the order they were written. The first
            // mismatch or read failure stops the test.
            check = verify("test1", false, sender, e);
            if (!check)
            {
                return;
            }
            check = verify("test2", true, sender, e);
            if (!check)
            {
                return;
            }
            // The comparison is strictly greater than. A flash of exactly 8388608 bytes (8 MiB)
            // skips this block, while one of 16777216 bytes runs it.
            if (bufferSize > 8388608)
            {
                // test3 to test8 are only created, with no data written, so they take space
                // without a transfer. Together with test1 and test2, eight files of 1 MiB (8 MiB
                // in all) have been requested before test9.
                check = create_File("test3", size, false, sender, e);
                if (!check)
                {
                    return;
                }
                check = create_File("test4", size, false, sender, e);
                if (!check)
                {
                    return;
                }
                check = create_File("test5", size, false, sender, e);
                if (!check)
                {
                    return;
                }
                check = create_File("test6", size, false, sender, e);
                if (!check)
                {
                    return;
                }
                check = create_File("test7", size, false, sender, e);
                if (!check)
                {
                    return;
                }

                check = create_File("test8", size, false, sender, e);
                if (!check)
                {
                    return;
                }
                // test9 and test10 are written with real data. A failure here adds a message
                // naming IC number 2 on top of the message create_File has already shown.
                check = create_File("test9", size, true, sender, e);
                if (!check)
                {
                    MessageBox.Show("خطا در آی سی شماره 2 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                check = create_File("test10", size, true, sender, e);
                if (!check)
                {
                    MessageBox.Show("خطا در آی سی شماره 2 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Reads test9 and test10 back and compares them the same way as test1 and test2.
                check = verify("test9", false, sender, e);

                if (!check)
                {
                    return;
                }

                check = verify("test10", true, sender, e);

                if (!check)
                {
                    return;
                }
            }

            // Cleanup is optional, and declining leaves every test file in place. The return value
            // of this final KillAllFiles is not used.
            if (MessageBox.Show("آیا مایلید فایل های تستی را حذف کنید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            KillAllFiles(sender, e);
        }

        /// <summary>
        /// Asks the device for its flash size through ReadDFlashSize and returns the reported
        /// value. A return of 0 means failure, and by then the matching error message has already
        /// been shown to the user.
        /// </summary>
        private Int32 Get_Dflash_Size()
        {
            System.Threading.Thread.Sleep(100);
            int err = 0;
            int size = 0;

            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.ReadDFlashSize(device, ref size, ref err);
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return size;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return 0;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return 0;
            }
            else
            {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا درخواندن سایز بافر=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return 0;
            }
        }

        /// <summary>
        /// Downloads fileName from the device into RFiles\fileName through Read_data2, then
        /// compares the MD5 hash of that copy with the hash of RFiles\test data.txt. Returns true
        /// only when every hash byte matches, and shows a message for either result of the
        /// comparison.
        /// </summary>
        private Boolean verify(string fileName, bool showInExplore, Object sender, EventArgs e)
        {
            bool result = false;

            // RFiles sits next to the executing assembly and is created when missing, so the local
            // paths below always have a parent folder.
            string appFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (!Directory.Exists(appFolder + "\\" + "RFiles"))
                Directory.CreateDirectory(appFolder + "\\" + "RFiles");
            string path = appFolder + "\\" + "RFiles" + "\\" + "test data.txt";
            string path2 = appFolder + "\\" + "RFiles" + "\\" + fileName;
            // Without the reference file there is nothing to compare, so this returns false
            // without a message. create_File, by contrast, reports the missing file.
            if (!File.Exists(path))
            {
                return false;
            }
            // path2 is opened with FileMode.Open right after this, so it has to exist once
            // Read_data2 returns true.
            if (!Read_data2(fileName, path2, sender, e))
            {
                return false;
            }

            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (var fs2 = new FileStream(path2, FileMode.Open, FileAccess.Read))
            {

                // ComputeHash reads each stream from its current position to the end. Both streams
                // are freshly opened, so the whole of each file is hashed, and Hash then returns
                // that digest.
                byte[] firstHash;
                using (var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider())
                {
                    md5.ComputeHash(fs);
                    firstHash = md5.Hash;
                }
                byte[] secondHash;
                using (var md52 = new System.Security.Cryptography.MD5CryptoServiceProvider())
                {
                    md52.ComputeHash(fs2);
                    secondHash = md52.Hash;
                }
                // Both digests are MD5, 16 bytes each. The loop stops at the first differing byte,
                // so index reaches 16 only when all bytes match. Example: a difference at byte 3
                // leaves index at 3, and the result is false.
                int index = 0;
                for (index = 0; index < firstHash.Length; index++)
                {
                    if (firstHash[index] != secondHash[index])
                        break;
                }
                if (index == firstHash.Length)
                {
                    MessageBox.Show("صحیح می باشد  " + fileName + "  محتویات فایل ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    result = true;
                }
                else
                {
                    MessageBox.Show("نادرست  می باشد " + fileName + "  محتویات فایل ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates fileName on the device with the given size and refreshes the file list. When
        /// write_To_File is true, it then uploads the whole local "test data.txt" into the file
        /// through WriteFileBulk, with lblFrom, lblTotal and progressBar1 passed along. Returns
        /// true only when creation and any upload report no error, and shows a message on every
        /// false return.
        /// </summary>
        private Boolean create_File(string fileName, int size, bool write_To_File, Object sender, EventArgs e)
        {
            string appFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location );
            if (!Directory.Exists(appFolder + "\\" + "RFiles"))
                Directory.CreateDirectory(appFolder + "\\" + "RFiles");

            // The reference file is required even when write_To_File is false, so creating an
            // empty file also fails when it is missing.
            string path = appFolder + "\\" + "RFiles" + "\\" + "test data.txt";
            if (!File.Exists(path))
            {
                MessageBox.Show("یافت نشد  " + path + " فایل ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            int err = 0;
            TTRCommands ttrCommands = new TTRCommands();
            SetStatus(lblFrom, "");
            SetStatus(lblTotal, "");
            System.Threading.Thread.Sleep(50);
            // The name is trimmed before it is sent to Create_File.
            ttrCommands.Create_File(device, fileName.Trim(), size, ref err);
            if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return false;
            }
            else if (err == TTRCommands.Error_Response.ErrNone)
            {
                System.Threading.Thread.Sleep(50);
                // Refreshes the file list after a successful creation, before any data is written.
                btnReadFileProperty_Click(sender, e);
                if (write_To_File == true)
                {
                    // The local file is read into memory whole. WriteFileBulk receives these
                    // bytes, not the size argument.
                    byte[] data = File.ReadAllBytes(path);
                    SetStatus(lblFrom, "");
                    SetStatus(lblTotal, "");
                    System.Threading.Thread.Sleep(50);
                  ttrCommands.WriteFileBulk(device,fileName,data,ref err,ref   lblFrom,ref lblTotal,ref progressBar1);
                    // Any nonzero code counts as failure here. The other calls in this file
                    // instead compare against named constants.
                    if (err != 0)
                    {
                        MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در نوشتن فایل تستی=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return false;
                    }


                }

                // Refreshes the file list again, so the grid shows the final state of the file.
                System.Threading.Thread.Sleep(50);
                btnReadFileProperty_Click(sender, e);
                return true;



            }
            else
            {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در ایجاد فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
        
        
        /// <summary>
        /// Refreshes the file list, then deletes every file it lists. With no rows, nothing is
        /// deleted and true is returned, so callers can treat an empty device as already cleared.
        /// </summary>
        private Boolean KillAllFiles(Object sender, EventArgs e)
        {
            bool error = true;
            btnReadFileProperty_Click(sender, e);
            System.Threading.Thread.Sleep(50);
            if (dgvReadFileProperty.Rows.Count > 0)
            {
                error = Delete_All_Files(sender, e);
            }
            return error;
        }
        

        /// <summary>
        /// Deletes each file shown in dgvReadFileProperty with Delete_File and stops at the first
        /// error. It then calls WriteHardProperty with two zero values. Returns true only when
        /// every delete and that final write succeed, and any exception is shown and yields false.
        /// </summary>
        private Boolean Delete_All_Files(Object sender, EventArgs e)
        {
            Boolean res = false;
            int err = 0;
            lblwait.Visible = true;
            lblwait.Invalidate();
            lblwait.Refresh();
            TTRCommands ttrCommands = new TTRCommands();
            try
            {
                // Walks the grid rows as they stand. The list is refreshed only after the loop or
                // on an error exit, so rows are not rebuilt while they are being iterated.
                foreach (DataGridViewRow row in dgvReadFileProperty.Rows)
                {
                    string name = row.Cells["Name"].Value.ToString();
                        // Reads the Name and MaxFileSize cells by column name, unlike the status
                        // readers, which take DataTable columns by position.
                        int size = Convert.ToInt32(row.Cells["MaxFileSize"].Value) ;
                        // chkDeletePhysically is read for every row and passed to Delete_File as
                        // its remove flag.
                        bool remove = chkDeletePhysically.Checked;
                        ttrCommands.Delete_File(device, name, remove, size, ref err);
                        // Every failure hides the wait label and returns false. All branches
                        // except no device also refresh the file list, so the grid shows which
                        // files are left.
                        if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                        {
                            MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            lblwait.Visible = false;
                            return false;
                        }
                        else if (err == TTRCommands.Error_Response.Err_Stream_Write)
                        {
                            Msb_ErrConnection(err);
                            lblwait.Visible = false;
                            btnReadFileProperty_Click(sender, e);
                            return false;
                        }
                        else if (err != TTRCommands.Error_Response.ErrNone)
                        {
                            if (err == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
                            {
                                MessageBox.Show("باز می باشد  " + name.Trim() + "  فایل" + Environment.NewLine + err.ToString() + "=کد خطا", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                lblwait.Visible = false;
                                btnReadFileProperty_Click(sender, e);
                                return false;
                            }
                            else if (err == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
                            {
                                MessageBox.Show("یافت نشد  " + name.Trim() + " فایل " + Environment.NewLine + err.ToString() + "=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                lblwait.Visible = false;
                                btnReadFileProperty_Click(sender, e);
                                return false;
                            }
                            else if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
                            {
                                MessageBox.Show("data خطا در خواندن از فلش " + Environment.NewLine + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                lblwait.Visible = false;
                                btnReadFileProperty_Click(sender, e);
                                return false;
                            }
                            else
                            {
                                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                lblwait.Visible = false;
                                btnReadFileProperty_Click(sender, e);
                                return false;
                            }
                        }
                }

                
                // All deletes succeeded, so the label is hidden and the list refreshed before the
                // final device write.
                lblwait.Visible = false;
                System.Threading.Thread.Sleep(50);
                btnReadFileProperty_Click(sender, e);
                int nof = 0;
                int nouc = 0;
                // nof and nouc are both 0. Only ErrNone from WriteHardProperty lets the method
                // reach res = true, and every other code returns false after its message.
                ttrCommands.WriteHardProperty(device, nof, nouc, ref err);
                if (err == TTRCommands.Error_Response.ErrNone)
                {
                    MessageBox.Show("حذف  فایل ها با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    btnReadFileProperty_Click(sender, e);
                }
                else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {

                    Msb_ErrConnection(err);
                    return false;
                }
                else
                {
                    MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در حذف فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }

                res = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                lblwait.Visible = false;
            }
            return res;
        }

        /// <summary>
        /// Reads the error record from status.txt: a character field, its date and time, and four
        /// integers that are shown as numbers in the Blue, File, RTC and low-power boxes. It uses
        /// the same precondition and the same DataTable lookup as btnPowerOffStatus_Click.
        /// </summary>
        private void button3_Click(Object sender, EventArgs e)
        {
            btnReadFileProperty_Click(sender, e);
            if (txtReadErrFileProperty.Text != "0")
                return;


            string name;
            string strDateErr;
            string strTimeErr;
            string strErrChar;
            int err = 0;
            int int_BlueErr = 0;
            int int_FileErr = 0;
            int int_RTCErr = 0;
            int int_Lowpower = 0;
            name="status.txt";

            strDateErr="";
            strTimeErr="";
            strErrChar="";
            TTRCommands ttrCommands = new TTRCommands();
            // Clears the character box, the code box and the four integer boxes before the lookup.
            SetStatus(txtErrorsErr,"");
            SetStatus(txtErrChar,"");
            SetStatus(txtBlueErr,"");
            SetStatus(txtFileErr,"");
            SetStatus(txtRTCErr,"");
            SetStatus(txtLowPowerError,"");

            System.Threading.Thread.Sleep(50);

                int size=0;
                
                bool found=false;

                // Same lookup as the other status readers: the name is in column 1, the size in
                // column 3, and the first match is used.
                DataTable dt=this.dgvReadFileProperty.DataSource as DataTable;
                

                
                if (dt.Rows.Count>0) 
                {

                                       
                    for (int i=0;i<=dt.Rows.Count-1 ;i++)
                    {
                        if (dt.Rows[i].ItemArray[1].ToString().Trim() == name)
                        {
                           size=Convert.ToInt32(dt.Rows[i].ItemArray[3]) ;
                           found=true;
                           break;
                        }
                    }
                    
                   
                }
               
            if(!found)
            {
               MessageBox.Show(name + " خطا در یافتن فایل    ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
               return ;
            }
            else if (size==0)
            {
              MessageBox.Show( "اطلاعات مورد نظر در فایل یافت نشد ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              return ;
            }

            // The four integers start at 0, so any of them that ErrorsOffStatus leaves unassigned
            // is shown as 0.
            ttrCommands.ErrorsOffStatus(device, name, size, ref strErrChar, ref strDateErr, ref strTimeErr, ref err, ref int_BlueErr, ref int_FileErr, ref int_RTCErr, ref int_Lowpower);
            
            txtErrDate.Text = strDateErr;
            txtErrTime.Text = strTimeErr;
            txtErrChar.Text  = strErrChar.ToString();
            txtErrorsErr.Text = err.ToString();
            txtBlueErr.Text = int_BlueErr.ToString();
            txtFileErr.Text = int_FileErr.ToString();
            txtRTCErr.Text = int_RTCErr.ToString();
            txtLowPowerError.Text = int_Lowpower.ToString();
            
            
            // Success returns quietly. The other codes map to the same messages used by the
            // power-off and voltage readers.
            if (err == TTRCommands.Error_Response.ErrNone)
            {
                return ;
            }
            else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
            else if (err == TTRCommands.Error_Response.Err_Stream_Write)
            {
                Msb_ErrConnection(err);
                return ;
            }
            else if (err == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
            {
                MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_READ_DFLASH)
            {
                MessageBox.Show("خطا در خواندن کلاستر" );
                
                return ;
                
            }
            else if (err == TTRCommands.Error_File.ERROR_EOF_OCCURED)
            {
                MessageBox.Show("EOF before retching to end of file");
                
                return ;
                
            }
            else if (err == TTRCommands.Error_Response.ERROR_PARAMETER)
            {
                MessageBox.Show("خطا در مقدار پارامترهای ورودی");
                
                return ;
                
            }
            else {
                MessageBox.Show(err.ToString() + " " + Environment.NewLine + "خطا در خواندن فایل=کد خطا ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return ;
            }
        }

        private void gbLCDBacklight_Enter(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the LCD contrast from the device into nudContrast and always writes the returned
        /// code to txtErrContrast.
        /// </summary>
        private void btnReadSettings_Click(Object sender, EventArgs e)
        {
            
          
            {
                int err = 0;
                int value = 0;
                // Clears the contrast control and the error box before the read.
                SetStatus(nudContrast,"");
                SetStatus(txtErrContrast, "");
                System.Threading.Thread.Sleep(50);
                
                TTRCommands ttrCommands = new TTRCommands();
                ttrCommands.Read_LCD_Contrast(device, ref value, ref err);
                // The code is shown before it is examined. A code other than the three checked
                // below gets no message and is visible only in txtErrContrast.
                txtErrContrast.Text = err.ToString();
                
                if (err == TTRCommands.Error_Response.Err_Stream_Write)
                {
                    Msb_ErrConnection(err);
                    return;
                }
                else if (err == TTRCommands.Error_Response.ErrNone)
                {
                    // The control is updated only on ErrNone, through its Text property, with the
                    // value as decimal text.
                    nudContrast.Text = value.ToString();
                }
                  
          
                else if (err == TTRCommands.Error_Response.ERROR_DeviceSelected)
                {
                    MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        
        }

        /// <summary>
        /// Sends the value of nudContrast to the device and shows the resulting code in
        /// txtErrContrast. Success returns with no message.
        /// </summary>
        private void btnWriteSettings_Click(Object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(50);
            int err = 0;
            // Convert.ToInt32 on the decimal Value rounds to the nearest integer, with ties going
            // to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
            int value = System.Convert.ToInt32(nudContrast.Value);
                   
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.Write_LCD_Contrast(device, value, ref err);
            txtErrContrast.Text = err.ToString();
            // The checks run in this order: success, no device, a connection-stream write failure,
            // a parameter error, then any other code, and each failure shows its numeric code in
            // the message.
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
            else
            {
                MessageBox.Show("خطا درنوشتن شماره منحصر بفرد دستگاه" + Environment.NewLine + "Error code :" + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }
        }

        private void GroupBox1_Enter(Object sender, EventArgs e)
        {
        }
    }
}
