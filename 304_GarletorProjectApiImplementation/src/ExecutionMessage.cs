using System;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A message a task reported while it ran.
    /// </summary>
    public class ExecutionMessage : IExecutionMessage
    {
        private readonly Xml.ExecutionMessage _xml;
        private readonly Exception _exception;

        internal ExecutionMessage(Xml.ExecutionMessage xml, Exception exception)
        {
            _xml = xml;
            _exception = exception;
        }

        public string Source
        {
            get { return _xml.Source; }
        }

        public string Message
        {
            get { return _xml.Message; }
        }

        public MessageLevel Level
        {
            get { return (MessageLevel)Enum.Parse(typeof(MessageLevel), _xml.Level.ToString()); }
        }

        /// <summary>
        /// The exception behind the message while the task runs; messages read from the project
        /// file keep only its text, in <see cref="ExceptionData"/>.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
        }

        public string ExceptionData
        {
            get { return _xml.ExceptionData; }
        }

        public IExecutionMessage Clone()
        {
            return new ExecutionMessage(new Xml.ExecutionMessage
            {
                Source = _xml.Source,
                Message = _xml.Message,
                Level = _xml.Level,
                ExceptionData = _xml.ExceptionData
            }, _exception);
        }
    }
}
