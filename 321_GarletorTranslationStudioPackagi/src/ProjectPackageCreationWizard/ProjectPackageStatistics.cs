using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    /// <summary>
    /// Word counts of a translatable file from its confirmation statistics: all its words, those not translated yet
    /// (not started, draft or rejected) and those translated but not reviewed.
    /// </summary>
    public class ProjectPackageStatistics : IProjectPackageStatistics
    {
        public int GetTotalWords(ITranslatableFile tf)
        {
            return tf.ConfirmationStatistics.Total.Words;
        }

        public int GetUnreviewedWords(ITranslatableFile tf)
        {
            return tf.ConfirmationStatistics[ConfirmationLevel.Translated].Words;
        }

        public int GetUntranslatedWords(ITranslatableFile tf)
        {
            var statistics = tf.ConfirmationStatistics;
            return statistics[ConfirmationLevel.Unspecified].Words + statistics[ConfirmationLevel.Draft].Words
                + statistics[ConfirmationLevel.RejectedTranslation].Words;
        }
    }
}
