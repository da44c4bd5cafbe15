using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// What a validation run knows: the document, where in it the validator is, and state rules keep across elements.
    /// </summary>
    public class ValidationContext
    {
        public ValidationContext(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        public File CurrentFile { get; set; }

        public ParagraphUnit CurrentParagraphUnit { get; set; }

        public ValidationStack ValidationStack { get; } = new ValidationStack();

        /// <summary>
        /// State rules keep for the run, by key.
        /// </summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
