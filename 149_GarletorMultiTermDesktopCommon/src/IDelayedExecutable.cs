using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Interface for a delayed executable classe
    /// </summary>
    internal interface IDelayedExecutable
    {
        /// <summary>
        /// Returns the desired delay in miliseconds between calls to the execution method
        /// </summary>
        int Delay
        {
            // The value is in milliseconds. With 500, execution is due once 500 ms have passed
            // since LastExecutionTime.
            get;
        }

        /// <summary>
        /// Returns the last execution time of the executable method
        /// </summary>
        DateTime? LastExecutionTime
        {
            // Null means Execute has never run, so no delay applies yet.
            get;
        }

        /// <summary>
        /// Method that should be called after the delay time passed since the last execution
        /// </summary>
        void Execute();
    }
}
