/*
 * Turns on visual styles and runs the TTR_Reports window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace TTR_Report
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new TTR_Reports());
        }
    }
}
