/*
 * Builds a one-sheet Excel report for the report entry rep[Repindex] through Excel automation. The
 * top block, rows 1 to 7, holds that entry's header data, and row 9 holds the column names of the
 * first table. Each DataTable then gets its own three-row block underneath. All borders, colours,
 * widths and number formats are applied only when a file path is given, and the workbook is then
 * saved and Excel is closed. Without a path, the raw sheet is left open in a visible Excel window.
 * Any failure is shown in a message box rather than passed to the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

using System.Drawing.Printing;

namespace TTR_Report
{
    public partial class TTR_Reports : Form
    {
        /// <summary>
        /// mdt supplies the table rows, and Repindex selects which entry of rep fills the header
        /// block. A null or empty excelFilePath means the sheet is shown instead of saved.
        /// </summary>
        public void ExportToExcel(System.Data.DataTable[] mdt, string excelFilePath = null, int Repindex = 0)
        {
            // Table layout starts here: rows 1 to 7 are the header block, row 8 is a spacer, and
            // table data begins on the row after this one.
            int headerRow = 9;
            // Kept outside the try so that both catch blocks can close the Excel instance if it
            // was started.
            Microsoft.Office.Interop.Excel.Application excelApp = null;

            try
            {
                // This exception is caught by the outer catch below, so an empty input only
                // produces a message box and Excel is never started.
                if (mdt == null || mdt.Length == 0)
                {
                    throw new Exception("ExportToExcel: Null or empty input table!\n");
                }

                // load excel, and create a new workbook
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                // Adds a workbook with Excel's default sheets; only the active one is filled.
                excelApp.Workbooks.Add(Type.Missing);

                // Excel has been created. 
                Microsoft.Office.Interop.Excel._Worksheet workSheet = excelApp.ActiveSheet;

                // column headings                

                workSheet.Cells[1, 1] = "ZENREMEX";
                workSheet.Cells[1, 1].Font.Bold = true;
                workSheet.Cells[1, 1].Font.Size = 18;
                // The title spans columns A to J, the same width as the table below it.
                workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 10]].Merge();

                workSheet.Cells[3, 1] = "Name :";
                // The right-hand cell of each label pair is cleared before merging, so the merged
                // cell holds only the text on its left. The same pattern repeats for every label
                // and value pair through row 7.
                workSheet.Cells[3, 2] = null;
                workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[3, 2]].Merge();
                workSheet.Cells[3, 3] = rep[Repindex].name; 
                workSheet.Cells[3, 4] = null;
                workSheet.Range[workSheet.Cells[3, 3], workSheet.Cells[3, 4]].Merge();

                workSheet.Cells[4, 1] = "Manufacture :";
                workSheet.Cells[4, 2] = null;
                workSheet.Range[workSheet.Cells[4, 1], workSheet.Cells[4, 2]].Merge();
                workSheet.Cells[4, 3] = rep[Repindex].manufacturer; ;
                workSheet.Cells[4, 4] = null;
                workSheet.Range[workSheet.Cells[4, 3], workSheet.Cells[4, 4]].Merge();

                workSheet.Cells[5, 1] = "Location :";
                workSheet.Cells[5, 2] = null;
                workSheet.Range[workSheet.Cells[5, 1], workSheet.Cells[5, 2]].Merge();
                // Only used further down to turn the stored vector code into its display name.
                USB_TTR.TTRCommands ttrCommands = new USB_TTR.TTRCommands(); 
                workSheet.Cells[5, 3] = rep[Repindex].location;
                workSheet.Cells[5, 4] = null;
                workSheet.Range[workSheet.Cells[5, 3], workSheet.Cells[5, 4]].Merge();

                
                workSheet.Cells[6, 1] = "Serial Number :";
                workSheet.Cells[6, 2] = null;
                workSheet.Range[workSheet.Cells[6, 1], workSheet.Cells[6, 2]].Merge();
                // The leading apostrophe makes Excel store the serial as text, so it is not
                // converted to a number and loses no leading zeros.
                workSheet.Cells[6, 3] = "'" + rep[Repindex].serial;  ;
                workSheet.Cells[6, 4] = null;
                workSheet.Range[workSheet.Cells[6, 3], workSheet.Cells[6, 4]].Merge();

                
                // Row 7 has no left-hand entry; its cells are still merged in pairs so the grid
                // matches rows 3 to 6.
                workSheet.Cells[7, 1] = null;
                workSheet.Cells[7, 2] = null;
                workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 2]].Merge(); 
                workSheet.Cells[7, 3] = null; 
                workSheet.Cells[7, 4] = null;
                workSheet.Range[workSheet.Cells[7, 3], workSheet.Cells[7, 4]].Merge();

                workSheet.Cells[2, 1] = " Transformer Turns Ratio Test Report";
                workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[2, 8]].Merge();

                workSheet.Cells[3, 5] = "Vector Group  :";
                workSheet.Range[workSheet.Cells[3, 5], workSheet.Cells[3, 6]].Merge();
                workSheet.Cells[3, 7] = ttrCommands.Get_VectorName(rep[Repindex].vector);
                workSheet.Cells[3, 8] = null;
                workSheet.Range[workSheet.Cells[3, 7], workSheet.Cells[3, 8]].Merge();

                workSheet.Cells[4, 5] = "Highside Voltage  :"; 
                workSheet.Range[workSheet.Cells[4, 5], workSheet.Cells[4, 6]].Merge();
                workSheet.Cells[4, 7] = rep[Repindex].hv; 
                workSheet.Range[workSheet.Cells[4, 7], workSheet.Cells[4, 8]].Merge();

                workSheet.Cells[5, 5] = "Lowside Voltage  :"; 
                workSheet.Range[workSheet.Cells[5, 5], workSheet.Cells[5, 6]].Merge();
                workSheet.Cells[5, 7] = rep[Repindex].lv; 
                workSheet.Cells[5, 8] = null;
                workSheet.Range[workSheet.Cells[5, 7], workSheet.Cells[5, 8]].Merge();

                workSheet.Cells[6, 5] = "Number of Taps :";
                workSheet.Range[workSheet.Cells[6, 5], workSheet.Cells[6, 6]].Merge();
                workSheet.Cells[6, 7] = rep[Repindex].taps; 
                workSheet.Cells[6, 8] = null;
                workSheet.Range[workSheet.Cells[6, 7], workSheet.Cells[6, 8]].Merge();

                workSheet.Cells[7, 5] = "Nominal Tap :";
                workSheet.Range[workSheet.Cells[7, 5], workSheet.Cells[7, 6]].Merge();
                workSheet.Cells[7, 6] = null;
                // Only the first element of nomi_tap is shown.
                workSheet.Cells[7, 7] = rep[Repindex].nomi_tap[0]; 
                workSheet.Cells[7, 8] = null;
                workSheet.Range[workSheet.Cells[7, 7], workSheet.Cells[7, 8]].Merge();

                workSheet.Cells[2, 9] = "Date :";
                // The date is written as year/month/day, with month and day padded to two digits;
                // for example, month 5 and day 7 become 05 and 07.
                workSheet.Cells[2, 10] = String.Concat(rep[Repindex].year.ToString(), "/", rep[Repindex].month.ToString().PadLeft(2, '0'), "/", rep[Repindex].day.ToString().PadLeft(2, '0'));
                workSheet.Cells[3, 9] = "Time:";
                // The time is padded the same way, so hour 9, minute 3 and second 0 give 09:03:00.
                workSheet.Cells[3, 10] = String.Concat(rep[Repindex].hour.ToString().PadLeft(2, '0'), ":", rep[Repindex].minute.ToString().PadLeft(2, '0'), ":", rep[Repindex].second.ToString().PadLeft(2, '0'));

                int tableIndex = 0;
                // Only the first table's columns name the header row; every later table is written
                // into the same columns without its own header.
                for (int i = 0; i < mdt[0].Columns.Count; i++)
                {
                    workSheet.Cells[headerRow, i + 1] = mdt[0].Columns[i].ColumnName;
                }

                // The header texts in columns 2 and 4 are removed again; these cells begin the B:C
                // and D:E pairs merged in the save branch.
                workSheet.Cells[9, 2] = null;
                workSheet.Cells[9, 4] = null;

                // rows
                foreach (System.Data.DataTable mdt1 in mdt)
                {
                    // Each table is placed at row 10 plus three times its index, so table 0 starts
                    // at row 10 and table 1 at row 13. A table with more than three rows runs into
                    // the next table's block.
                    for (int i = 0; i < mdt1.Rows.Count; i++)
                    {
                        for (int j = 0; j < mdt1.Columns.Count; j++)
                        {
                            workSheet.Cells[i + tableIndex * 3 + headerRow + 1, j + 1] = mdt1.Rows[i][j];
                        }
                    }
                    // Column A of each three-row block is merged into one cell; for table 1 this
                    // is A13:A15.
                    workSheet.Range[workSheet.Cells[tableIndex * 3 + headerRow + 1, 1], workSheet.Cells[tableIndex * 3 + headerRow + 3, 1]].Merge();
                    tableIndex++;
                }

                #region Excel File Save
                // Every formatting step below lies inside this branch, so the visible, unsaved
                // sheet keeps the default look.
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    try
                    {
                        int y1 = 1;

                        // The inside vertical borders of spacer row 8, columns A to J, are set to
                        // white.
                        var rangeVertical3 = workSheet.Cells[8, y1];
                        var rangeVertical4 = workSheet.Cells[8, 10];
                        workSheet.Range[rangeVertical3, rangeVertical4].Rows.Borders[XlBordersIndex.xlInsideVertical].Color = Color.White;


                        // paint TTR Table rows
                        int x6 = headerRow;
                        int y6 = 1;
                        // This is the last table row; for two tables it is 9 + 6 = 15.
                        int x7 = tableIndex * 3 + headerRow;
                        int y7 = 10;
                        var rangeVertical6 = workSheet.Cells[x6, y6];
                        var rangeVertical7 = workSheet.Cells[x7, y7];
                        Microsoft.Office.Interop.Excel.Range range1 = workSheet.Range[rangeVertical6, rangeVertical7];
                        Microsoft.Office.Interop.Excel.Range range2 = range1.Rows;
                        Microsoft.Office.Interop.Excel.Range range3 = range1.Columns;
                        int l1 = 0;
                        // l1 counts rows from the header row. Row 0 is blue, even rows are khaki,
                        // and the first cell of every data row is white with a light gray border.
                        foreach (Microsoft.Office.Interop.Excel.Range r1 in range2)
                        {                            
                            var c1 = r1.Cells[1, Type.Missing];
                            if (l1 == 0)                         
                            {                                
                                r1.Interior.Color = Color.LightBlue;
                            }
                            else if (l1 % 2 == 0)
                            {
                                r1.Interior.Color = Color.Khaki;
                                c1.Interior.Color = Color.White;
                                c1.Borders.Color = Color.LightGray;
                            }
                            else
                            {
                                c1.Interior.Color = Color.White;
                                c1.Borders.Color = Color.LightGray;
                            }

                            // Every third data row (l1 = 3, 6, ...) is the last row of a table
                            // block, so a thicker bottom edge separates the blocks.
                            if (l1 % 3 == 0 && l1 != 0)
                            {
                                c1.Interior.Color = Color.White;
                                c1.Borders.Color = Color.LightGray;
                                r1.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                            }


                            l1++;                            
                        }

                        // left borders of the table columns
                        int x3 = 1;
                        int y3 = 11;
                        int x4 = tableIndex * 3 + headerRow;

                        // This range spans data rows only, from row 10 to the last table row,
                        // across columns A to K.
                        var rangeVertical8 = workSheet.Cells[x6 + 1, x3];
                        var rangeVertical9 = workSheet.Cells[x4, y3];

                        Microsoft.Office.Interop.Excel.Range range = workSheet.Range[rangeVertical8, rangeVertical9];
                        Microsoft.Office.Interop.Excel.Range rows = range.Columns;
                        l1 = 0;
                        foreach (Microsoft.Office.Interop.Excel.Range r in rows)
                        {
                            // Indexes 3 and 5 are skipped, so columns C and E get no left border,
                            // and the header pairs B:C and D:E read as single columns.
                            switch (l1)
                            {
                                case 3:
                                    l1++;
                                    continue;
                                case 5:
                                    l1++;
                                    continue;
                            }
                            // Columns[] is 1-based, so the weight is set on columns 1, 2, 4, 6, 7,
                            // 8, 9 and 10. Index 0 would not address a column.
                            if (l1 != 0)
                            {
                                range.Columns[l1].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                            }
                            l1++;
                        }

                        // merge header cells
                        workSheet.Range[workSheet.Cells[headerRow, 2], workSheet.Cells[headerRow, 3]].Merge();
                        // Together with the line above, this joins the header cells over the
                        // column pairs that lack a left border in the data rows.
                        workSheet.Range[workSheet.Cells[headerRow, 4], workSheet.Cells[headerRow, 5]].Merge();

                        // vertical / horizontal alignments center 
                        workSheet.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        workSheet.Cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                        // Table's Columns autofit 
                        workSheet.Columns.AutoFit();

                        // These widths are set after AutoFit so that they override the fitted
                        // widths for columns B to G.
                        workSheet.Columns[2].ColumnWidth = 12;

                        workSheet.Columns[4].ColumnWidth = 14;
                        
                        workSheet.Columns[3].ColumnWidth = 14;

                        workSheet.Columns[5].ColumnWidth = 14;                       

                        workSheet.Columns[7].ColumnWidth = 14;

                        workSheet.Columns[6].ColumnWidth = 14;

                        // Column K stays one unit wide; its left edge is used below as the
                        // right-hand frame of both blocks.
                        workSheet.Columns["K"].ColumnWidth = 1;
                        
                        workSheet.Rows[1].RowHeight = 26;

                        workSheet.PageSetup.CenterHorizontally = true;
                        workSheet.PageSetup.CenterVertically = true;

                        // A thick line under row 7 closes the header block.
                        workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 10]].Borders[XlBordersIndex.xlEdgeBottom].Color = Color.Black;
                        workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 10]].Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;

                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[2, 8]].Borders.Weight = 2;

                        // Columns[n] here counts from column A of the range, so 1, 5 and 9 draw
                        // vertical lines at A, E and I, splitting rows 3 to 7 into the label and
                        // value groups.
                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[7, 10]].Columns[1].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[7, 10]].Columns[5].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[7, 10]].Columns[9].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 10]].Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;

                        // Index 11 points one column past the A:J range to column K, so its left
                        // edge forms the right border of rows 2 to 7.
                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[7, 10]].Columns[11].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[9, 1], workSheet.Cells[9, 10]].Borders.Weight = 2;

                        // The same column K trick gives the table area its right border, from the
                        // header row to the last table row.
                        workSheet.Range[workSheet.Cells[headerRow, 1], workSheet.Cells[tableIndex * 3 + headerRow, 10]].Columns[11].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[headerRow, 1], workSheet.Cells[tableIndex * 3 + headerRow, 10]].Columns[1].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        workSheet.Range[workSheet.Cells[headerRow, 1], workSheet.Cells[tableIndex * 3 + headerRow, 10]].Columns[2].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                        // number formats of the result columns
                        range3[3].NumberFormat = "###0.0000";
                        // range3 holds the columns of the table range from row 9 down, so these
                        // formats apply only to table cells. For example, 1.23456 in column C
                        // shows as 1.2346, and in column G as 1.23.
                        range3[5].NumberFormat = "###0.0000";
                        range3[6].NumberFormat = "###0.0000";
                        range3[7].NumberFormat = "###0.00";
                        range3[8].NumberFormat = "###0.000";
                        range3[9].NumberFormat = "###0.00";

                        // SaveAs uses the path as given; Excel picks the file format from its
                        // default settings and the file name.
                        workSheet.SaveAs(excelFilePath);
                        excelApp.Quit();
                    }
                    catch (Exception ex)
                    {
                        // A failed save or format step is reported here, and Excel is still
                        // closed, so no hidden instance stays open.
                        MessageBox.Show("ExportToExcel: Excel file could not be saved! Check filepath.\n"
                            + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        excelApp.Quit();
                    }
                }
                else
                { // no file name is given 
                    // Excel is left open and visible for the user, so it is not closed here.
                    excelApp.Visible = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // This catches the empty input check, failures while writing cells, and errors in
                // starting Excel; excelApp is null only when Excel was never started.
                MessageBox.Show("ExportToExcel: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                if (excelApp != null) excelApp.Quit();
            }

        }
    }
}
