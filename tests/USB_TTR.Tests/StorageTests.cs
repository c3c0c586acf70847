/*
 * Drives the TTRCommands file, D-flash, hard-property, user-program and status.txt calls against
 * an ArmBoard and asserts on the error code each call returns through a ref int. The constructor
 * builds a fresh board and installs it as the only listed device. xUnit creates a new instance for
 * each test, so no test sees another's files. FileTable and Create wrap two flows the tests reuse:
 * reading file properties into a DataTable, and creating a file then bulk writing it. Several
 * calls depend on order, such as opening a file before ReadFile and closing it before delete or
 * rename.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HidSharp;
using TTR10Stub;
using Xunit;

namespace USB_TTR.Tests
{
    // The calls behind Test_Arm's hidden tabs (files, D-flash pages, user programs, status.txt),
    // made as their handlers make them, against the ARM board stand-in.
    public class StorageTests
    {
        readonly TTRCommands ttr = new TTRCommands { ReadTimeOut = 2000 };
        readonly HidDevice arm;
        readonly ArmBoard board = new ArmBoard();

        public StorageTests()
        {
            // The board backs the device, and tests also read its state directly through
            // ProgramMemory and ExecutedAddress.
            StubHidDevice device = new StubHidDevice("ZENREMEX USB HID", 0x2202, board);
            StubDeviceList.Install(new StubDeviceList(device));
            arm = device;
        }

        DataTable FileTable()
        {
            // err starts at -1, so the assert passes only if the call writes 0 back.
            int nof = 0, nopf = 0, err = -1;
            DataTable table = new DataTable();
            ttr.ReadFileProperty(arm, ref nof, ref nopf, ref table, ref err);
            Assert.Equal(0, err);
            return table;
        }

        void Create(string name, int size, byte[] content)
        {
            int err = -1;
            ttr.Create_File(arm, name, size, ref err);
            Assert.Equal(0, err);
            // WriteFileBulk takes labels and a progress bar by ref, so fresh controls that are
            // never shown are passed in.
            Label from = new Label(), total = new Label();
            ProgressBar progress = new ProgressBar();
            ttr.WriteFileBulk(arm, name, content, ref err, ref from, ref total, ref progress);
            Assert.Equal(0, err);
        }

        [Fact]
        public void A_file_is_written_in_bulk_listed_read_renamed_emptied_and_deleted()
        {
            // The 50000 bytes are i*7 truncated to a byte, so the content is not a plain ramp and
            // a shifted read would show up. The file is created with room for 65536.
            byte[] content = Enumerable.Range(0, 50000).Select(i => (byte)(i * 7)).ToArray();
            Create("test1", 65536, content);

            DataRow row = FileTable().Rows[0];
            Assert.Equal("test1", row["Name"].ToString().Trim());
            // Size holds the written length as a string, separate from the MaxFileSize given at
            // creation.
            Assert.Equal("50000", row["Size"]);
            Assert.Equal("65536", row["MaxFileSize"]);

            int err = -1;
            byte[] read = null;
            ttr.ReadFileBulk(arm, "test1", 50000, ref read, ref err);
            Assert.Equal(0, err);
            Assert.Equal(content, read);

            int no = Convert.ToInt32(row["No"]);
            // ReadFile needs the file open. The same call first fails with ERROR_FILE_ISNOT_OPEN,
            // and after Open_File it returns bytes 30000 to 30099.
            ttr.ReadFile(arm, "test1", no, 30000, 100, ref read, ref err);
            Assert.Equal(TTRCommands.Error_File.ERROR_FILE_ISNOT_OPEN, err);
            ttr.Open_File(arm, "test1", ref err);
            ttr.ReadFile(arm, "test1", no, 30000, 100, ref read, ref err);
            Assert.Equal(0, err);
            Assert.Equal(content.Skip(30000).Take(100), read);
            // Deleting an open file fails with ERROR_FILE_IS_OPEN, so Close_All_Files has to run
            // before the rename and delete below.
            ttr.Delete_File(arm, "test1", true, 65536, ref err);
            Assert.Equal(TTRCommands.Error_File.ERROR_FILE_IS_OPEN, err);
            ttr.Close_All_Files(arm, ref err);

            ttr.Rename_File(arm, "test1", "renamed", ref err);
            Assert.Equal(0, err);
            Assert.Equal("renamed", FileTable().Rows[0]["Name"].ToString().Trim());
            // Empty_File keeps the entry but sets its size to "0". Only Delete_File removes the
            // row.
            ttr.Empty_File(arm, "renamed", ref err);
            Assert.Equal("0", FileTable().Rows[0]["Size"]);
            ttr.Delete_File(arm, "renamed", true, 65536, ref err);
            Assert.Equal(0, err);
            Assert.Equal(0, FileTable().Rows.Count);
        }

        [Fact]
        public void File_errors_the_code_branches_on()
        {
            int err = -1;
            byte[] read = null;
            // The bulk read reports a missing name as ERROR_FILE_NOT_FOUND.
            ttr.ReadFileBulk(arm, "missing", 10, ref read, ref err);
            Assert.Equal(TTRCommands.Error_File.ERROR_FILE_NOT_FOUND, err);
            Create("a", 300, new byte[10]);
            Create("empty", 256, new byte[0]);      //nothing follows the command
            // Creating "a" a second time fails with ERROR_REPETITIVE_FILE_NAME.
            ttr.Create_File(arm, "a", 300, ref err);
            Assert.Equal(TTRCommands.Error_File.ERROR_REPETITIVE_FILE_NAME, err);
            Label from = new Label(), total = new Label();
            ProgressBar progress = new ProgressBar();
            // Writing 600 bytes into "a", created with a maximum of 300, is refused with
            // ERROR_EMPTY_CLUSTER_NOT_FOUND.
            ttr.WriteFileBulk(arm, "a", new byte[600], ref err, ref from, ref total, ref progress);
            Assert.Equal(TTRCommands.Error_File.ERROR_EMPTY_CLUSTER_NOT_FOUND, err);
            // Asking for 0x800000 bytes gives ERROR_HARD_FULL.
            ttr.Create_File(arm, "b", 0x800000, ref err);
            Assert.Equal(TTRCommands.Error_File.ERROR_HARD_FULL, err);
        }

        [Fact]
        public void Free_sectors_hard_property_and_format()
        {
            Create("a", 70000, new byte[1]);
            Create("b", 1000, new byte[1]);
            int err = -1, nof = 0, nouc = 0, sectors = 0, address = 0;
            string reserve = "";
            // nof counts the two files created just above.
            ttr.ReadHardProperty(arm, ref nof, ref nouc, ref reserve, ref err);
            Assert.Equal(2, nof);
            Assert.Equal(274 + 4, nouc);
            ttr.Read_First_Empty_Sector(arm, ref sectors, ref address, ref err);
            Assert.Equal(0, err);
            // The first free sector starts two 65536-byte sectors in, and 126 sectors are reported
            // free.
            Assert.Equal(2 * 65536, address);
            Assert.Equal(126, sectors);

            // WriteHardProperty overwrites both counts, and they read back exactly as written. The
            // reserve bytes come back as comma-separated decimals. reserve is reset first because
            // it is passed by ref.
            ttr.WriteHardProperty(arm, 9, 300, ref err);
            reserve = "";
            ttr.ReadHardProperty(arm, ref nof, ref nouc, ref reserve, ref err);
            Assert.Equal(9, nof);
            Assert.Equal(300, nouc);
            Assert.Equal("255,255,255,255", reserve);

            // Format_Dflash removes every file, so the file table comes back empty.
            ttr.Format_Dflash(arm, ref err);
            Assert.Equal(0, err);
            Assert.Equal(0, FileTable().Rows.Count);
        }

        [Fact]
        public void A_dflash_page_is_written_read_back_and_erased()
        {
            int err = -1;
            byte[] bytes = Encoding.ASCII.GetBytes("ZENREMEX page data");
            // Writes to page 300 at offset 10, with the length taken from the ASCII bytes.
            ttr.WriteDFlashPage(arm, 300, 10, bytes.Length, bytes, ref err);
            Assert.Equal(0, err);
            byte[] read = null;
            ttr.ReadDFlashPage(arm, 300, 10, bytes.Length, ref read, ref err);
            Assert.Equal(bytes, read);

            ttr.Erase_Dflash(arm, 3, 37, ref err);    //the block of pages 296..303
            Assert.Equal(0, err);
            // Once the block is erased, the bytes read back as 255.
            ttr.ReadDFlashPage(arm, 300, 10, 4, ref read, ref err);
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, read);
            // An offset of 260 is rejected with ERROR_PARAMETER.
            ttr.ReadDFlashPage(arm, 300, 260, 10, ref read, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_PARAMETER, err);
        }

        [Fact]
        public void A_user_program_is_written_validated_and_executed()
        {
            // The program also goes to a temp file because WriteUserProgramData takes a path as
            // well as the bytes.
            string path = Path.GetTempFileName();
            // The 1000 bytes wrap past 255, so program[999] is (byte)999, which is 231.
            byte[] program = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, program);
            int err = -1;
            Label from = new Label(), total = new Label();
            ProgressBar progress = new ProgressBar();
            ttr.WriteUserProgramData(arm, "meter", path, program, 2, ref err, ref from, ref total, ref progress);
            Assert.Equal(0, err);
            // A second write of empty data into slot 1 fails with ERROR_PARAMETER. The temp file
            // is deleted before that assert, so a failing assert does not leave it behind.
            ttr.WriteUserProgramData(arm, "meter", path, new byte[0], 1, ref err, ref from, ref total, ref progress);
            File.Delete(path);
            Assert.Equal(TTRCommands.Error_Response.ERROR_PARAMETER, err);
            // The last byte sits at 0x38000 + 999 in the board's memory, showing that slot 2 is
            // stored from 0x38000 onward.
            Assert.Equal(program[999], board.ProgramMemory[0x38000 + 999]);

            string name = "", date = "", time = "";
            long size = 0;
            int start = 0, checksum = 0;
            char status = ' ';
            // Slot 2's specification gives the name (compared after Trim), size 1000, start
            // 0x38000 and status 'V'. ReadUserProgramsInformation then reports slot 2 as active.
            ttr.ReadUserProgramsSpecification(arm, 2, ref name, ref size, ref date, ref time, ref start, ref status, ref checksum, ref err);
            Assert.Equal(0, err);
            Assert.Equal("meter", name.Trim());
            Assert.Equal(1000, size);
            Assert.Equal(0x38000, start);
            Assert.Equal('V', status);
            byte active = 0;
            ttr.ReadUserProgramsInformation(arm, ref active, ref err);
            Assert.Equal(2, active);

            // Address 0 makes the board run the active program, whose start is 0x38000.
            ttr.ExecuteUserProgram(arm, 0, ref err);
            Assert.Equal(0, err);
            Assert.Equal(0x38000, board.ExecutedAddress);
            // Once slot 2 is marked 'I', executing its start address fails with ERROR_PARAMETER.
            ttr.Set_User_Program_Status(arm, 2, 'I', ref err);
            ttr.ExecuteUserProgram(arm, 0x38000, ref err);
            Assert.Equal(TTRCommands.Error_Response.ERROR_PARAMETER, err);
        }

        [Fact]
        public void Battery_power_off_and_errors_are_read_from_status_txt()
        {
            // records of 19 characters: hex date (8), hex time (6), a value (5)
            string status = "07E8030A" + "0A1E05" + "12.45"
                          + "07E8030B" + "0B0000" + "00000"
                          + "07E8030C" + "0C0000" + "00000"
                          + "07E8030D" + "0D0000" + "00000"
                          + "07E8030E" + "0E0000" + "A0000"
                          + "07E8030F" + "0F1020" + "01100";
            // The six 19-character records make 114 bytes, which fits within the 256 the file is
            // created with.
            Create("status.txt", 256, Encoding.ASCII.GetBytes(status));

            int err = -1;
            string volt = "", vdate = "", vtime = "";
            // Voltage, date and time come from the first record: 07E8030A becomes 2024/03/10 and
            // 0A1E05 becomes 10:30:05.
            ttr.Read_Voltage(arm, "status.txt", status.Length, ref volt, ref vdate, ref vtime, ref err);
            Assert.Equal(0, err);
            Assert.Equal("12.45", volt);
            Assert.Equal("2024/03/10", vdate);
            Assert.Equal("10:30:05", vtime);

            string type = "", dUser = "", tUser = "", dApf = "", tApf = "", dLp = "", tLp = "";
            // dUser matches the second record's date (07E8030B) and tLp matches the fourth
            // record's time (0D0000). type is the first character of the fifth record's value.
            ttr.PowerOffStatus(arm, "status.txt", status.Length, ref type, ref dUser, ref tUser, ref dApf, ref tApf, ref dLp, ref tLp, ref err);
            Assert.Equal("2024/03/11", dUser);
            Assert.Equal("13:00:00", tLp);
            Assert.Equal("A", type);

            string chars = "", dErr = "", tErr = "";
            int wifi = 0, flash = 0, rtc = 0, low = 0;
            // chars "011" and the time 15:16:32 (0F1020) come from the last record, whose value is
            // 01100. The four flags come back as 1, 1, 0, 1.
            ttr.ErrorsOffStatus(arm, "status.txt", status.Length, ref chars, ref dErr, ref tErr, ref err, ref wifi, ref flash, ref rtc, ref low);
            Assert.Equal("011", chars);
            Assert.Equal("15:16:32", tErr);
            Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { wifi, flash, rtc, low });
        }
    }
}
