namespace Garletor.ProjectApi
{
    /// <summary>
    /// A very simple implementation of the <see cref="IProjectOperationResult"/> interface that can 
    /// serve as both the <see cref="IProjectOperationResult"/> and the result of the operation.
    /// </summary>
    public class SimpleBooleanProjectOperationResult : IProjectOperationResult
    {
        public SimpleBooleanProjectOperationResult()
        {
        }

        /// <summary>
        /// Only the success flag is set; Result stays null until assigned separately.
        /// </summary>
        public SimpleBooleanProjectOperationResult(bool isSuccesful)
        {
            IsSuccesful = isSuccesful;
        }

        /// <summary>
        /// Writable after construction, so a caller can flip the outcome after creating the result.
        /// </summary>
        public bool IsSuccesful { get; set; }

        public object Result { get; set; }
    }
}
