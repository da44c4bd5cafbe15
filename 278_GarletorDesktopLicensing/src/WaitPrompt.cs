/*
 * Runs the DoWork handler on a background worker while a modal wait dialog shows the reported
 * progress, and closes the dialog when the work completes. Title, label and icon are forwarded to
 * the wrapped dialog, and Close only asks the worker to cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    public class WaitPrompt : IWaitDialog
    {
        private WaitDialog _waitDialog;
        private BackgroundWorker worker;

        public WaitPrompt()
        {
            this._waitDialog = new WaitDialog();
        }

        public void Show()
        {
            this.worker = new BackgroundWorker();
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            // DoWork must be assigned before Show, because binding its Invoke method throws
            // NullReferenceException when the property is null.
            this.worker.DoWork += new DoWorkEventHandler(DoWork.Invoke);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            this.worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            this.worker.RunWorkerAsync();

            // ShowDialog blocks until worker_RunWorkerCompleted closes the dialog, so the worker
            // has to be started before this call.
            this._waitDialog.ShowDialog();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Console.WriteLine("" + e.ProgressPercentage);
            // For example, calling ReportProgress(40) from the handler sets the label to Progress:
            // 40.
            _waitDialog.LabelText = "Progress: " + e.ProgressPercentage;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this._waitDialog.Close();
        }

        public void Show(System.Windows.Forms.IWin32Window owner)
        {
        }

        public void Close()
        {
            // CancelAsync only sets CancellationPending, so the dialog closes once the DoWork
            // handler checks it and returns.
            if (worker != null && worker.IsBusy)
            {
                worker.CancelAsync();
            }
        }

        public DoWorkEventHandler DoWork
        {
            get;
            set;
        }

        public string DialogTitle
        {
            get { return this._waitDialog.DialogTitle; }
            set { this._waitDialog.DialogTitle = value; }
        }

        public string LabelText
        {
            get { return this._waitDialog.LabelText; }
            set { this._waitDialog.LabelText = value; }
        }

        public Image IconImage
        {
            get { return this._waitDialog.IconImage; }
            set { this._waitDialog.IconImage = value; }
        }
    }
}
