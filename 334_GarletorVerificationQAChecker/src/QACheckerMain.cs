using System.Collections.Generic;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Filters;
using Garletor.Verification.QAChecker.Processors;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker
{
    /// <summary>
    /// The QA checker as the program runs it over each bilingual file (the verification task, the editor): it takes in
    /// the file's segment pairs as they pass, and when the file is complete runs the checks its settings switch on
    /// (<see cref="ProcessorBuilder"/>: exclusions first, then the segment, inconsistency, punctuation, word list,
    /// trademark, regular expression, number and length checks) on each pair in turn, a pair's pass ending where a
    /// check says so (an excluded or untranslated segment); then the translations of repeated sources are compared.
    /// Its findings go to the framework's message reporter. The content goes on to the next processor unchanged.
    /// </summary>
    [GlobalVerifier(QACheckerId, "QAChecker_Name", "QAChecker_Description")]
    public class QACheckerMain : AbstractBilingualContentProcessor, IGlobalVerifier, ISettingsAware
    {
        public const string QACheckerId = "QAChecker";

        private ISettingsBundle _settingsBundle = SettingsUtil.CreateSettingsBundle();
        private string _targetLanguage;
        private List<QASegmentPair> _segmentPairs = new List<QASegmentPair>();
        private QAMessageReporter _reporter;

        public string Name => StringResources.QAChecker_Name;

        public string Description => StringResources.QAChecker_Description;

        public Icon Icon => null;

        public string SettingsId => SettingsConstants.QASettingsGroupId;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle ?? SettingsUtil.CreateSettingsBundle();
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _targetLanguage = fileInfo?.FileConversionProperties?.TargetLanguage?.IsoAbbreviation;
            _segmentPairs = new List<QASegmentPair>();
            _reporter = new QAMessageReporter(MessageReporter, this, Name);
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.IsStructure)
            {
                if (_reporter == null)
                {
                    _reporter = new QAMessageReporter(MessageReporter, this, Name);
                }
                foreach (var segmentPair in paragraphUnit.SegmentPairs)
                {
                    _segmentPairs.Add(new QASegmentPair(paragraphUnit, segmentPair, _reporter));
                }
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            RunChecks();
            base.FileComplete();
        }

        private void RunChecks()
        {
            var repetitions = new Dictionary<string, QARepetition>();
            var processors = new ProcessorBuilder().GetEnabledProcessors(repetitions, _targetLanguage, _settingsBundle);
            foreach (var segmentPair in _segmentPairs)
            {
                foreach (var processor in processors)
                {
                    if (!processor.Process(segmentPair))
                    {
                        break;
                    }
                }
            }
            foreach (var processor in processors)
            {
                (processor as ProcessorInconsistencies)?.ReportInconsistencies();
            }
            _segmentPairs = new List<QASegmentPair>();
        }
    }
}
