using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Tools.Chainer.DataCollection
{
    /// <summary>
    /// A work flow step that collects data from the user: the control the chainer shows for the step.
    /// <see cref="Run"/> starts the step; it raises <see cref="Finished"/> when the user moves on, or when
    /// it fails, with the way to go and its result.
    /// </summary>
    public abstract class CollectorControl : UserControl, ISupportInitialize
    {
        public event EventHandler<FinishedEventArgs> Finished;

        /// <summary>
        /// Starts the step.
        /// </summary>
        /// <param name="stepNumber">The step's number in the work flow.</param>
        /// <param name="direction">The way the work flow reached this step.</param>
        public abstract void Run(int stepNumber, WorkflowDirection direction);

        protected virtual void OnFinished(FinishedEventArgs e)
        {
            this.Finished?.Invoke(this, e);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
