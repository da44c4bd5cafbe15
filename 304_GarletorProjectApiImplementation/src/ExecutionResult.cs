/*
 * Keeps the messages of one execution result in two parallel lists: the XML list saved in the
 * project file and a list of message objects built over it. The constructor wraps the messages
 * already in the XML. ReportMessage adds each new message to the XML list, then to the object
 * list, and then raises MessageReported. The error, warning and information counts are worked out
 * again on each read by scanning the object list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The messages a task or task file reported, kept in the project file.
    /// </summary>
    public class ExecutionResult : IExecutionResult, IExecutionMessageReporter
    {
        private readonly Xml.ExecutionResult _xml;
        private readonly List<IExecutionMessage> _messages;

        internal ExecutionResult(Xml.ExecutionResult xml)
        {
            _xml = xml;
            // Messages loaded from the XML get a null exception, because the XML keeps only the
            // exception's text in ExceptionData.
            _messages = xml.Messages.Select(m => (IExecutionMessage)new ExecutionMessage(m, null)).ToList();
        }

        public event EventHandler<ExecutionMessageEventArgs> MessageReported;

        public List<IExecutionMessage> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// HasErrors, HasWarnings and HasInformation each rescan the messages through Count, so
        /// each read costs one pass over the list.
        /// </summary>
        public bool HasErrors
        {
            get { return ErrorCount > 0; }
        }

        public bool HasWarnings
        {
            get { return WarningCount > 0; }
        }

        public bool HasInformation
        {
            get { return InformationCount > 0; }
        }

        public int ErrorCount
        {
            get { return Count(MessageLevel.Error); }
        }

        public int WarningCount
        {
            get { return Count(MessageLevel.Warning); }
        }

        public int InformationCount
        {
            get { return Count(MessageLevel.Information); }
        }

        public void ReportMessage(string source, string message, MessageLevel level)
        {
            ReportMessage(source, message, level, null);
        }

        /// <summary>
        /// The level is mapped by name through Enum.Parse, so Xml.MessageLevel needs a member with
        /// the same name, or Enum.Parse throws ArgumentException before anything is added.
        /// </summary>
        public void ReportMessage(string source, string message, MessageLevel level, Exception exception)
        {
            Xml.ExecutionMessage xml = new Xml.ExecutionMessage
            {
                Source = source,
                Message = message,
                Level = (Xml.MessageLevel)Enum.Parse(typeof(Xml.MessageLevel), level.ToString()),
                ExceptionData = exception == null ? null : exception.ToString()
            };
            // The message goes into the XML first, so the project file holds it even if a
            // subscriber to MessageReported throws.
            _xml.Messages.Add(xml);
            ExecutionMessage executionMessage = new ExecutionMessage(xml, exception);
            _messages.Add(executionMessage);
            // The handler is copied to a local so that a subscriber leaving between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<ExecutionMessageEventArgs> handler = MessageReported;
            if (handler != null)
            {
                handler(this, new ExecutionMessageEventArgs(executionMessage));
            }
        }

        /// <summary>
        /// The count covers both the loaded and the reported messages, because both end up in
        /// _messages.
        /// </summary>
        private int Count(MessageLevel level)
        {
            return _messages.Count(m => m.Level == level);
        }
    }
}
