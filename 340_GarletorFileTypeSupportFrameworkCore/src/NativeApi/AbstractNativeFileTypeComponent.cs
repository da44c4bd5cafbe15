namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Base for the native components of a file type: keeps the properties factory and the message reporter.
    /// </summary>
    public abstract class AbstractNativeFileTypeComponent : INativeContentStreamMessageReporterAware
    {
        public virtual IPropertiesFactory PropertiesFactory { get; set; }

        public virtual INativeTextLocationMessageReporter MessageReporter { get; set; }

        /// <summary>
        /// Reports a message through the message reporter, if there is one.
        /// </summary>
        protected virtual void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription)
        {
            MessageReporter?.ReportMessage(source, origin, level, message, locationDescription);
        }

        /// <summary>
        /// Reports a message at a location in the native file, if there is a message reporter.
        /// </summary>
        protected virtual void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation)
        {
            MessageReporter?.ReportMessage(source, origin, level, message, fromLocation, uptoLocation);
        }
    }
}
