using System;

namespace Garletor.TranslationStudio.Editor
{
    /// <summary>
    /// Thrown from a job's progress handler to stop the work when the user cancels the job.
    /// </summary>
    [Serializable]
    public class UserCancelledException : Exception
    {
        public UserCancelledException()
            : base("The user cancelled the operation.")
        {
        }

        public UserCancelledException(string message)
            : base(message)
        {
        }

        protected UserCancelledException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
