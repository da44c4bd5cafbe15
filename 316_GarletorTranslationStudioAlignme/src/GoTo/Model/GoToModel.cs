using Garletor.Core.Processing.Alignment.Common;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Model
{
    /// <summary>
    /// Stores alignment search criteria that is used for performing a search
    /// in an alignment
    /// </summary>
    public class GoToModel
    {
        /// <summary>
        /// Type of alignment connection
        /// </summary>
        public AlignmentConnection AlignmentConnection { get; set; }

        /// <summary>
        /// Alignment quality
        /// </summary>
        public AlignmentQuality? AlignmentQuality { get; set; }

        /// <summary>
        /// Alignment status
        /// </summary>
        public bool? AlignmentConfirmed { get; set; }
    }
}
