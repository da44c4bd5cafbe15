using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectApi.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.Services;
using Garletor.Core.Globalization;
using Microsoft.Extensions.Logging;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// This task for Studio is intended to be user-visible and provide information on its
    /// application and results.
    /// </summary>
    public class PseudoTranslateTask : AbstractTmContentProcessorTaskImplementation
    {
        private PseudoTranslateProcessor _pseudoTranslateProc;

        public PseudoTranslateTask(
            IMetadataRepository metadataRepository,
            ILoggerFactory loggerFactory)
                : base(metadataRepository, loggerFactory)
        {
        }

        public event ValidateSegmentOverwriteDelegate OnValidateSegmentOverwrite;

        internal PseudoTranslateProcessor PseudoTranslateProc
        {
            get
            {
                // Created lazily so the handler list captured by += is whatever
                // OnValidateSegmentOverwrite held at first access; later subscribers to the task
                // event are not passed on.
                if (_pseudoTranslateProc == null)
                {
                    _pseudoTranslateProc = new PseudoTranslateProcessor();
                    _pseudoTranslateProc.OnValidateSegmentOverwrite += OnValidateSegmentOverwrite;
                }
                return _pseudoTranslateProc;
            }
            set
            {
                _pseudoTranslateProc = value;
            }
        }

        /// <summary>
        /// Only unconfirmed segments, or drafts whose origin is "not-translated", may be
        /// overwritten; this also gives a cancel check for each segment.
        /// </summary>
        public bool PsuedoTranslateTask_OnValidateSegmentOverwrite(ISegment segment)
        {
            CheckCancel();
            // TranslationOrigin is checked for null first because the origin type is read from it.
            bool mtConfirmedSegment = segment.Properties.TranslationOrigin != null &&
                                      segment.Properties.ConfirmationLevel == ConfirmationLevel.Draft &&
                                      segment.Properties.TranslationOrigin.OriginType == "not-translated";

            return segment.Properties.ConfirmationLevel == ConfirmationLevel.Unspecified || mtConfirmedSegment;
        }


        /// <summary>
        /// Adds a PseudoTranslateProcessor to the multifileconverter, configured
        /// as per the user's specification.
        /// </summary>
        /// <param name="executingTaskFile">File about to be processed.</param>
        /// <param name="multiFileConverter">Element that transfers source to target, through whatever steps necessary.</param>
        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile,
            IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            PseudoTranslateProc.PseudoTranslateSettings = GetSettings(executingTaskFile);
            // ConfigureConverter runs per file but reuses the same processor, so this handler is
            // added again for each file and runs once per subscription.
            PseudoTranslateProc.OnValidateSegmentOverwrite += PsuedoTranslateTask_OnValidateSegmentOverwrite;
            // Set before the processor sees SetFileProperties, where the language factory is
            // chosen from this id.
            PseudoTranslateProc.Lcid = executingTaskFile.TranslatableFile.LanguageDirection.TargetLanguage.CultureInfo.LCID;

            multiFileConverter.AddBilingualProcessor(
                    new BilingualContentHandlerAdapter(PseudoTranslateProc)
            );
        }

        /// <summary>
        /// Returns an instance of <see cref="PseudoTranslateSettings"/> as per the user's specification.
        /// </summary>
        /// <param name="executingTaskFile">The file about to be processed.</param>
        /// <returns>Settings to apply.</returns>
        private PseudoTranslateSettings GetSettings(IExecutingTaskFile executingTaskFile)
        {
            return executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<PseudoTranslateSettings>();
        }

        /// <summary>
        /// Called once the file is completed.
        /// </summary>
        /// <param name="executingTaskFile">Current file.</param>
        /// <param name="multiFileConverter">MultiFileConverter instance used for performing conversion.</param>
        /// <returns>File processing result.</returns>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile,
            IMultiFileConverter multiFileConverter)
        {
            // Raises cancellation before reporting success, so a cancelled run does not mark the
            // file done.
            CheckCancel();

            return new FileContentProcessingResult(true);
        }

        public override void Cancel(bool doRollback)
        {
            // The processor is flagged first so it stops at its next paragraph while the base
            // cancels the rest.
            PseudoTranslateProc.Cancel();

            base.Cancel(doRollback);
        }
    }
}
