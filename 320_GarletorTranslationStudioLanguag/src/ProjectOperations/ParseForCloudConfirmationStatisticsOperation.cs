/*
 * Parses each given translatable file for confirmation statistics and returns the collected
 * statistics as the result of a successful operation. The single argument must be a
 * List<ITranslatableFile>; anything else throws before parsing starts.
 */
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class ParseForCloudConfirmationStatisticsOperation : AbstractProjectOperation
    {
        private const string OperationId = "ParseForCloudConfirmationStatisticsOperation";
        private readonly IConfirmationStatisticsParser _confirmationStatisticsParser;


        public ParseForCloudConfirmationStatisticsOperation(IProjectOperationSpecification specification, IConfirmationStatisticsParser confirmationStatisticsParser) : base(specification)
        {
            _confirmationStatisticsParser = confirmationStatisticsParser;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // The id comparison is ordinal and case-sensitive, unlike the case-insensitive matches
            // in the other operations. The base specification check applies only after it passes.
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            ValidateArguments(args);
            var translatableFiles = GetArguments(args);
            List<IStatisticsData> confirmationStatistics = new List<IStatisticsData>();
            foreach (var translatableFile in translatableFiles)
            {
                // The parser keeps the latest statistics in its StatisticsData property, so that
                // property is read right after each parse. The result list follows the input order
                // with one entry per file, and an empty input gives an empty list.
                _confirmationStatisticsParser.ParseFileForConfirmationStatistics(translatableFile);
                confirmationStatistics.Add(_confirmationStatisticsParser.StatisticsData);
            }

            return new SimpleBooleanProjectOperationResult(true)
            {
                Result = confirmationStatistics
            };
        }

        private List<ITranslatableFile> GetArguments(object[] args)
        {
            return (List<ITranslatableFile>)args[0];
        }

        private void ValidateArguments(object[] args)
        {
            if (args == null || args.Length != 1)
            {
                throw new ArgumentNullException(StringResources.UploadOperationArgumentError);
            }

            // An array or any other list type fails here even if it holds translatable files. The
            // message receives the expected type and the argument position 1.
            if (!(args[0] is List<ITranslatableFile>))
            {
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(List<ITranslatableFile>), 1));
            }
        }
    }
}
