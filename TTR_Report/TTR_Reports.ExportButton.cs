/*
 * Exports report data for the rows selected in DgvMaster: one handler writes the selected reports'
 * tables into a single user-chosen .xlsx file, the other groups the selected reports with
 * GetReportDataTables2 and writes them into a new timestamped folder. Both handlers map grid row
 * indices directly onto the rep array, so grid row order must match rep. The writing runs on a
 * BackgroundWorker after pBWait is shown, and WorkerCompleted receives an empty string for the
 * single file and the folder path for the multi-file export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using USB_TTR;
using HidSharp;
using System.IO;
using System.ComponentModel;


namespace TTR_Report
{
    public partial class TTR_Reports : Form
    {
        /// <summary>
        /// Single-file export; it returns silently when rep is null or empty, before any selection
        /// check.
        /// </summary>
        private void button5_Click_980526(object sender, EventArgs e)//Singlefile
        {
            if (rep == null)
            {
                return;
            }
            else if (rep.Length < 1)
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();
            DataTable[] dts = new DataTable[rep.Length];
            // Tables are built for every report in rep, not only the selected ones, and are later
            // picked by grid row index, so this result needs one table per rep entry in grid
            // order.
            dts = ttrCommands.GetReportDataTables(rep);
            if (DgvMaster.SelectedRows.Count < 1)
            {
                MessageBox.Show("سطری انتخاب نشده است", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                DataTable[] Selected_dts = new DataTable[DgvMaster.SelectedRows.Count];
                int i = 0;
                // Sorting by Index makes the output follow grid order rather than click order, so
                // selecting rows 5 then 2 gives the tables of rows 2 and 5; the grid's new-row
                // placeholder is dropped.
                var selectedRows = DgvMaster.SelectedRows
                .Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .OrderBy(row => row.Index)
                .ToList();
                // The smallest selected index is passed on to WorkerDoWork.
                int frstIndex = selectedRows[0].Index;

                foreach (var row in selectedRows)
                {
                    int x = row.Index;
                    Selected_dts[i] = dts[x];
                    i++;
                }
                // The yyyyMMddHHmmss stamp gives a 14-digit suffix, so the suggested name changes
                // every second.
                saveFileDialog1.FileName = "TTR_Report_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
                saveFileDialog1.Filter = "Excel files (*.xlsx)|*.xlsx";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    pBWait.Visible = true;
                    BackgroundWorker wrkr = new BackgroundWorker();
                    wrkr.DoWork += (obj, n) =>
                    {
                        WorkerDoWork(Selected_dts, saveFileDialog1.FileName, frstIndex);
                    };
                    wrkr.RunWorkerCompleted += (obj, n) =>
                    {
                        WorkerCompleted("");
                    };

                    wrkr.RunWorkerAsync();

                }
            }
        }

        /// <summary>
        /// Multi-file export; the selected reports themselves are passed on, not prebuilt tables.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)//Multifile
        {
            if (rep == null)
            {
                return;
            }
            else if (rep.Length < 1)
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();

            if (DgvMaster.SelectedRows.Count < 1)
            {
                MessageBox.Show("No row selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                int i = 0;
                var selectedRows = DgvMaster.SelectedRows
                               .Cast<DataGridViewRow>()
                               .Where(row => !row.IsNewRow)
                               .OrderBy(row => row.Index)
                               .ToList();
                TTRCommands.report_type[] selRowSrls = new TTRCommands.report_type[selectedRows.Count];
                int frstIndex = selectedRows[0].Index;

                foreach (var row in selectedRows)
                {
                    int x = row.Index;
                    // rep entries are copied in ascending grid order, matching the order used for
                    // the tables.
                    selRowSrls[i] = rep[x];
                    i++;
                }


                List<DataTable[]> Ldts = new List<DataTable[]>();
                List<TTRCommands.report_type> distinctProductList = null;
                // distinctProductList starts as null and is filled through ref, and it is passed
                // to the worker together with Ldts.
                Ldts = ttrCommands.GetReportDataTables2(selRowSrls, ref distinctProductList);
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    pBWait.Visible = true;
                    BackgroundWorker wrkr = new BackgroundWorker();
                    // Trimming and then appending one separator gives the same prefix whether or
                    // not the chosen path already ends with a separator.
                    string folderPathRslt = folderBrowserDialog1.SelectedPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    string folder = folderPathRslt + "TTR_Report_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The folder is created on the UI thread before the worker starts, so the
                    // worker writes into a directory that already exists.
                    System.IO.Directory.CreateDirectory(folder);

                    wrkr.DoWork += (obj, n) =>
                        {
                            WorkerDoWork2(folder, Ldts, distinctProductList, 0);
                        };
                    wrkr.RunWorkerCompleted += (obj, n) =>
                    {
                        WorkerCompleted(folder);
                    };
                    wrkr.RunWorkerAsync();
                }




            }
            
        }
    }
}
