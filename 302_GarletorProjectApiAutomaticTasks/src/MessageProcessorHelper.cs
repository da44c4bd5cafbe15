/*
 * Reports cascade messages to an executing task file as errors, tagged with the source given at
 * construction and sent once per distinct exception message text.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks
{
    public class MessageProcessorHelper
    {
        public readonly IExecutingTaskFile _executingTaskFile;
        private readonly string _source;

        public MessageProcessorHelper(IExecutingTaskFile executingTaskFile, string source)
        {
            _executingTaskFile = executingTaskFile;
            _source = source;
        }

        /// <summary>
        /// Reports the error messages
        /// </summary>
        public void ReportMessage(IEnumerable<CascadeMessage> messages)
        {
            // Grouping on exception text keeps each group's first message, so three messages where
            // two share text give two reports; each message needs a non-null Exception.
            var distinct = messages.GroupBy(x => x.Exception.Message)
                                          .Select(y => y.First()).Distinct();


            foreach (var message in distinct)
            {
                _executingTaskFile.ReportMessage(_source, message.Exception.Message, MessageLevel.Error, message.Exception);
            }
        }
    }
}
