// STAND-IN for the Microsoft.VisualBasic runtime (README): Debian's Mono has only its reference
// assembly, and the programs call these members at run time. Only Strings.Chr and Interaction.InputBox.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public static class Strings
    {
        public static char Chr(int CharCode)
        {
            if (CharCode < -32768 || CharCode > 65535)
                throw new ArgumentException("Argument 'CharCode' must be within the range of -32768 to 65535.", "CharCode");
            return (char)(CharCode & 0xFFFF);
        }
    }

    public static class Interaction
    {
        // A prompt with a text box: its text on OK, "" on Cancel.
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            using (Form form = new Form())
            {
                Label prompt = new Label { Text = Prompt, Location = new Point(10, 10), Size = new Size(300, 40) };
                TextBox text = new TextBox { Text = DefaultResponse, Location = new Point(10, 55), Size = new Size(300, 22) };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 85) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 85) };
                form.Text = Title;
                form.ClientSize = new Size(320, 120);
                form.Controls.AddRange(new Control[] { prompt, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (XPos >= 0 && YPos >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(XPos, YPos);
                }
                return form.ShowDialog() == DialogResult.OK ? text.Text : "";
            }
        }
    }
}
