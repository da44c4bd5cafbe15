/*
 * Holds a drawing hyperlink with its tooltip and drawing file name; its Uri is derived each time
 * Relationship is assigned.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    internal class IllustrationHyperlink
    {
        private Relationship _relationship;
        public Relationship Relationship
        {
            get { return _relationship; }
            set
            {
                _relationship = value;
                EmailUri outVariable;
                // Email parsing is tried first. Any other target becomes an ExternalUri, and the
                // return keeps that fallback from overwriting an email Uri.
                if (EmailUri.TryParse(value.TargetWithUrlEscapes, out outVariable))
                {
                    Uri = outVariable;
                    return;
                }
                Uri = new ExternalUri(value.TargetWithUrlEscapes);
            }
        }
        public IHyperlinkUri Uri { get; set; }
        public string Tooltip { get; set; }
        public string DrawingFileName { get; set; }
        public IllustrationHyperlink()
        {
            // Assigns the field directly, bypassing the setter, so Uri stays null until
            // Relationship is set.
            _relationship = new Relationship();
        }
    }
}
