/*
 * Builds a one-sheet Excel report for a transformer turns-ratio test through Excel COM interop.
 * Rows 1–7 hold a header filled from the report_type fields, row 9 holds column headings, and each
 * DataTable's rows are written from row 10 as a block starting three rows after the previous
 * table's block. When a file path is given, the sheet is then styled with borders, banding, widths
 * and number formats, saved, and Excel is quit. Without a path, Excel is shown unstyled and left
 * open. Errors are reported in a message box, and Excel is quit if it was started.
 */
using System;
using System.Windows.Forms;

using USB_TTR;
using System.Drawing;
using System.Data;
using Microsoft.Office.Interop.Excel;


namespace TTR_Report
{
    public partial class TTR_Reports : Form
    {
        /// <summary>
        /// Headings come only from mdt[0], while each table's rows are written using its own column
        /// count. The block layout therefore expects every table to share the first table's columns
        /// and to span up to three rows.
        /// </summary>
        public void ExportToExcel2(System.Data.DataTable[] mdt,TTRCommands.report_type rp, string excelFilePath = null,int Repindex =0)
        {
            // Row of the column headings. Data starts one row below it, so table k begins at sheet
            // row 10 + 3k; for example, the third table (k = 2) begins at row 16.
            int samp_title = 9;
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            try
            {
                // The exception is caught by the outer catch, which shows it in a message box.
                // Excel has not been started yet at this point, so no Quit is called.
                if ((mdt == null) || (mdt.Length == 0))
                {
                    throw new Exception("ExportToExcel: Null or empty input table!\n");
                }

               

                // load excel, and create a new workbook
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                // Adding a workbook makes its first sheet the ActiveSheet, which receives all of
                // the content below.
                excelApp.Workbooks.Add();

                // single worksheet
                Microsoft.Office.Interop.Excel._Worksheet workSheet = excelApp.ActiveSheet;

                //title
                workSheet.Cells[1, 1] = "ZENREMEX";
                // The title is bolded and enlarged before A1:J1 is merged, so the formatting
                // applies to the merged cell.
                workSheet.Cells[1, 1].Font.Bold = true;
                workSheet.Cells[1, 1].Font.Size = 18;
                workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 10]].Merge();

                workSheet.Cells[3, 1] = "Name :";
                // Each label is paired with an emptied neighbour before the two are merged. This
                // gives two-column label and value cells, with the text held in the left cell of
                // each pair.
                workSheet.Cells[3, 2] = null;
                workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[3, 2]].Merge();
                workSheet.Cells[3, 3] = rp.name;
                workSheet.Cells[3, 4] = null;
                workSheet.Range[workSheet.Cells[3, 3], workSheet.Cells[3, 4]].Merge();

                workSheet.Cells[4, 1] = "Manufacture :";
                workSheet.Cells[4, 2] = null;
                workSheet.Range[workSheet.Cells[4, 1], workSheet.Cells[4, 2]].Merge();
                workSheet.Cells[4, 3] = rp.manufacturer;
                workSheet.Cells[4, 4] = null;
                workSheet.Range[workSheet.Cells[4, 3], workSheet.Cells[4, 4]].Merge();

                workSheet.Cells[5, 1] = "Location :";
                workSheet.Cells[5, 2] = null;
                workSheet.Range[workSheet.Cells[5, 1], workSheet.Cells[5, 2]].Merge();

               

                // This instance is used here only to turn rp.vector into a display name for the
                // vector group cell.
                TTRCommands ttrCommands = new TTRCommands();
                workSheet.Cells[5, 3] = rp.location;
                workSheet.Cells[5, 4] = null;
                workSheet.Range[workSheet.Cells[5, 3], workSheet.Cells[5, 4]].Merge();

                workSheet.Cells[6, 1] = "Serial Number :";
                workSheet.Cells[6, 2] = null;
                workSheet.Range[workSheet.Cells[6, 1], workSheet.Cells[6, 2]].Merge();
                // The leading apostrophe makes Excel store the serial as text. This keeps Excel
                // from converting it to a number, which would drop leading zeros.
                workSheet.Cells[6, 3] = "'"+rp.serial;
                workSheet.Cells[6, 4] = null;
                workSheet.Range[workSheet.Cells[6, 3], workSheet.Cells[6, 4]].Merge();

                // Row 7 has no label on the left, but it is merged the same way as rows 3–6 so the
                // bordered grid lines up.
                workSheet.Cells[7, 1] = null;
                workSheet.Cells[7, 2] = null;
                workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 2]].Merge();
                workSheet.Cells[7, 3] = null;
                workSheet.Cells[7, 4] = null;
                workSheet.Range[workSheet.Cells[7, 3], workSheet.Cells[7, 4]].Merge();


                // The subtitle spans A2:H2. This leaves I2 and J2 free for the date label and
                // value written further down.
                workSheet.Cells[2, 1] = " Transformer Turns Ratio Test Report";
                workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[2, 8]].Merge();
                
                

                workSheet.Cells[3, 5] = "Vector Group  :";
                workSheet.Range[workSheet.Cells[3, 5], workSheet.Cells[3, 6]].Merge();
                workSheet.Cells[3, 7] = ttrCommands.Get_VectorName(rp.vector);
                workSheet.Cells[3, 8] = null;
                workSheet.Range[workSheet.Cells[3, 7], workSheet.Cells[3, 8]].Merge();
                workSheet.Cells[4, 5] = "Highside Voltage  :";
                workSheet.Range[workSheet.Cells[4, 5], workSheet.Cells[4, 6]].Merge();
                // The merge happens before the value is written. G4 is the top-left cell of the
                // merged area, so the value shows across G4:H4.
                workSheet.Range[workSheet.Cells[4, 7], workSheet.Cells[4, 8]].Merge();
                workSheet.Cells[4, 7] = rp.hv;


                workSheet.Cells[5, 5] = "Lowside Voltage  :";
                workSheet.Range[workSheet.Cells[5, 5], workSheet.Cells[5, 6]].Merge();
                workSheet.Range[workSheet.Cells[5, 7], workSheet.Cells[5, 8]].Merge();
                workSheet.Cells[5, 7] = rp.lv;
                workSheet.Cells[5, 8] = null;

                workSheet.Cells[6, 5] = "Number of Taps :";
                workSheet.Range[workSheet.Cells[6, 5], workSheet.Cells[6, 6]].Merge();
                workSheet.Cells[6, 7] = rp.taps;
                workSheet.Cells[6, 8] = null;
                workSheet.Range[workSheet.Cells[6, 7], workSheet.Cells[6, 8]].Merge();

                workSheet.Cells[7, 5] = "Nominal Tap :";
                workSheet.Range[workSheet.Cells[7, 5], workSheet.Cells[7, 6]].Merge();
                workSheet.Cells[7, 6] = null;
                // Only the first element of nomi_tap is shown in the header.
                workSheet.Cells[7, 7] = rp.nomi_tap[0];
                workSheet.Cells[7, 8] = null;
                workSheet.Range[workSheet.Cells[7, 7], workSheet.Cells[7, 8]].Merge();
                
                workSheet.Cells[2, 9] = "Date :";
                // The date is built as year/month/day, and PadLeft keeps month and day at two
                // digits; a month of 3 becomes "03". The time below is padded the same way.
                workSheet.Cells[2, 10] = rp.year +"/" +rp.month.ToString().PadLeft(2,'0') +"/"+ rp.day.ToString().PadLeft(2,'0');
                workSheet.Cells[3, 9] = "Time:";
                workSheet.Cells[3, 10] = rp.hour.ToString().PadLeft(2,'0') +":"+rp.minute.ToString().PadLeft(2,'0') +":"+ rp.second.ToString().PadLeft(2,'0');



                //column headings
                for (var i = 0; i < mdt[0].Columns.Count; i++)
                {
                    // Excel cells are 1-based, so DataTable column i goes to sheet column i + 1.
                    workSheet.Cells[samp_title, (i + 1)] = mdt[0].Columns[i].ColumnName;
                }
                // The headings in B9 and D9 are cleared. In the styled path these cells are later
                // merged with C9 and E9 into two-column headings.
                workSheet.Cells[samp_title, 2] = null;
                workSheet.Cells[samp_title, 4] = null;


                // rows
                int tableIndex = 0;
                foreach (System.Data.DataTable t in mdt)
                {
                    for (var i = 0; i < t.Rows.Count; i++)
                    {
                        for (var j = 0; j < t.Columns.Count; j++)
                        {
                            // Sheet row = i + 3·tableIndex + 10. For example, row 1 of the second
                            // table (tableIndex 1) lands on row 1 + 3 + 10 = 14.
                            workSheet.Cells[(i + (tableIndex * 3) + (samp_title + 1)), (j + 1)] = t.Rows[i][j];
                        }
                    }
                    // Column A is merged over the table's three-row block, from row 10 + 3k to row
                    // 12 + 3k, so the block's first column reads as one cell.
                    workSheet.Range[workSheet.Cells[((tableIndex * 3) + samp_title + 1), 1], workSheet.Cells[((tableIndex * 3) + samp_title + 3), 1]].Merge();

                    // After the loop, tableIndex equals mdt.Length. The styling below uses it to
                    // find the last data row.
                    tableIndex +=1;
                }


                //check fielpath
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    // A failure while styling or saving is handled here: it shows a message
                    // specific to the save step and quits Excel. The outer catch is not involved.
                    try
                    {
                        //format cell title
                        int T_startrow = 1;
                        int T_startcol = 1;
                        int T_lastrow = samp_title - 1;
                        int T_lastcol = 7;
                        Microsoft.Office.Interop.Excel.Range T_firstcell = workSheet.Cells[T_startrow, T_startcol];
                        Microsoft.Office.Interop.Excel.Range T_lastcell = workSheet.Cells[T_lastrow, T_lastcol];
                        Microsoft.Office.Interop.Excel.Range T_cellrange = workSheet.get_Range(T_firstcell, T_lastcell);
                        Microsoft.Office.Interop.Excel.Range T_Downrange = T_cellrange.Rows;

                        // Inside vertical borders on A8:J8 are coloured white, so the blank spacer
                        // row between the header and the headings shows no cell dividers.
                        Microsoft.Office.Interop.Excel.Range T_rightcell = workSheet.Cells[8, T_startcol];
                        Microsoft.Office.Interop.Excel.Range T_rightcell2 = workSheet.Cells[8, 10];
                        Microsoft.Office.Interop.Excel.Range T_rightrange = workSheet.get_Range(T_rightcell, T_rightcell2);
                        T_rightrange.Rows.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical].Color = Color.White;

                        //samp cell style
                        int Samp_startrow = samp_title;
                        int Samp_startcol = 1;
                        // The last data row is 3·n + 9 for n tables. With two tables this gives
                        // row 15, so the styled range is A9:J15.
                        int Samp_lastrow = (tableIndex * 3) + samp_title;
                        int Samp_lastcol = 10;
                        Microsoft.Office.Interop.Excel.Range Samp_firstcell = workSheet.Cells[Samp_startrow, Samp_startcol];
                        Microsoft.Office.Interop.Excel.Range Samp_lastcell = workSheet.Cells[Samp_lastrow, Samp_lastcol];
                        Microsoft.Office.Interop.Excel.Range Samp_cellrange = workSheet.get_Range(Samp_firstcell, Samp_lastcell);
                        Microsoft.Office.Interop.Excel.Range Samp_Downrange = Samp_cellrange.Rows;
                        Microsoft.Office.Interop.Excel.Range Samp_rightrange = Samp_cellrange.Columns;
                        int row_index = 0;
                        // Rows are counted from the heading row (index 0), which gets a light blue
                        // fill. Even indices get a khaki fill, and column A is kept white with
                        // light gray borders. Every index that is a multiple of 3 gets a thick
                        // bottom edge, which closes each three-row table block. With two tables,
                        // sheet rows 11, 13 and 15 are khaki, and rows 12 and 15 get thick bottom
                        // edges.
                        foreach (Microsoft.Office.Interop.Excel.Range r in Samp_Downrange)
                        {
                            // Cells[1] of a row is its column A cell, which is the merged block
                            // label. It is kept white in both branches so the banding does not run
                            // through it.
                            Microsoft.Office.Interop.Excel.Range right_cell = (Microsoft.Office.Interop.Excel.Range)r.Cells[1];
                            if (row_index == 0)
                            {
                                r.Interior.Color = Color.LightBlue;
                            }
                            else
                            {
                                if (row_index % 2 == 0)
                                {
                                    r.Interior.Color = Color.Khaki;
                                    right_cell.Interior.Color = Color.White;
                                    right_cell.Borders.Color = Color.LightGray;
                                }
                                else
                                {
                                    right_cell.Interior.Color = Color.White;
                                    right_cell.Borders.Color = Color.LightGray;
                                }

                                if (row_index % 3 == 0)
                                {
                                    if (row_index != 0)
                                    {
                                        right_cell.Interior.Color = Color.White;
                                        right_cell.Borders.Color = Color.LightGray;
                                        r.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2.0;
                                    }
                                }
                            }
                            row_index++;
                        }

                        // These are the data rows from A to K. Enumerating Columns walks them one
                        // column at a time.
                        int Fre_startcol = 1;
                        int Fre_lastcol = 11;
                        Microsoft.Office.Interop.Excel.Range fre_firstcell = workSheet.Cells[(Samp_startrow + 1), Fre_startcol];
                        Microsoft.Office.Interop.Excel.Range fre_lastcell = workSheet.Cells[Samp_lastrow, Fre_lastcol];
                        Microsoft.Office.Interop.Excel.Range fre_cellrange = workSheet.get_Range(fre_firstcell, fre_lastcell);
                        Microsoft.Office.Interop.Excel.Range fre_Downrange = fre_cellrange.Columns;



                        row_index = 0;
                        foreach (Microsoft.Office.Interop.Excel.Range r in fre_Downrange)
                        {
                            // Here the counter is a column position, and Columns is 1-based, so
                            // position k thickens the left edge of the k-th column. Positions 3
                            // and 5 (C and E) are skipped so the merged B:C and D:E heading pairs
                            // have no thick divider between their halves. The loop runs positions
                            // 0 to 10, so the last thickened edge is the left edge of J.
                            switch (row_index)
                            {
                                case 3:
                                case 5:
                                    break;
                                default:
                                    if (row_index != 0)
                                        fre_cellrange.Columns[(row_index), System.Type.Missing].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                                    break;
                            }
                            row_index++;
                        }


                        workSheet.Range[workSheet.Cells[samp_title, 2], workSheet.Cells[samp_title, 3]].Merge();
                        workSheet.Range[workSheet.Cells[samp_title, 4], workSheet.Cells[samp_title, 5]].Merge();

                        // Alignment is applied to the whole sheet, so the header, headings and
                        // data are all centred.
                        workSheet.Cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        workSheet.Cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                        // AutoFit runs first, and the fixed widths below then override it for
                        // columns B–G. Column K is narrowed to 1 so it acts only as a thin margin
                        // carrying the right-hand frame.
                        workSheet.Columns.AutoFit();

                        workSheet.Columns[2].ColumnWidth = 12;
                        workSheet.Columns[4].ColumnWidth = 14;
                        workSheet.Columns[3].ColumnWidth = 14;
                        workSheet.Columns[5].ColumnWidth = 14;
                        workSheet.Columns[7].ColumnWidth = 14;
                        workSheet.Columns[6].ColumnWidth = 14;
                        workSheet.Columns["K"].ColumnWidth = 1;
                        workSheet.Rows[1].RowHeight = 26;


                        // Centring the page affects printing only; it does not change the
                        // on-screen layout.
                        workSheet.PageSetup.CenterHorizontally = true;
                        workSheet.PageSetup.CenterVertically = true;

                        //title underline
                        workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 10]].Borders[XlBordersIndex.xlEdgeBottom].Color = Color.Black;
                        workSheet.Range[workSheet.Cells[7, 1], workSheet.Cells[7, 10]].Borders[XlBordersIndex.xlEdgeBottom].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[2, 8]].Borders.Weight = 2.0;


                        //first title left line
                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[7, 10]].Columns[1].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[7, 10]].Columns[5].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[3, 1], workSheet.Cells[7, 10]].Columns[9].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 10]].Borders[XlBordersIndex.xlEdgeBottom].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[7, 10]].Columns[11].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;

                        //end sign
                        workSheet.Range[workSheet.Cells[9, 1], workSheet.Cells[9, 10]].Borders.Weight = 2.0;
                        // The same three vertical frames are drawn over the heading and data rows:
                        // the right-hand frame at K, the left edge of A, and a divider after the
                        // merged label column A.
                        workSheet.Range[workSheet.Cells[samp_title, 1], workSheet.Cells[Samp_lastrow, 10]].Columns[11].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[samp_title, 1], workSheet.Cells[Samp_lastrow, 10]].Columns[1].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;
                        workSheet.Range[workSheet.Cells[samp_title, 1], workSheet.Cells[Samp_lastrow, 10]].Columns[2].Borders[XlBordersIndex.xlEdgeLeft].Weight = 2.0;

                        // Samp_rightrange lists the columns of A9:J(last), so indices 3, 5 and 6
                        // to 9 are columns C, E and F–I. "###0.0000", for example, shows 12.3 as
                        // 12.3000.
                        Samp_rightrange[3, System.Type.Missing].NumberFormat = "###0.0000";
                        Samp_rightrange[5, System.Type.Missing].NumberFormat = "###0.0000";
                        Samp_rightrange[6, System.Type.Missing].NumberFormat = "###0.0000";
                        Samp_rightrange[7, System.Type.Missing].NumberFormat = "###0.00";
                        Samp_rightrange[8, System.Type.Missing].NumberFormat = "###0.000";
                        Samp_rightrange[9, System.Type.Missing].NumberFormat = "###0.00";

                        // The sheet is saved to the given path, and Excel is then quit so no
                        // hidden instance is left running.
                        workSheet.SaveAs(excelFilePath);

                        excelApp.Quit();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("ExportToExcel: Excel file could not be saved! Check filepath.\n"
                            + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        excelApp.Quit();
                    }
                }
                else
                { // no filepath is given
                    // Without a path, Excel is made visible showing the data and header text, but
                    // the styling block above is skipped entirely. The instance is not quit, so
                    // the user can keep working in it.
                    excelApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // This catch also handles the empty-input exception. Quit is skipped when the
                // failure came before Excel was created.
                MessageBox.Show("ExportToExcel: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (excelApp != null) excelApp.Quit();
            }
        }
    }
}
