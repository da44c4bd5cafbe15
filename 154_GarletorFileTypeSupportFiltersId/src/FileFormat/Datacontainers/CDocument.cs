using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The document of an IDML package, read from its document map (designmap.xml): the parts it is made of (graphic,
    /// styles, preferences, spreads, stories), the swatches and styles read from them, the footnote and index options
    /// of its preferences and its file information.
    /// </summary>
    public class CDocument : AResource
    {
        private const string FootnoteOptionContext = "FootnoteOption";
        private const string IndexOptionsContext = "IndexOptions";

        public CDocument(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public SettingsCollection Settings { get; set; }

        public string DomVersion { get; set; }

        /// <summary>Whether the document has an index, whose title the index options give.</summary>
        public bool HasIndex { get; set; }

        public string GraphicsPath { get; set; }

        public string StylesPath { get; set; }

        public string PreferencesPath { get; set; }

        /// <summary>The stories (<see cref="CStory"/>) in the order of the document map.</summary>
        public ArrayList Stories { get; set; }

        /// <summary>The spreads (<see cref="CSpread"/>) in the order of the document map.</summary>
        public ArrayList Spreads { get; set; }

        public ArrayList MasterSpreads { get; set; }

        /// <summary>The swatches of the graphic part (<see cref="CColor"/>) by their Self.</summary>
        public Hashtable Graphics { get; set; }

        /// <summary>The paragraph styles (<see cref="CParaStyle"/>) by their Self.</summary>
        public Hashtable ParagraphStyles { get; set; }

        /// <summary>The character styles (<see cref="CCharStyle"/>) by their Self.</summary>
        public Hashtable CharacterStyles { get; set; }

        /// <summary>The text defaults of the preferences.</summary>
        public CTextDefault TextDefault { get; set; }

        public FootnoteOption FnOption { get; set; }

        public IndexOption IndexOption { get; set; }

        public FileInfo FileInformation { get; set; }

        /// <summary>The ids of the spreads whose parts are written again (Spreads/Spread_ID.xml).</summary>
        public List<string> SpreadsToUpdate { get; } = new List<string>();

        /// <summary>
        /// Takes the document's Self and DOM version and the paths of its graphic, styles and preferences parts.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            DomVersion = curNav.GetAttribute("DOMVersion", string.Empty);
            HasIndex = curNav.SelectChildren("Index", string.Empty).Count > 0;
            GraphicsPath = PartPath(curNav, "Graphic") ?? GraphicsPath;
            StylesPath = PartPath(curNav, "Styles") ?? StylesPath;
            PreferencesPath = PartPath(curNav, "Preferences") ?? PreferencesPath;
        }

        /// <summary>
        /// The preferences' footnote and index options are the contexts "FootnoteOption" and "IndexOptions".
        /// </summary>
        public override void SetContext(string contextName, AResource value)
        {
            if (contextName.Equals(FootnoteOptionContext, StringComparison.Ordinal))
            {
                FnOption = (FootnoteOption)value;
            }
            else if (contextName.Equals(IndexOptionsContext, StringComparison.Ordinal))
            {
                IndexOption = (IndexOption)value;
            }
            else
            {
                base.SetContext(contextName, value);
            }
        }

        public override AResource GetContext(string contextName)
        {
            if (contextName.Equals(FootnoteOptionContext, StringComparison.Ordinal))
            {
                return FnOption;
            }
            if (contextName.Equals(IndexOptionsContext, StringComparison.Ordinal))
            {
                return IndexOption;
            }
            return base.GetContext(contextName);
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitDocument(this);
        }

        private static string PartPath(XPathNavigator document, string partName)
        {
            var part = document.Clone();
            if (!part.MoveToChild(partName, XPathProcessor.PackageNamespace))
            {
                return null;
            }
            var src = part.GetAttribute("src", string.Empty);
            return string.IsNullOrEmpty(src) ? null : src;
        }
    }
}
