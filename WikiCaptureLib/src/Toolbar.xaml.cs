/*
 * Code-behind for a toolbar whose exit, complete and save buttons each raise a parameterless event
 * for the capture host; complete and save share one delegate type, and tooltips come from two
 * public string fields.
 */
using System.Windows;
using System.Windows.Controls;

namespace WikiCaptureLib
{
    public delegate void CaptureExitEventHandler();

    public delegate void CaptureCompleteEventHandler();

    /// <summary>
    /// Interaction logic for Toolbar.xaml
    /// </summary>
    public partial class Toolbar : UserControl
    {
        /// <summary>
        /// Changing these fields after construction shows only once SetButtonToolTip is called
        /// again.
        /// </summary>
        public string ExitToolTip = "Exit";
        public string CompleteToolTip = "Complete";

        public event CaptureExitEventHandler CaptureExit;

        public event CaptureCompleteEventHandler CaptureComplete;

        public event CaptureCompleteEventHandler CaptureSave;

        public Toolbar()
        {
            InitializeComponent();
            SetButtonToolTip();
        }

        /// <summary>
        /// With no subscribers the click does nothing.
        /// </summary>
        private void OnCaptureExit()
        {
            if (this.CaptureExit == null)
            {
                return;
            }
            if (this.CaptureExit != null)
            {
                this.CaptureExit();
            }
        }

        private void OnCaptureComplete()
        {
            if (this.CaptureComplete == null)
            {
                return;
            }
            if (this.CaptureComplete != null)
            {
                this.CaptureComplete();
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (this.CaptureSave != null)
            {
                this.CaptureSave();
            }
        }

        private void btnComplete_Click(object sender, RoutedEventArgs e)
        {
            OnCaptureComplete();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            OnCaptureExit();
        }

        /// <summary>
        /// Only the exit and complete buttons are given tooltips here; the save button is not
        /// touched.
        /// </summary>
        public void SetButtonToolTip()
        {
            this.btnExit.ToolTip = ExitToolTip;
            this.btnComplete.ToolTip = CompleteToolTip;
        }
    }
}
