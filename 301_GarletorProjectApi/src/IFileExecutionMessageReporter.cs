using System;
using Garletor.FileTypeSupport.Framework.IntegrationApi;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a provider for execution message reporting that is specific to files
    /// </summary>
    public interface IFileExecutionMessageReporter : IExecutionMessageReporter
    {
        /// <summary>
        /// reports a message using the the information in the locations
        /// </summary>
        /// <param name="fromLocation">location where the message starts</param>
        void ReportMessage(String source, String message, MessageLevel level, IMessageLocation fromLocation, IMessageLocation uptoLocation);
    }
}
