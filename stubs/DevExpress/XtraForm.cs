// Stand-in for DevExpress: the form base class and the message box. Own code, written from the
// project's callers.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        private readonly Form form;
        private Image image;

        internal FormIconOptions(Form form) { this.form = form; }

        /// <summary>The window icon, given as an image.</summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (value != null)
                    using (Bitmap bmp = new Bitmap(value, 32, 32))
                        form.Icon = Icon.FromHandle(bmp.GetHicon());
            }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }

        /// <summary>
        /// Mono calls this when a form closes and validates every child, so each field's
        /// Validating handler would run (and complain) on closing; Windows does not.
        /// Validation when the focus leaves a field is unchanged.
        /// </summary>
        public override bool ValidateChildren()
        {
            return true;
        }
    }

    public static class XtraMessageBox
    {
        /// <summary>Test hook: when set, Show hands it the text and returns its answer without a window.</summary>
        public static Func<string, DialogResult> AutoAnswer;

        /// <summary>When true, markup tags such as &lt;b&gt; are taken out of the text.</summary>
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (AllowHtmlText && text != null)
                text = Regex.Replace(text, "<[^>]+>", "");
            if (AutoAnswer != null)
                return AutoAnswer(text);
            return owner == null
                ? MessageBox.Show(text, caption, buttons, icon)
                : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
