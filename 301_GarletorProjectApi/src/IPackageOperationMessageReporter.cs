using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a provider for execution messages
	/// </summary>
	public interface IPackageOperationMessageReporter
	{
		/// <summary>
		/// reports a message
		/// </summary>
		/// <param name="message">the message</param>
		void ReportMessage(String source, String message, MessageLevel level);
		/// <summary>
		/// reports a message
		/// </summary>
		/// <param name="message">the message</param>
		void ReportMessage(String source, String message, MessageLevel level, Exception exception);
		/// <summary>
		/// reports a message about a project file
		/// </summary>
		void ReportMessage(String source, String message, MessageLevel level, IProjectFile projectFile);
		/// <summary>
		/// reports a message about a project file
		/// </summary>
		void ReportMessage(String source, String message, MessageLevel level, Exception exception, IProjectFile projectFile);
        /// <summary>
        /// report a message regarding a project file, using the supplied message locations
        /// </summary>
        void ReportMessage(String source, String message, MessageLevel level, ITranslatableFile translatableFile, FileTypeSupport.Framework.IntegrationApi.IMessageLocation fromLocation, FileTypeSupport.Framework.IntegrationApi.IMessageLocation uptoLocation);
		/// <summary>
		/// reports a description of the operation currently being performed
		/// </summary>
		void ReportCurrentOperation(String currentOperationDescription);
	}
}
