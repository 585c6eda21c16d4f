// Stand-in for DevExpress: the wait form base and the splash screen manager that shows it. Own
// code, written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of a wait form: a borderless window that shows a caption and a description.</summary>
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>Shown without taking the activation from the form that shows it.</summary>
        protected override bool ShowWithoutActivation => true;

        public virtual void SetCaption(string caption) { }

        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form over its parent without blocking the caller: the form is shown
    /// modeless and painted at once, so the caller can go on working on the same thread.</summary>
    public class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private readonly Type waitFormType;
        private XtraWaitForm.WaitForm waitForm;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            waitFormType = splashFormType;
        }

        /// <summary>Kept for the Designer; the form closes at once.</summary>
        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => waitForm != null && !waitForm.IsDisposed && waitForm.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
                throw new InvalidOperationException("A wait form is already shown.");
            waitForm = (XtraWaitForm.WaitForm)Activator.CreateInstance(waitFormType);
            waitForm.TopMost = true;
            Rectangle area = parentForm != null && parentForm.Visible
                ? parentForm.Bounds
                : Screen.PrimaryScreen.WorkingArea;
            waitForm.Location = new Point(area.Left + (area.Width - waitForm.Width) / 2, area.Top + (area.Height - waitForm.Height) / 2);
            // Mono focuses every form it shows, whatever ShowWithoutActivation says: the focus
            // goes back to the parent form's control that held it.
            Control foco = parentForm?.ActiveControl;
            waitForm.Show();
            foco?.Focus();
            waitForm.Refresh();
        }

        public void SetWaitFormCaption(string caption)
        {
            waitForm?.SetCaption(caption);
            waitForm?.Refresh();
        }

        public void SetWaitFormDescription(string description)
        {
            waitForm?.SetDescription(description);
            waitForm?.Refresh();
        }

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm?.Dispose();
            waitForm = null;
        }
    }
}
