/*
 * Decodes raw report records into report_type values and builds DataTables from them through
 * TTRCommands. It then calls TTR_Reports' export methods, some of them private and reached by
 * reflection. Each test opens the written .xlsx with ClosedXML and checks the title, header and
 * ratio cells at fixed rows and columns, so any move in the sheet layout breaks these tests. The
 * last test makes the save fail on purpose and checks the messages shown and that the Excel
 * instance count ends where it started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using ClosedXML.Excel;
using TTR_Report;
using USB_TTR;
using USB_TTR.Tests;
using Xunit;

namespace TTR_Report.Tests
{
    // The Excel export of TTR_Reports through its own methods, read back from the .xlsx written.
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Decodes the raw records and builds the tables that the export methods take.
        /// </summary>
        readonly TTRCommands ttr = new TTRCommands();
        /// <summary>
        /// Each instance gets a new GUID name. xUnit builds a new instance for every test, so every
        /// test writes into its own empty folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "ttr_export_" + Guid.NewGuid().ToString("N"));
        readonly TTRCommands.report_type[] reports;

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
            // All three records use firmware version 204. The first and third share name T1,
            // location and serial and differ only in ratio and tested tap, so grouping gives two
            // transformers, with T1 holding two reports.
            reports = new[]
            {
                ttr.getreport_type(ReportRecord.Build(204, "T1", "Site A", "SN-1", 1, 2024, 3, 9, 20, 0.4f, 250000, 1), 204),
                ttr.getreport_type(ReportRecord.Build(204, "T2", "Site B", "SN-2", 0, 2025, 11, 30, 33, 0.4f, 825000, 1), 204),
                ttr.getreport_type(ReportRecord.Build(204, "T1", "Site A", "SN-1", 1, 2024, 3, 9, 20, 0.4f, 255000, 2), 204),
            };
        }

        public void Dispose()
        {
            // The delete is recursive, so the workbooks a test wrote are removed with the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Reports_are_grouped_by_transformer()
        {
            List<TTRCommands.report_type> distinct = null;
            // distinct is filled with one report per transformer. The returned list holds, in the
            // same order, each transformer's tables, one per report.
            List<DataTable[]> tables = ttr.GetReportDataTables2(reports, ref distinct);
            Assert.Equal(2, distinct.Count);
            Assert.StartsWith("T1", distinct[0].name);
            Assert.Equal(2, tables[0].Length);
            Assert.Single(tables[1]);
            // In every asserted case the ratio text is the raw integer divided by 10000: 255000
            // gives "25.5", 250000 gives "25" and 825000 gives "82.5".
            Assert.Equal("25.5", tables[0][1].Rows[0]["Ratio"]);
        }

        [Fact]
        public void Multifile_export_writes_one_file_per_transformer_with_its_values()
        {
            List<TTRCommands.report_type> distinct = null;
            List<DataTable[]> tables = ttr.GetReportDataTables2(reports, ref distinct);
            // WorkerDoWork2 is private, so it is invoked by reflection with the folder, the
            // grouped tables and their transformers.
            using (TTR_Reports form = new TTR_Reports())
                typeof(TTR_Reports).GetMethod("WorkerDoWork2", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { folder, tables, distinct, 0 });

            // One workbook is written per transformer, named by its 1-based position in distinct
            // followed by its name.
            Assert.Equal(new[] { "1_T1.xlsx", "2_T2.xlsx" }, Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName));
            using (XLWorkbook book = new XLWorkbook(Path.Combine(folder, "1_T1.xlsx")))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal(" Transformer Turns Ratio Test Report", sheet.Cell(2, 1).GetString());
                Assert.Equal("T1", sheet.Cell(3, 3).GetString());
                Assert.Equal("Site A", sheet.Cell(5, 3).GetString());
                Assert.Equal("SN-1", sheet.Cell(6, 3).GetString());
                Assert.Equal("1PH6", sheet.Cell(3, 7).GetString());
                // The cell holds only the date 2024-03-09. The record's 10:20:30 time does not
                // reach it.
                Assert.Equal(new DateTime(2024, 3, 9), sheet.Cell(2, 10).GetDateTime());
                Assert.Equal("Ratio", sheet.Cell(9, 6).GetString());
                // Row 10 holds the first T1 report's ratio and row 13 holds the second one's.
                Assert.Equal("25", sheet.Cell(10, 6).GetString());
                Assert.Equal("25.5", sheet.Cell(13, 6).GetString());
                Assert.True(sheet.Cell(10, 1).IsMerged());
            }
            using (XLWorkbook book = new XLWorkbook(Path.Combine(folder, "2_T2.xlsx")))
            {
                Assert.Equal("SN-2", book.Worksheet(1).Cell(6, 3).GetString());
                Assert.Equal("82.5", book.Worksheet(1).Cell(10, 6).GetString());
            }
        }

        [Fact]
        public void ExportToExcel_writes_the_selected_tables()
        {
            string file = Path.Combine(folder, "one.xlsx");
            using (TTR_Reports form = new TTR_Reports())
            {
                // rep is private, so it is set by reflection to the same three reports the tables
                // are built from.
                typeof(TTR_Reports).GetField("rep", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, reports);
                form.ExportToExcel(ttr.GetReportDataTables(reports), file, 1);
            }

            using (XLWorkbook book = new XLWorkbook(file))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal(" Transformer Turns Ratio Test Report", sheet.Cell(2, 1).GetString());
                // With index 1 the header cells show the second report, T2. Rows 13 and 16 hold
                // its ratio and then the third report's ratio.
                Assert.Equal("T2", sheet.Cell(3, 3).GetString());
                Assert.Equal("SN-2", sheet.Cell(6, 3).GetString());
                Assert.Equal("82.5", sheet.Cell(13, 6).GetString());
                Assert.Equal("25.5", sheet.Cell(16, 6).GetString());
            }
        }

        [Fact]
        public void A_failed_export_shows_the_error_and_quits_Excel()
        {
            // Read before the failing exports so that the end of the test can check the count is
            // back to this value.
            int running = Microsoft.Office.Interop.Excel.Application.Running;
            File.WriteAllText(Path.Combine(folder, "file"), "");
            string missing = Path.Combine(folder, "file", "one.xlsx");     //a folder that is a file: the save fails
            List<TTRCommands.report_type> distinct = null;
            List<DataTable[]> tables = ttr.GetReportDataTables2(reports, ref distinct);
            using (TTR_Reports form = new TTR_Reports())
            {
                typeof(TTR_Reports).GetField("rep", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, reports);
                // Answer returns the text of every box shown, and each failed export must show
                // exactly one.
                Assert.StartsWith("ExportToExcel: Excel file could not be saved!", Assert.Single(MessageBoxes.Answer(() => form.ExportToExcel(ttr.GetReportDataTables(reports), missing, 1))));
                // Index 7 lies past the three reports. It gives a different message, the prefix
                // followed by a newline, not the save error.
                Assert.StartsWith("ExportToExcel: \n", Assert.Single(MessageBoxes.Answer(() => form.ExportToExcel(ttr.GetReportDataTables(reports), missing, 7))));
                Assert.StartsWith("ExportToExcel: Excel file could not be saved!", Assert.Single(MessageBoxes.Answer(() => form.ExportToExcel2(tables[0], distinct[0], missing))));
            }
            Assert.Equal(running, Microsoft.Office.Interop.Excel.Application.Running);
        }
    }
}
