using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    /// <summary>
    /// The hyperlinks of illustrations found so far, and those of the paragraph of text being read.
    /// </summary>
    internal class IllustrationHyperlinksContext
    {
        private readonly List<IllustrationHyperlink> _illustrationHyperlinks = new List<IllustrationHyperlink>();
        private readonly List<IllustrationHyperlink> _hyperlinksInCurrentParagraph = new List<IllustrationHyperlink>();

        /// <summary>
        /// The part (by its id) whose illustration hyperlinks are being read.
        /// </summary>
        public string CurrentIllustrationContentId { get; set; }

        public IEnumerable<IllustrationHyperlink> IllustrationHyperlinks => _illustrationHyperlinks;

        public IEnumerable<IllustrationHyperlink> HyperlinksInCurrentParagraph => _hyperlinksInCurrentParagraph;

        /// <summary>
        /// A hyperlink of the same part, target and tooltip was found before.
        /// </summary>
        public bool HyperlinkAlreadyExists(IllustrationHyperlink hyperlink)
        {
            return _illustrationHyperlinks.Any(existing =>
                existing.DrawingFileName == hyperlink.DrawingFileName &&
                existing.Relationship?.Id == hyperlink.Relationship?.Id &&
                existing.Tooltip == hyperlink.Tooltip);
        }

        public void AddHyperlink(IllustrationHyperlink hyperlink)
        {
            _illustrationHyperlinks.Add(hyperlink);
            _hyperlinksInCurrentParagraph.Add(hyperlink);
        }

        public void ClearHyperlinksOfCurrentParagraph()
        {
            _hyperlinksInCurrentParagraph.Clear();
        }
    }
}
