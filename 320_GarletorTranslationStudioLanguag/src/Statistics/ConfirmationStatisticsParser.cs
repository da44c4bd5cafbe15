/*
 * Runs one translatable file through the project's bilingual converter with a
 * confirmation-statistics processor attached, then packages the processor's totals and per-group
 * counts into StatisticsData. ParseFileForConfirmationStatistics must run before StatisticsData is
 * read, because until then the property is null. Each call replaces both the processor field and
 * the result.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Preview;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class ConfirmationStatisticsParser : IConfirmationStatisticsParser
    {
        private ConfirmationStatisticsProcessor _processor;
        private readonly IBilingualDocumentFactory _bilingualDocumentFactory;
        private readonly ITokensProvider _tokensProvider;

        public ConfirmationStatisticsParser(IBilingualDocumentFactory bilingualDocumentFactory, ITokensProvider tokensProvider)
        {
            _bilingualDocumentFactory = bilingualDocumentFactory;
            _tokensProvider = tokensProvider;
        }

        public void ParseFileForConfirmationStatistics(Garletor.ProjectApi.ITranslatableFile translatableFile)
        {
            var files = new[] { translatableFile.LocalFilePath };
            // Source files are parsed in their own language, while target files use the source
            // language of their language direction.
            var language = translatableFile.IsSource ? translatableFile.Language : translatableFile.LanguageDirection.SourceLanguage;

            var bilingualDocument = _bilingualDocumentFactory.GetBilingualDocument();
            var converter = translatableFile.Project.FileTypeConfiguration.FilterManager.GetConverterToBilingual(files, bilingualDocument.ContentInput, null, language);

            var helper = new StatisticsComputerHelper();
            _processor = new ConfirmationStatisticsProcessor(translatableFile, helper, _tokensProvider);
            // The processor has to be attached before Parse, because the converter pushes content
            // through its handlers while parsing.
            converter.AddBilingualProcessor(new BilingualContentHandlerAdapter(_processor));
            converter.Parse();

            // Only each entry's Value is passed on as the per-group statistics.
            StatisticsData = new StatisticsData(translatableFile.Guid, _processor.TotalConfirmationStatistics, _processor.DocumentStatisticsData.Select(d => d.Value));
        }

        public IStatisticsData StatisticsData { get; private set; }
    }
}
