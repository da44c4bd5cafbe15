/*
 * Immutable event data carrying a task's completion percentage and an optional description of the
 * current operation.
 */
using System;

namespace Garletor.ProjectApi.TaskImplementation
{
    public class TaskProgressEventArgs : EventArgs
    {
        private readonly int _percentComplete;
        private readonly string _currentOperationDescription;

        public TaskProgressEventArgs(int percentComplete, string currentOperationDescription)
        {
            _percentComplete = percentComplete;
            _currentOperationDescription = currentOperationDescription;
        }

        /// <summary>
        /// CurrentOperationDescription stays null here, and neither constructor checks the range of
        /// percentComplete.
        /// </summary>
        public TaskProgressEventArgs(int percentComplete)
        {
            _percentComplete = percentComplete;
        }

        public int PercentComplete
        {
            get { return _percentComplete; }
        }

        public string CurrentOperationDescription
        {
            get { return _currentOperationDescription; }
        }
    }
}
