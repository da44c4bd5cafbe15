/*
 * Holds the data parsed for one drawing on a slide: visibility, kind, name, position, alternative
 * text and its hyperlinks. All of these are plain settable properties with no logic of their own.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class Illustration
    {
        public bool IsHidden { get; set; }
        public IllustrationType Type { get; set; }
        public string Name { get; set; }
        public IllustrationPosition Position { get; set; }
        public string AlternativeTextTitle { get; set; }
        public string AlternativeTextDescription { get; set; }
        public int AlternativeTextPosition { get; set; }

        public Core.Illustrations.IllustrationHyperlink HyperlinkOverIllustration { get; set; }
        /// <summary>
        /// Not initialized here, so the list stays null until a caller assigns one.
        /// </summary>
        public List<Core.Illustrations.IllustrationHyperlink> HyperlinksInsideTextBody { get; set; }
        /// <summary>
        /// Virtual, so a subclass can override how this flag is stored or computed.
        /// </summary>
        public virtual bool IsChartUserShape { get; set; }
    }
}
