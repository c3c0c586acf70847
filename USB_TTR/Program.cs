/*
 * Turns on visual styles and runs the Test_Arm window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace USB_TTR
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Test_Arm());
        }
    }
}
