// Stand-in for DevExpress's XtraMessageBox (DevExpress is not served here): hands on to
// System.Windows.Forms.MessageBox. Only the overload eCommLib calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
