using Garletor.Tools.Common;

namespace Garletor.Tools.Chainer
{
    /// <summary>
    /// Represents a work flow to the work flow steps. Implemented by the dotNet implementation of running
    /// the steps.
    /// </summary>
    public interface Workflow
    {
        /// <summary>
        /// Gets whether to user has aborted the work flow.
        /// </summary>
        bool UserAborted
        {
            get;
        }

        /// <summary>
        /// Gets the result of the work flow.
        /// </summary>
        TaskResult Result
        {
            get;
        }

        /// <summary>
        /// Gets the number of steps run (not counting aborted steps).
        /// </summary>
        int NumberOfSteps
        {
            get;
        }

        /// <summary>
        /// Gets the last step number.
        /// </summary>
        /// <remarks>Skipped and aborted steps are counted.</remarks>
        int StepNumber
        {
            // Counts every step reached, so it can exceed NumberOfSteps when steps are skipped or
            // aborted.
            get;
        }

        /// <summary>
        /// Gets the number of shown steps.
        /// </summary>
        /// <remarks>Skipped and aborted as well as steps not to be shown are not counted.</remarks>
        int NumberOfShownSteps
        {
            // Only steps whose ShowInProgress is true and that actually ran are counted here.
            get;
        }

        /// <summary>
        /// Gets the last shown step number.
        /// </summary>
        /// <remarks>Skipped and aborted as well as steps not to be shown are not counted.</remarks>
        int ShownStepNumber
        {
            // Follows the same exclusions as NumberOfShownSteps, so it can lag behind StepNumber.
            get;
        }
    }
}
