/*
 * Button handlers for a partial form that drive a connected device through a new TTRCommands
 * instance on each click. Each one passes the form's shared device field and gets an integer error
 * code back by ref. That code is then matched against TTRCommands.Error_Response and Error_File
 * constants to pick a message box or a follow-up action. Reads of file or flash data are turned
 * into text and saved in an RFiles folder beside the running assembly, under names built from the
 * input boxes. Several handlers refresh other views on success by calling those views' click
 * handlers directly, sometimes on the same UI thread that the device call just blocked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace USB_TTR
{
	public partial class frmTTR : Form
	{
		/// <summary>
		/// Reads part of the file selected in dgvReadFileProperty from the device and saves it to
		/// disk; when the output file already exists, the user is asked before it is deleted and
		/// the handler runs again.
		/// </summary>
		private void btnReadFromOffset_Click(object sender, EventArgs e)
		{
			string fileContent = "";
			// Both boxes must hold non-blank text before anything else runs; they are later parsed
			// with Convert.ToInt32, so non-numeric text throws instead of being caught here.
			if (string.IsNullOrWhiteSpace(txtFromOffs.Text) || string.IsNullOrWhiteSpace(txtNumOfss.Text))
			{
				MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else if (dgvReadFileProperty.SelectedRows.Count <= 0)
			{
				MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				// Name, Size and No are read from CurrentRow, not from SelectedRows; the check
				// above only ensures that at least one row is selected.
				string fileName = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
				Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["Size"].Value);
				int fileNo = Convert.ToInt32(dgvReadFileProperty.CurrentRow.Cells["No"].Value);
				byte[] fileData = null;
				// Output goes to an RFiles folder next to the executing assembly; the folder is
				// created on first use so that the file writes below have a target.
				string folderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\RFiles";
				if (!System.IO.Directory.Exists(folderPath))
				{
					System.IO.Directory.CreateDirectory(folderPath);
				}
				// The name starts with a space, then both input texts, then the trimmed device
				// file name; offset 0, count 512 and name "LOG" give " from 0 to 512_LOG". Each
				// distinct pair of inputs therefore gets its own file.
				string filePath = folderPath + "\\" + " from " + txtFromOffs.Text + " to " + txtNumOfss.Text + "_" + fileName.Trim();
				var myErrorCode = 0;
				// When the file already exists, the device is not contacted and the overwrite
				// prompt in the else branch runs instead.
				if (!System.IO.File.Exists(filePath))
				{
					var ttrCommands = new USB_TTR.TTRCommands();
					SetStatus(lblFrom, "");
					SetStatus(lblTotal, "");
					// Pauses 50 ms after clearing the progress labels and before the blocking
					// device call.
					System.Threading.Thread.Sleep(50);
					// Picks between the two ReadFile overloads: the checked one also receives
					// lblFrom and lblTotal to update during the read, while the other updates only
					// progressBar1.
					if (chkUpdateLbl.Checked)
					{
						ttrCommands.ReadFile(device, fileName, fileNo, Convert.ToInt32(txtFromOffs.Text), Convert.ToInt32(txtNumOfss.Text), ref fileData, ref myErrorCode, ref lblFrom, ref lblTotal, ref progressBar1);
					}
					else
					{
						ttrCommands.ReadFile(device, fileName, fileNo, Convert.ToInt32(txtFromOffs.Text), Convert.ToInt32(txtNumOfss.Text), ref fileData, ref myErrorCode, ref progressBar1);
					}
					// Only ErrNone falls through to the file write below; every other branch
					// returns, so nothing is written to disk on failure.
					if (myErrorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
					{
						MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + myErrorCode, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else if (myErrorCode == TTRCommands.Error_Response.Err_Stream_Write)
					{
						Msb_ErrConnection(myErrorCode);
						return;
					}
					else if (myErrorCode == TTRCommands.Error_Response.ErrNone)
					{
						int i = 0;
						// Casts each byte to a char with the same code point (0 to 255). Writing
						// with ISO-8859-1 below maps those chars one to one back to the original
						// byte values, so the saved file matches the received bytes. The
						// concatenation builds a new string on every byte, so the cost grows
						// quadratically with the read length.
						while (i <= fileData.Length - 1)
						{
							fileContent = string.Concat(fileContent, ((char)fileData[i]).ToString());
							i++;
						}
					}
					else if (myErrorCode == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
					{
						MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
						return;
					}
					else if (myErrorCode == TTRCommands.Error_File.ERROR_READ_DFLASH)
					{
						MessageBox.Show("خطا در خواندن کلاستر");
						return;
					}
					else if (myErrorCode == TTRCommands.Error_File.ERROR_EOF_OCCURED)
					{
						MessageBox.Show("EOF before retching to end of file");
						return;
					}
					else if (myErrorCode != TTRCommands.Error_Response.ERROR_PARAMETER)
					{
						MessageBox.Show(string.Concat(myErrorCode.ToString(), " ", Environment.NewLine, "خطا در خواندن فایل=کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else
					{
						MessageBox.Show("خطا در مقدار پارامترهای ورودی");
						return;
					}
					// Creates or empties the file and closes the handle at once, before the
					// StreamWriter reopens it with append set to false.
					System.IO.File.Create(filePath).Close();
					var streamWriter = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
					streamWriter.Write(fileContent);
					streamWriter.Close();
					MessageBox.Show(string.Concat("Read Data Successfully\r\nفایلی با نام\r\n", fileName.Trim().ToString(), "\r\nدر مسیر\r\n", folderPath, "\r\nایجاد شد"));
				}
				else if (MessageBox.Show(string.Concat("فایلی با نام\r\n", fileName.Trim().ToString(), "\r\nدر مسیر\r\n", folderPath, "\r\nوجود دارد\r\nآیا روی فایل موجود بازنویسی شود؟"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// After a Yes, the file is deleted and the handler calls itself. The existence
					// check then fails, so the second pass reads from the device and writes a
					// fresh file. If the delete throws, the recursive call is skipped and only the
					// exception text is shown.
					if (System.IO.File.Exists(filePath))
					{
						try
						{
							System.IO.File.Delete(filePath);
							btnReadFromOffset_Click(sender, e);
						}
						catch (Exception exception)
						{
							MessageBox.Show(string.Concat(exception.Message, " ", Environment.NewLine, "خطا در حذف فایل"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				return;
			}
		}

		/// <summary>
		/// Opens the selected file on the device by name; on success it refreshes the file grid by
		/// calling btnReadFileProperty_Click.
		/// </summary>
		private void btnOpenFile_Click(object sender, EventArgs e)
		{
			int errorCode = 0;
			if (dgvReadFileProperty.SelectedRows.Count <= 0)
			{
				MessageBox.Show("فایلی انتخاب نشده است!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				string fileName = dgvReadFileProperty.CurrentRow.Cells["Name"].Value.ToString();
				var ttrCommands = new USB_TTR.TTRCommands();
				// Only the Name cell of CurrentRow is sent; the file number is not used for
				// opening.
				ttrCommands.Open_File(device, fileName, ref errorCode);
				if (errorCode == TTRCommands.Error_Response.ErrNone)
				{
					MessageBox.Show("باز کردن فایل با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					btnReadFileProperty_Click(sender, e);
				}
				else if (errorCode == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
				{
					MessageBox.Show(string.Concat("یافت نشد  ", fileName.Trim(), " فایل ", Environment.NewLine, errorCode.ToString(), "=کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				else if (errorCode == TTRCommands.Error_File.ERROR_READ_DFLASH)
				{
					MessageBox.Show(string.Concat("data خطا در خواندن از فلش ", Environment.NewLine, errorCode.ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				else
				{
					MessageBox.Show(string.Concat(errorCode.ToString(), " ", Environment.NewLine, "خطا در باز کردن فایل=کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
		}

		/// <summary>
		/// Asks the device for its first empty flash sector and shows the sector number and address
		/// it returns; the file property grid is refreshed afterwards.
		/// </summary>
		private void btn1stMicroEmptySector_Click(object sender, EventArgs e)
		{
			var sectorNo = 0;
			var sectorAddress = 0;
			var errorCode = 0;
			var ttrCommands = new USB_TTR.TTRCommands();
			// sectorNo and sectorAddress start at 0 and are shown only when the error code is
			// ErrNone.
			ttrCommands.Read_First_Empty_Sector(device, ref sectorNo, ref sectorAddress, ref errorCode);
			if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
			{
				MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", errorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (errorCode != TTRCommands.Error_Response.ErrNone)
			{
				MessageBox.Show(string.Concat(errorCode.ToString(), " ", Environment.NewLine, "خطا در خواندن شماره اولین سکتور فلش =کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				MessageBox.Show(string.Concat("خواندن شماره اولین سکتور فلش  با موفقیت انجام شد", Environment.NewLine, sectorNo, " :شماره اولین سکتور خالی فلش", Environment.NewLine, sectorAddress, " :آدرس سکتور "), "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				btnReadFileProperty_Click(sender, e);
			}
		}

		/// <summary>
		/// Sets the status of one user program slot from txtSetUP_Num and a one-character status
		/// from cmbSetUP_Status. On success it reloads all user program specifications.
		/// </summary>
		private void btnSetUserProgramStatus_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtSetUP_Num.Text))
			{
				MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				var validDigits = new char[] { '1', '2', '3' };
				// Requires exactly one character, and IndexOfAny must find it among '1', '2' and
				// '3', so the only accepted texts are "1", "2" and "3". This keeps the later
				// Convert.ToByte within that range.
				if (txtSetUP_Num.Text.Length != 1 || txtSetUP_Num.Text.IndexOfAny(validDigits) == -1)
				{
					MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				else
				{
					// A length of exactly one guarantees that Convert.ToChar gets a
					// single-character string, which it converts to that character.
					if (cmbSetUP_Status.Text.Length != 1)
					{
						MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					var myErrorCode = 0;
					var status = Convert.ToChar(cmbSetUP_Status.Text);
					var ttrCommands = new USB_TTR.TTRCommands();
					ttrCommands.Set_User_Program_Status(device, Convert.ToByte(txtSetUP_Num.Text), status, ref myErrorCode);
					// The raw error code is shown in txtErrSetUP before branching, so even
					// unhandled codes that return silently in the last else remain visible.
					txtErrSetUP.Text = myErrorCode.ToString();
					if (myErrorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
					{
						MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", myErrorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else if (myErrorCode == TTRCommands.Error_Response.Err_Stream_Write)
					{
						Msb_ErrConnection(myErrorCode);
						return;
					}
					else if (myErrorCode == TTRCommands.Error_Response.ErrNone)
					{
						btnReadAllUserProgramSpecification_Click(sender, e);
					}
					else
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Closes every open file on the device and refreshes the file grid on success; codes other
		/// than the ones matched here get a generic message that includes the code.
		/// </summary>
		private void btnCloseAllFiles_Click(object sender, EventArgs e)
		{
			int errorCode = 0;
			var ttrCommands = new USB_TTR.TTRCommands();
			ttrCommands.Close_All_Files(device, ref errorCode);
			if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
			{
				MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", errorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (errorCode == TTRCommands.Error_Response.ErrNone)
			{
				MessageBox.Show("تمامی فایل ها با موفقیت بسته شدند", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				btnReadFileProperty_Click(sender, e);
			}
			else if (errorCode == TTRCommands.Error_File.ERROR_READ_DFLASH)
			{
				MessageBox.Show(string.Concat("data خطا در خواندن از فلش ", Environment.NewLine, errorCode.ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				MessageBox.Show(string.Concat(errorCode.ToString(), " ", Environment.NewLine, " خطا در بستن فایل ها=کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
		}

		/// <summary>
		/// Sends the two numbers from txtNOF and txtNOUC to the device with WriteHardProperty.
		/// Apart from the device-selection and connection errors, the result code is written into
		/// txtErrReadHardProperty instead of a message box.
		/// </summary>
		private void btnFormat_Click(object sender, EventArgs e)
		{
			// Clears both output boxes first so that a previous result is not mistaken for this
			// one; txtReserved is only cleared here and not filled.
			SetStatus(txtErrReadHardProperty, "");
			SetStatus(txtReserved, "");
			System.Threading.Thread.Sleep(50);
			var myErrorCode = 0;
			if (string.IsNullOrWhiteSpace(txtNOF.Text) || string.IsNullOrWhiteSpace(txtNOUC.Text))
			{
				MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				var nof = Convert.ToInt32(txtNOF.Text);
				var nouc = Convert.ToInt32(txtNOUC.Text);
				var ttrCommands = new USB_TTR.TTRCommands();
				ttrCommands.WriteHardProperty(device, nof, nouc, ref myErrorCode);
				if (myErrorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
				{
					MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", myErrorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				else if (myErrorCode == TTRCommands.Error_Response.Err_Stream_Write)
				{
					Msb_ErrConnection(myErrorCode);
					return;
				}
				else
				{
					// This branch handles ErrNone as well as every other device error, so a
					// successful call shows its code in the text box too.
					txtErrReadHardProperty.Text = myErrorCode.ToString();
					return;
				}
			}
		}

		/// <summary>
		/// Reads a range of bytes from one data-flash page and saves it as a text file in RFiles,
		/// then opens Explorer with the new file selected. The existing-file and overwrite logic
		/// follows the same pattern as btnReadFromOffset_Click.
		/// </summary>
		private void btnReadPage_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtRdPageOffset.Text) || string.IsNullOrWhiteSpace(txtRdPageNo.Text) || string.IsNullOrWhiteSpace(txtRdPageNumOfBytes.Text))
			{
				MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				string pageContent = "";
				var pageNo = Convert.ToInt32(txtRdPageNo.Text);
				var offset = Convert.ToInt32(txtRdPageOffset.Text);
				var numOfBytes = Convert.ToInt32(txtRdPageNumOfBytes.Text);
				// Page 3, offset 10 and 64 bytes give "page3 from 10 to 64.txt". The raw box texts
				// are used, so leading zeros or spaces produce a different file name from the same
				// parsed numbers.
				string fileName = string.Concat(new string[] { "page", txtRdPageNo.Text, " from ", txtRdPageOffset.Text, " to ", txtRdPageNumOfBytes.Text, ".txt" });
				byte[] pageData = null;
				string folderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\RFiles";
				if (!System.IO.Directory.Exists(folderPath))
				{
					System.IO.Directory.CreateDirectory(folderPath);
				}
				string filePath = folderPath + "\\" + fileName;
				var myErrorCode = 0;
				if (!System.IO.File.Exists(filePath))
				{
					var ttrCommands = new USB_TTR.TTRCommands();
					// Page number, offset and byte count are parsed before the call; any
					// non-numeric entry throws in Convert.ToInt32 above before the device is
					// contacted.
					ttrCommands.ReadDFlashPage(device, pageNo, offset, numOfBytes, ref pageData, ref myErrorCode);
					if (myErrorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
					{
						MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", myErrorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else if (myErrorCode == TTRCommands.Error_Response.Err_Stream_Write)
					{
						Msb_ErrConnection(myErrorCode);
						return;
					}
					else
					{
						if (myErrorCode == TTRCommands.Error_Response.ErrNone)
						{
							int i = 0;
							// Uses the same byte-to-char mapping as the offset read so that the
							// ISO-8859-1 writer restores the exact bytes.
							while (i <= pageData.Length - 1)
							{
								pageContent = string.Concat(pageContent, ((char)pageData[i]).ToString());
								i++;
							}
						}
						else if (myErrorCode == TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN)
						{
							MessageBox.Show("خطا در باز شدن فایل. دوباره سعی شود");
							return;
						}
						else if (myErrorCode == TTRCommands.Error_File.ERROR_READ_DFLASH)
						{
							MessageBox.Show("خطا در خواندن کلاستر");
							return;
						}
						else if (myErrorCode == TTRCommands.Error_File.ERROR_EOF_OCCURED)
						{
							MessageBox.Show("EOF before retching to end of file");
							return;
						}
						else if (myErrorCode != TTRCommands.Error_Response.ERROR_PARAMETER)
						{
							MessageBox.Show(string.Concat(myErrorCode.ToString(), " ", Environment.NewLine, "خطا در خواندن فایل=کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						else
						{
							MessageBox.Show(string.Concat("خطا در مقدار پارامترهای ورودی", Environment.NewLine, "Error code :", myErrorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						System.IO.File.Create(filePath).Close();
						var streamWriter = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
						streamWriter.Write(pageContent);
						streamWriter.Close();
						MessageBox.Show(string.Concat("Read Data Successfully\r\nفایلی با نام\r\n", fileName, "\r\nدر مسیر\r\n", folderPath, "\r\nایجاد شد"));
						// The /select switch makes Explorer open the folder with the file
						// highlighted; the path is wrapped in quotes so the spaces in the
						// generated name stay in one argument.
						string explorerArgs = "/select, \"" + filePath + "\"";
						System.Diagnostics.Process.Start("explorer.exe", explorerArgs);
					}
					
				}
				else if (MessageBox.Show(string.Concat("فایلی با نام\r\n", fileName, "\r\nدر مسیر\r\n", folderPath, "\r\nوجود دارد\r\nآیا روی فایل موجود بازنویسی شود؟"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (System.IO.File.Exists(filePath))
					{
						try
						{
							// The delete is followed by a recursive call that finds no file and
							// performs a fresh read; if the delete fails, the exception message is
							// shown and no read happens.
							System.IO.File.Delete(filePath);
							btnReadPage_Click(sender, e);
						}
						catch (Exception exception)
						{
							MessageBox.Show(string.Concat(exception.Message, " ", Environment.NewLine, "خطا در حذف فایل"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				return;
			}
		}

		/// <summary>
		/// Erases a page, sector or block of the device data flash after a Yes/No confirmation,
		/// showing lblwait while the call runs.
		/// </summary>
		private void btnEraseDflash_Click(object sender, EventArgs e)
		{
			var myErrorCode = 0;
			if (string.IsNullOrWhiteSpace(txtPageOrSectorOrBlockNo.Text) || string.IsNullOrWhiteSpace(cmbEraseType.Text))
			{
				MessageBox.Show("لطفا پارامترهای ورودی را وارد نمایید!  ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else if (MessageBox.Show("آیا قصد پاک کردن  محتویات فلاش دارید؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Invalidate and Refresh repaint the label immediately, since the blocking
				// Erase_Dflash call on this thread would otherwise delay painting until it
				// returns.
				lblwait.Visible = true;
				lblwait.Invalidate();
				lblwait.Refresh();
				int itemNo = Convert.ToInt32(txtPageOrSectorOrBlockNo.Text);
				// The erase type is the one-based combo index: the first item sends 1. With no
				// item selected, SelectedIndex is -1 and 0 is sent.
				int selectedIndex = cmbEraseType.SelectedIndex + 1;
				// This instance gets its own WriteTimeOut and ReadTimeOut before the erase call;
				// other handlers create TTRCommands without setting them.
				var ttrCommands = new USB_TTR.TTRCommands()
				{
					WriteTimeOut = 20000,
					ReadTimeOut = 100000
				};
				ttrCommands.Erase_Dflash(device, selectedIndex, itemNo, ref myErrorCode);
				if (myErrorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
				{
					MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", myErrorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Every outcome after the erase call hides lblwait before returning, so the
					// label never stays visible after this handler ends.
					lblwait.Visible = false;
					return;
				}
				else if (myErrorCode == TTRCommands.Error_Response.Err_Stream_Write)
				{
					Msb_ErrConnection(myErrorCode);
					lblwait.Visible = false;
					return;
				}
				else
				{
					if (myErrorCode == TTRCommands.Error_Response.ErrNone)
					{
						MessageBox.Show("محتوای مورد نظر با موفقیت پاک شد!", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						lblwait.Visible = false;
						return;
					}
					else
					{
						MessageBox.Show(string.Concat(myErrorCode.ToString(), " ", Environment.NewLine, "خطا در پاک کردن محتوا =کد خطا "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						lblwait.Visible = false;
						return;
					}
				}
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Fills the six date and time boxes with the local current time. The boxes are cleared
		/// first, and DoEvents lets the cleared state paint before the new values appear.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			SetStatus(txtY, "");
			SetStatus(txtMo, "");
			SetStatus(txtD, "");
			SetStatus(txtH, "");
			SetStatus(txtM, "");
			SetStatus(txtS, "");
			Application.DoEvents();
			System.Threading.Thread.Sleep(50);
			DateTime now = DateTime.Now;
			string stamp = null;
			// The fixed format yyyyMMddHHmmss always yields 14 digits with zero padding and a
			// 24-hour clock. The substrings at 0, 4, 6, 8, 10 and 12 therefore pick year (4
			// digits), month, day, hour, minute and second (2 digits each).
			stamp = now.ToString("yyyyMMddHHmmss");
			txtY.Text = stamp.Substring(0, 4);
			txtMo.Text = stamp.Substring(4, 2);
			txtD.Text = stamp.Substring(6, 2);
			txtH.Text = stamp.Substring(8, 2);
			txtM.Text = stamp.Substring(10, 2);
			txtS.Text = stamp.Substring(12, 2);
		}

		/// <summary>
		/// Sends a file chosen from disk to the device as user program 1, 2 or 3. The file name
		/// without its extension is the program name. The transfer is timed and reported in
		/// seconds, and the program list is reloaded on success.
		/// </summary>
		private void btnSendFrimWare_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txt_UpNom.Text))
			{
				MessageBox.Show("شماره برنامه تعیین نشده است !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else
			{
				var validDigits = new char[] { '1', '2', '3' };
				// Same single-character rule as btnSetUserProgramStatus_Click: only "1", "2" or
				// "3" pass, so Convert.ToByte below gets 1 to 3.
				if (txt_UpNom.Text.Length != 1 || txt_UpNom.Text.IndexOfAny(validDigits) == -1)
				{
					MessageBox.Show("شماره برنامه تعیین شده معتبر نمی باشد !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				else
				{
					byte[] programData = null;
					int errorCode = 0;
					var ttrCommands = new USB_TTR.TTRCommands();
					Stream stream = null;
					var openFileDialog = new OpenFileDialog();
					string programName = "";
					string programPath = "";
					openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
					// FilterIndex is one-based, so 2 preselects the "All files" entry of the
					// filter.
					openFileDialog.FilterIndex = 2;
					openFileDialog.RestoreDirectory = true;
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						try
						{
							// The dialog's stream is opened only as a readability check; the bytes
							// are then read again through the path with ReadAllBytes, and the
							// finally block closes the stream on both paths.
							stream = openFileDialog.OpenFile();
							if (stream != null)
							{
								programPath = openFileDialog.FileName.ToString();
								programName = System.IO.Path.GetFileNameWithoutExtension(programPath);
								programData = System.IO.File.ReadAllBytes(programPath);
							}
						}
						catch (Exception exception)
						{
							MessageBox.Show(string.Concat("Cannot read file from disk. Original error: ", exception.Message));
							return;
						}
						
						finally
						{
							if (stream != null)
							{
								stream.Close();
							}
						}
						// The program name is limited to 20 characters after trimming; longer
						// names stop before the confirmation prompt.
						if (programName.Trim().Length > 20)
						{
							MessageBox.Show("!طول نام فایل نمی تواند بیشتر از 20 باشد", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						else if (MessageBox.Show(string.Concat(new string[] { "ارسال برنامه انجام شود؟", Environment.NewLine, programName.Trim(), " :نام برنامه", Environment.NewLine, txt_UpNom.Text.Trim(), " :شماره برنامه " }), "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							SetStatus(lblfrom2, "");
							SetStatus(lbltotal2, "");
							System.Threading.Thread.Sleep(50);
							var stopwatch = System.Diagnostics.Stopwatch.StartNew();
							// Takes programName, the full path and the bytes already read, plus
							// lblfrom2, lbltotal2 and progressBar2 by ref so that the call can
							// update them during the transfer.
							ttrCommands.WriteUserProgramData(device, programName, programPath, programData, Convert.ToByte(txt_UpNom.Text), ref errorCode, ref lblfrom2, ref lbltotal2, ref progressBar2);
							stopwatch.Stop();
							if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
							{
								MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", errorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							else if (errorCode == TTRCommands.Error_Response.Err_Stream_Write)
							{
								Msb_ErrConnection(errorCode);
								return;
							}
							else
							{
								// Errors are checked in order: device selection, then connection,
								// then ErrNone, and only then the file-specific codes; anything
								// unmatched gets the generic write message.
								if (errorCode != TTRCommands.Error_Response.ErrNone)
								{
									if (errorCode == TTRCommands.Error_File.ERROR_FILE_IS_OPEN)
									{
										MessageBox.Show(string.Concat(new string[] { "باز می باشد  فایل", Environment.NewLine, errorCode.ToString(), "=کد خطا" }), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									}
									else if (errorCode == TTRCommands.Error_File.ERROR_FILE_NOT_FOUND)
									{
										MessageBox.Show(string.Concat(new string[] { "یافت نشد  فایل ", Environment.NewLine, errorCode.ToString(), "=کد خطا " }), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									}
									else if (errorCode == TTRCommands.Error_File.ERROR_READ_DFLASH)
									{
										MessageBox.Show(string.Concat("data خطا در خواندن از فلش ", Environment.NewLine, errorCode.ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									}
									else
									{
										MessageBox.Show(string.Concat(new string[] { errorCode.ToString(), " ", Environment.NewLine, "خطا در نوشتن  فایل=کد خطا " }), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									}
								}
								else
								{
									double totalSeconds = stopwatch.Elapsed.TotalSeconds;
									// The format "0.##" keeps at most two decimals and drops
									// trailing zeros: 3.456 seconds is shown as "3.46", and
									// exactly 2 seconds as "2".
									string duration = string.Format("{0:0.##}", totalSeconds);
									MessageBox.Show(string.Concat(new string[] { "ارسال برنامه با موفقیت انجام شد", Environment.NewLine, "مدت زمان : ", duration, " ثانیه " }), "توجه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									btnReadAllUserProgramSpecification_Click(sender, e);
									return;
								}
							}
						}
						
					}
					else
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the user program information first and only continues when the refresh leaves
		/// txtErrUserProgram holding exactly "0". It then sends ExecuteUserProgram and shows any
		/// result other than device-selection or connection errors in txtErrfrmW.
		/// </summary>
		private void btnExecuteUserProgram_Click(object sender, EventArgs e)
		{
			btnReadUserProgramInformation_Click(sender, e);
			if (txtErrUserProgram.Text != "0")
			{
				return;
			}
			int errorCode = 0;
			int programNo = 0;
			var ttrCommands = new USB_TTR.TTRCommands();
			// programNo stays 0 here, so this call always sends program number 0 regardless of any
			// input box.
			ttrCommands.ExecuteUserProgram(device, programNo, ref errorCode);
			if (errorCode == TTRCommands.Error_Response.ERROR_DeviceSelected)
			{
				MessageBox.Show(string.Concat("No device selected", Environment.NewLine, "Error code :", errorCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (errorCode == TTRCommands.Error_Response.Err_Stream_Write)
			{
				Msb_ErrConnection(errorCode);
			}
			else
			{
				txtErrfrmW.Text = errorCode.ToString();
			}
		}
	}
}
