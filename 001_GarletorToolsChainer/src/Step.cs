using System;

namespace Garletor.Tools.Chainer
{
    /// <summary>
    /// Step of a work flow. Implemented by the dotNet implementation of work flow steps.
    /// </summary>
    public interface Step
    {
        /// <summary>
        /// Gets the description of the step.
        /// </summary>
        String Description
        {
            // Read-only contract; implementers decide where the text comes from, and callers
            // cannot change it through this interface.
            get;
        }

        /// <summary>
        /// Gets whether the step should be shown to users.
        /// </summary>
        bool ShowInProgress
        {
            // When false, the step still runs but is left out of the shown-step counters on the
            // work flow.
            get;
        }
    }
}
