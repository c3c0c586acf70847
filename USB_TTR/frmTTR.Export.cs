/*
 * Builds an Excel worksheet through Office Interop that reports a transformer turns ratio test. A
 * header block is filled from the first element of rep, and a heading row at row Index follows.
 * Each DataTable in mdt is then written as its own three-row block. With a file path, the sheet is
 * shaded, bordered, sized, saved and Excel is quit. Without one, the unsaved workbook is left open
 * in a visible Excel window. Any failure is rethrown as a new exception whose message starts with
 * "ExportToExcel:".
 */
using HidSharp;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace USB_TTR
{
    public partial class frmTTR : Form
    {
        /// <summary>
        /// Column headings are taken only from mdt[0], so later tables are written under them by
        /// column position. The header block reads rep[0] directly, so an empty or missing rep
        /// fails inside the try and reaches the caller wrapped like any other error.
        /// </summary>
        public void ExportToExcel(DataTable[] mdt, string excelFilePath = null)
        {
            // Index is the heading row of the table area. Rows 1 to Index-1 hold the report
            // header, and table data starts at row Index+1.
            int Index = 12;
            try
            {
                // This exception is caught by the outer catch and rewrapped, so its message
                // reaches the caller with the "ExportToExcel:" prefix twice.
                if (mdt == null || mdt.Length == 0)
                {
                    throw new Exception("ExportToExcel: Null or empty input table!\n");
                }

                // load excel, and create a new workbook
                var excelApp = new Microsoft.Office.Interop.Excel.Application();
                excelApp.Workbooks.Add();

                // single worksheet
                Microsoft.Office.Interop.Excel._Worksheet workSheet = excelApp.ActiveSheet;

                workSheet.Cells[1, 1] = "CONTOSO";
                workSheet.Cells[1, 1].Font.Bold = true;
                workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 2]].Merge();

                workSheet.Cells[3, 1] = "Name :";
                // The second cell is cleared before merging so the merged range holds only the
                // label in its upper-left cell. Every label/value pair below follows the same
                // clear-then-merge pattern.
                workSheet.Cells[3, 2] = null;
                workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[3, 2]].Merge();
                workSheet.Cells[3, 3] = rep[0].name;
                workSheet.Cells[3, 4] = null;
                workSheet.Range[workSheet.Cells[3, 3], workSheet.Cells[3, 4]].Merge();

                workSheet.Cells[4, 1] = "Manufacture :";
                workSheet.Cells[4, 2] = null;
                workSheet.Range[workSheet.Cells[4, 1], workSheet.Cells[4, 2]].Merge();
                workSheet.Cells[4, 3] = rep[0].manufacturer;
                workSheet.Cells[4, 4] = null;
                workSheet.Range[workSheet.Cells[4, 3], workSheet.Cells[4, 4]].Merge();

                workSheet.Cells[5, 1] = "Vector Group :";
                workSheet.Cells[5, 2] = null;
                workSheet.Range[workSheet.Cells[5, 1], workSheet.Cells[5, 2]].Merge();
                workSheet.Cells[5, 3] = rep[0].vector;
                workSheet.Cells[5, 4] = null;
                workSheet.Range[workSheet.Cells[5, 3], workSheet.Cells[5, 4]].Merge();

                workSheet.Cells[6, 1] = "Highside Voltage :";
                workSheet.Cells[6, 2] = null;
                workSheet.Range[workSheet.Cells[6, 1], workSheet.Cells[6, 2]].Merge();
                workSheet.Cells[6, 3] = rep[0].hv;
                workSheet.Cells[6, 4] = null;
                workSheet.Range[workSheet.Cells[6, 3], workSheet.Cells[6, 4]].Merge();

                workSheet.Cells[7, 1] = "Lowside Voltage :";
                workSheet.Cells[7, 2] = null;
                workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 2]].Merge();
                workSheet.Cells[7, 3] = rep[0].lv;
                workSheet.Cells[7, 4] = null;
                workSheet.Range[workSheet.Cells[7, 3], workSheet.Cells[7, 4]].Merge();

                workSheet.Cells[2, 4] = " Transformer Turns Ratio Test Report";
                workSheet.Range[workSheet.Cells[2, 4], workSheet.Cells[2, 7]].Merge();
                workSheet.Cells[3, 5] = "Location :";
                workSheet.Range[workSheet.Cells[3, 5], workSheet.Cells[3, 6]].Merge();
                workSheet.Cells[3, 7] = rep[0].location;
                workSheet.Cells[3, 8] = null;
                workSheet.Range[workSheet.Cells[3, 7], workSheet.Cells[3, 8]].Merge();
                workSheet.Cells[4, 5] = "Serial Number :";
                workSheet.Range[workSheet.Cells[4, 5], workSheet.Cells[4, 6]].Merge();

                // Excel stores a value with a leading apostrophe as text, so the serial keeps its
                // exact digits instead of being turned into a number. The merge is done before the
                // write, so the text lands in the merged cell's upper-left position.
                workSheet.Cells[4, 7].NumberFormat = "0";
                string serial = rep[0].serial.ToString();
                workSheet.Range[workSheet.Cells[4, 7], workSheet.Cells[4, 8]].Merge();
                workSheet.Cells[4, 7] = "'" + serial;
                workSheet.Cells[4, 8] = null;
                workSheet.Cells[5, 5] = "Number of Taps :";
                workSheet.Range[workSheet.Cells[5, 5], workSheet.Cells[5, 6]].Merge();
                workSheet.Cells[5, 7] = rep[0].taps;
                workSheet.Cells[5, 8] = null;
                workSheet.Range[workSheet.Cells[5, 7], workSheet.Cells[5, 8]].Merge();
                workSheet.Cells[6, 5] = "Naminal Tap :";
                workSheet.Range[workSheet.Cells[6, 5], workSheet.Cells[6, 6]].Merge();
                workSheet.Cells[6, 7] = rep[0].nomi_tap[0];
                workSheet.Cells[6, 8] = null;
                workSheet.Range[workSheet.Cells[6, 7], workSheet.Cells[6, 8]].Merge();
                workSheet.Cells[2, 9] = "Date :";
                // The date is built as year/MM/DD with zero-padding; for example, month 3 and day
                // 7 give "/03/07" after the year.
                workSheet.Cells[2, 10] =
                    rep[0].year + "/" +
                              rep[0].month.ToString().PadLeft(2, '0') + "/" +
                              rep[0].day.ToString().PadLeft(2, '0');
                workSheet.Cells[3, 9] = "Time:";
                workSheet.Cells[3, 10] =
                    rep[0].hour.ToString().PadLeft(2, '0') + ":" +
                              rep[0].minute.ToString().PadLeft(2, '0') + ":" +
                              rep[0].second.ToString().PadLeft(2, '0');

                // column headings 

                for (int i = 0; i < mdt[0].Columns.Count; i++)
                {
                    workSheet.Cells[Index, i + 1] = mdt[0].Columns[i].ColumnName;
                }
                // The headings in columns 2 and 4 are blanked here because, in the save path,
                // those cells are merged with columns 3 and 5.
                workSheet.Cells[Index, 2] = null;
                workSheet.Cells[Index, 4] = null;

                // rows
                int tableIndex = 0;
                foreach (DataTable dt in mdt)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            // Each table gets a fixed stride of three rows below the heading. For
                            // example, with Index 12, table 0 row 0 goes to row 13 and table 1 row
                            // 2 goes to row 1*3+12+1+2 = 18.
                            workSheet.Cells[i + tableIndex * 3 + Index + 1, j + 1] = dt.Rows[i][j];
                        }
                    }
                    // Column 1 is merged across all three rows of the block whether the table has
                    // one, two or three rows.
                    workSheet.Range[workSheet.Cells[tableIndex * 3 + Index + 1, 1], workSheet.Cells[tableIndex * 3 + Index + 3, 1]].Merge();
                    tableIndex++;
                }

                // check file path
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    // Formatting, saving and quitting happen only when a path is given. This inner
                    // try turns any of those failures into a "could not be saved" message.
                    try
                    {
                        int Start1 = 1;
                        int Start2 = 1;
                        // The header region spans rows 1 to Index-1 and columns 1 to 10, and its
                        // borders are set to white.
                        int End1 = Index - 1;
                        int End2 = 10;
                        Microsoft.Office.Interop.Excel.Range range2 =
                            workSheet.Range[workSheet.Cells[Start1, Start2], workSheet.Cells[End1, End2]];
                        range2.Rows.Borders.Color = Color.White;

                        int Start1_ = Index;
                        int Start2_ = 1;
                        // After the loop, tableIndex equals mdt.Length. With two tables this gives
                        // 2*3+12 = 18, covering the heading row 12 plus six data rows.
                        int End1_ = tableIndex * 3 + Index;
                        int End2_ = 10;
                        Microsoft.Office.Interop.Excel.Range rng1 =
                            workSheet.Range[workSheet.Cells[Start1_, Start2_], workSheet.Cells[End1_, End2_]];
                        Microsoft.Office.Interop.Excel.Range rows = rng1.Rows;
                        Microsoft.Office.Interop.Excel.Range cols = rng1.Columns;
                        int iter = 0;
                        foreach (Microsoft.Office.Interop.Excel.Range r in rows)
                        {
                            // The first cell of each row is the merged column-1 cell of its block.
                            // It is reset to white with a light gray border so the row shading
                            // does not cover it.
                            Microsoft.Office.Interop.Excel.Range firstCell = r.Cells[1, Type.Missing];

                            // iter 0 is the heading row, and it is the only row shaded light blue.
                            // Data rows with an even iter are khaki and those with an odd iter are
                            // left unshaded.
                            if (iter == 0)
                            {
                                r.Interior.Color = Color.LightBlue;

                            }
                            else if (iter % 2 == 0)
                            {


                                r.Interior.Color = Color.Khaki;
                                firstCell.Interior.Color = Color.White;
                                firstCell.Borders.Color = Color.LightGray;
                            }
                            else
                            {
                                firstCell.Interior.Color = Color.White;
                                firstCell.Borders.Color = Color.LightGray;
                            }
                            // iter 3, 6, 9 and so on are the last rows of the three-row blocks.
                            // They get a bottom edge of weight 2, a thin line that separates one
                            // table from the next.
                            if (iter % 3 == 0 && iter != 0)
                            {
                                firstCell.Interior.Color = Color.White;
                                firstCell.Borders.Color = Color.LightGray;
                                r.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = 2d;
                            }
                            iter++;
                        }


                        // These merges join the heading cells whose text was cleared earlier.
                        workSheet.Range[workSheet.Cells[Index, 2], workSheet.Cells[Index, 3]].Merge();
                        workSheet.Range[workSheet.Cells[Index, 4], workSheet.Cells[Index, 5]].Merge();

                        workSheet.Cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        workSheet.Cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                        // AutoFit sizes every column first. The fixed widths below then override
                        // it for columns 2, 3, 5 and 7.
                        workSheet.Columns.AutoFit();

                        workSheet.Columns[2, Type.Missing].ColumnWidth = 18;
                        workSheet.Columns[3, Type.Missing].ColumnWidth = 23;
                        workSheet.Columns[5, Type.Missing].ColumnWidth = 18;
                        workSheet.Columns[7, Type.Missing].ColumnWidth = 23;
                        workSheet.Rows[1, Type.Missing].RowHeight = 26;

                        workSheet.PageSetup.CenterHorizontally = true;
                        workSheet.PageSetup.CenterVertically = true;

                        workSheet.SaveAs(excelFilePath);

                        // Excel is quit only after a successful save.
                        excelApp.Quit();

                        MessageBox.Show("Excel file saved!");
                    }
                    catch (Exception ex)
                    {
                        // This message is wrapped again by the outer catch, so the caller sees
                        // both prefixes followed by Excel's own message.
                        throw new Exception("ExportToExcel: Excel file could not be saved! Check filepath.\n"
                            + ex.Message);
                    }
                }
                else
                { // no file path is given
                    // No path means nothing is saved and Excel is not quit. The workbook stays
                    // open for the user to inspect or save by hand.
                    excelApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Every failure in the method, including the exceptions thrown above, is wrapped
                // once more here, and the original exception object is not passed on.
                throw new Exception("ExportToExcel: \n" + ex.Message);
            }
        }
    }
}
