/*
 * Holds the report form's background work and what runs after it: showing the selected report's
 * detail rows, exporting reports to Excel as one file or one file per product, and deleting a
 * range of reports on the device. The delete worker reads its range through Invoke and leaves its
 * result in deleteErrorStatus. Its completion handler shows that result, re-enables the panels
 * and, on success, reads the reports again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using USB_TTR;

namespace TTR_Report
{
    public partial class TTR_Reports : Form
    {
        private delegate void SetLabelCallback(Label label, String text, Color color);

        /// <summary>
        /// Written by the delete worker and read by its completion handler, which must run after
        /// the worker returns.
        /// </summary>
        private int deleteErrorStatus;

        private void DgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            // Grid rows map to rep entries by position, so a row past the end of rep is ignored.
            if (rep == null || DgvMaster.CurrentRow == null || DgvMaster.CurrentRow.Index >= rep.Length)
            {
                return;
            }
            TTRCommands ttrCommands = new TTRCommands();
            Dgvdetail.DataSource = ttrCommands.GetdetailDataTable(rep[DgvMaster.CurrentRow.Index]);
        }

        //Singlefile: the selected tables into the chosen file
        private void WorkerDoWork(DataTable[] dts, string fileName, int frstIndex)
        {
            ExportToExcel(dts, fileName, frstIndex);
        }

        //Multifile: one file for each transformer in the new folder
        private void WorkerDoWork2(string folder, List<DataTable[]> Ldts, List<TTRCommands.report_type> distinctProductList, int Repindex)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            for (int i = 0; i < distinctProductList.Count; i++)
            {
                TTRCommands.report_type rp = distinctProductList[i];
                // NULs and characters not allowed in file names are dropped, so "T1/A" plus NUL
                // padding gives "T1A" and the file "1_T1A.xlsx". The number prefix keeps apart two
                // names that reduce to the same text.
                string name = new string(rp.name.Where(c => c != '\0' && !invalid.Contains(c)).ToArray()).Trim();
                string fileName = Path.Combine(folder, (i + 1) + "_" + name + ".xlsx");
                ExportToExcel2(Ldts[i], rp, fileName, Repindex);
            }
        }

        private void WorkerCompleted(string folder)
        {
            pBWait.Visible = false;
            // An empty folder means a single-file export, so the chosen file name is shown
            // instead.
            string path = string.IsNullOrEmpty(folder) ? saveFileDialog1.FileName : folder;
            MessageBox.Show("The reports were saved in:" + Environment.NewLine + path, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void WorkerDoWork_DeleteFromTo(object sender, EventArgs e)
        {
            int fromNumber = 0, toNumber = 0;
            // The text boxes belong to the UI thread, so they are read through Invoke.
            Invoke((Action)delegate
            {
                fromNumber = Convert.ToInt32(txtRepFromDel.Text);
                toNumber = Convert.ToInt32(txtRepToDel.Text);
            });
            string instring = "";
            TTRCommands ttrCommands = new TTRCommands();
            ttrCommands.WriteTimeOut = 50000;
            ttrCommands.ReadTimeOut = 50000;
            ttrCommands.Delete_Report_number(device, ref instring, ref deleteErrorStatus, fromNumber, toNumber);
        }

        private void Worker_DeleteFromToCompleted(object sender, EventArgs e)
        {
            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            groupBox3.Enabled = true;
            groupBox21.Enabled = true;
            pBWait.Visible = false;
            Timer3.Enabled = true;

            txtErrReportDel.Text = deleteErrorStatus.ToString();
            if (deleteErrorStatus == TTRCommands.Error_Response.ErrNone)
            {
                // After a successful delete both grids are emptied and the reports are read again
                // through the Read button's handler.
                Dgvdetail.DataSource = null;
                DgvMaster.DataSource = null;
                button4_Click(sender, e);
            }
            else if (deleteErrorStatus == TTRCommands.Error_Response.ERROR_DeviceSelected)
            {
                MessageBox.Show("No device selected" + Environment.NewLine + "Error code :" + deleteErrorStatus.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                Msb_ErrConnection(deleteErrorStatus);
            }
        }
    }
}
