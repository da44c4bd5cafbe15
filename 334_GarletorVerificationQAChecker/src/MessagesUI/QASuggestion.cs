/*
 * Extends Suggestion with a settable text label and returns that label from ToString. Any list
 * that shows items by ToString therefore displays the label, or null if no label is set.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Verification.Api;

namespace Garletor.Verification.QAChecker.MessagesUI
{
    public class QASuggestion : Suggestion
    {
        public QASuggestion(IMessageLocation fromLocation, IMessageLocation uptoLocation,
            IAbstractMarkupData suggestionMarkup, string label) : base(
            fromLocation, uptoLocation, suggestionMarkup)
        {
            // The label is stored after the base constructor has taken the two locations and the
            // markup.
            Label = label;
        }

        public string Label { get; set; }

        /// <summary>
        /// Shows the Label value in the suggestion list by default.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Label;
        }
    }
}
