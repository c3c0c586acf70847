namespace USB_TTR {
    using System.Windows.Forms;

    public partial class Test_Arm : Form {
        private delegate void SetLabelCallback(Label label, string text);

        private delegate void SetTextCallback(TextBox textBox, string text);
    }
}
