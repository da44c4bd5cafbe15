namespace Garletor.ProjectApi
{
    /// <summary>
    /// 
    /// </summary>
    public class UnknownTermbaseException : ProjectApiException
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public UnknownTermbaseException(string message) : base(message)
        {
        }
    }
}
