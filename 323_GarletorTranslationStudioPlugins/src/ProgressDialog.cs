/*
 * Runs a queued list of operations one after another on a BackgroundWorker thread and shows their
 * progress in a label and a bar. Operations are added before the form loads, and loading starts
 * the worker. For each operation the worker reports its name, then passes on the operation's own
 * progress events, which reach the UI thread through ProgressChanged. Cancel raises the worker's
 * cancellation flag, which stops the loop between operations and is handed to the running
 * operation through its progress event arguments. When the worker ends, the dialog sets its result
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public partial class ProgressDialog : Form
    {
        private readonly List<IOperation> _operations;
        private readonly BackgroundWorker _worker;

        public ProgressDialog()
        {
            InitializeComponent();
            _operations = new List<IOperation>();
            // Progress reporting and cancellation must both be enabled, or ReportProgress and
            // CancelAsync throw InvalidOperationException.
            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _worker.ProgressChanged += _worker_ProgressChanged;
            // Any exception thrown by an operation ends DoWork, skips the remaining operations and
            // arrives in OnComplete as e.Error.
            _worker.DoWork += (sender, e) => RunOperations();
            _worker.RunWorkerCompleted += (sender, e) => OnComplete(e.Error);
        }

        public string ProgressMessage
        {
            get { return _progressLabel.Text; }
            set { _progressLabel.Text = value; }
        }

        /// <summary>
        /// Handlers are subscribed before the operations are queued; the worker reads this list
        /// once the form has loaded.
        /// </summary>
        public void AddOperations(IOperation[] operations)
        {
            SetProgressHandler(operations);
            _operations.AddRange(operations);
        }

        private void SetProgressHandler(IEnumerable<IOperation> operations)
        {
            foreach (var operation in operations)
            {
                // Runs on the worker thread during Execute. Copying CancellationPending into
                // e.Cancel lets an operation stop partway, and ReportProgress carries the
                // percentage and the operation name to the UI thread.
                operation.Progress += (sender, e) =>
                {
                    e.Cancel = _worker.CancellationPending;
                    _worker.ReportProgress(e.PercentComplete, operation.Name);
                };
            }
        }

        protected override void OnLoad(EventArgs evt)
        {
            base.OnLoad(evt);
            _worker.RunWorkerAsync();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only raises the flag, so work stops at the next progress event or the
            // next operation. OnComplete then keeps Cancel, unless an error turns it into Abort.
            _worker.CancelAsync();
            DialogResult = DialogResult.Cancel;
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _progressBar.Value = e.ProgressPercentage;
            // UserState is the operation name sent with ReportProgress; any state that is not a
            // string leaves the label as it is.
            var message = e.UserState as string;
            if (message != null)
                _progressLabel.Text = message;
        }

        /// <summary>
        /// Runs on the UI thread through RunWorkerCompleted. The result is Abort when a step failed,
        /// and OK only if no cancel was requested.
        /// </summary>
        private void OnComplete(Exception error)
        {
            if (error != null)
                DialogResult = DialogResult.Abort;
            else if (!_worker.CancellationPending)
                DialogResult = DialogResult.OK;
            Close();
        }

        private void RunOperations()
        {
            foreach (var operation in _operations)
            {
                // Cancellation is checked here only between operations.
                if (_worker.CancellationPending)
                    break;
                // Resets the bar to 0 and shows the name before each operation starts.
                _worker.ReportProgress(0, operation.Name);
                operation.Execute();
            }
        }
    }
}
