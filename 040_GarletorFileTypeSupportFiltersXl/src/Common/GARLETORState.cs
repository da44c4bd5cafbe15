using System;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Xliff.WinUI.Common
{
    /// <summary>
    /// Pairs a segment's confirmation level with the exchange-file status it is saved as, and
    /// renders the level as a localized label.
    /// </summary>
    public class GARLETORState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GARLETORState"/> class.
        /// </summary>
        /// <param name="currentState">State of the current.</param>
        public GARLETORState(ConfirmationLevel currentState)
        {
            // MappedSavingState is not set here, so it keeps the enum default until a caller
            // assigns it.
            Status = currentState;
        }

        /// <summary>
        /// Gets or sets the state of the mapped saving.
        /// </summary>
        /// <value>
        /// The state of the mapped saving.
        /// </value>
        public XliffStatus MappedSavingState { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public ConfirmationLevel Status { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Labels come from localized resources, so the text shown follows the current UI
            // culture.
            string result = "";
            switch (this.Status)
            {
                case ConfirmationLevel.Unspecified:
                    result = StringResources.S_Unspecified;
                    break;
                case ConfirmationLevel.Draft:
                    result = StringResources.S_Draft;
                    break;
                case ConfirmationLevel.Translated:
                    result = StringResources.S_Translated;
                    break;
                case ConfirmationLevel.RejectedTranslation:
                    result = StringResources.S_RejectedTranslation;
                    break;
                case ConfirmationLevel.ApprovedTranslation:
                    result = StringResources.S_ApprovedTranslation;
                    break;
                case ConfirmationLevel.RejectedSignOff:
                    result = StringResources.S_RejectedSignOff;
                    break;
                case ConfirmationLevel.ApprovedSignOff:
                    result = StringResources.S_ApprovedSignOff;
                    break;
                // Any level outside the seven listed, such as a cast from an out-of-range integer,
                // throws rather than showing a blank label, so adding a level needs a case here.
                default:
                    throw new Exception("Invalid case");
            }
            return result;
        }
    }
}
