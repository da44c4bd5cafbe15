namespace Garletor.ProjectApi
{
    /// <summary>
    /// 
    /// </summary>
    public class UnknownTranslationMemoryException : ProjectApiException
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public UnknownTranslationMemoryException(string message) : base(message)
        {
        }
    }
}
