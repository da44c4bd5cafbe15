/*
 * Reads document preferences into root-level instances. Each TextDefault gets a TextDefault with a
 * CCharStyle, both bound to the same node. FootnoteOption is read only when DisplayFootnoteOption
 * is set, and each IndexOptions element yields an IndexOption holding its Title.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    internal sealed class ReadPreferences : XPathProcessor
    {	
        public ReadPreferences(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
			ForEach(navigator, "idPkg:Preferences/TextDefault", OnTextDefaultExists, ProcessPreference);

            if (Processor.GetSettings().Common.DisplayFootnoteOption)
            {
                IfExistsProcessNode(navigator, "idPkg:Preferences/FootnoteOption", AddFootnoteOption);
            }

            ForEach(navigator, "idPkg:Preferences/IndexOptions", OnIndexOptionsExist, ProcessIndexOption);
        }

        private void OnTextDefaultExists()
		{
			Processor.MoveToRoot();
		}

		private void ProcessPreference(XPathNavigator navigator)
		{
			Processor.CreateInstance("TextDefault");
			Processor.SetNodeReferences(navigator);

			// The character style is bound to the same TextDefault node, so both instances point
			// at one element.
			Processor.CreateInstance("CCharStyle");
			Processor.SetNodeReferences(navigator);

			Processor.RefContext("CCharStyle");
			Processor.MoveToParent();

			Processor.RefContext("TextDefault");
            Processor.MoveToParent();
        }

        private void AddFootnoteOption(XPathNavigator navigator)
        {
            // A separator equal to either the entity text or a literal tab counts as the default.
            // For example, Prefix "[", empty Suffix and a tab separator give one FootnoteOption
            // holding only a Prefix item.
            string tabCharEntity = "&#x9;";
            string tabChar = "\t";
            string footnoteOptionPrefix = GetAttribute(navigator, "Prefix", null);
            string footnoteOptionSuffix = GetAttribute(navigator, "Suffix", null);
            string separatorText = GetAttribute(navigator, "SeparatorText", null);

            // if any of prefix, suffix or separator aren't empty we add the footnote element, separator is by default a tab "&#x9;"
            if (!string.IsNullOrEmpty(footnoteOptionPrefix) || !string.IsNullOrEmpty(footnoteOptionSuffix) || separatorText != tabCharEntity && separatorText != tabChar)
            {
                Processor.CreateInstance("FootnoteOption");
                Processor.RefContext("FootnoteOption");
                Processor.RefLstContext("Items");

                // footnote options have the same processing structure for adding to processor
                if (!string.IsNullOrEmpty(footnoteOptionPrefix)) AddFootnoteOptionItem("Prefix", footnoteOptionPrefix);
                if (!string.IsNullOrEmpty(footnoteOptionSuffix)) AddFootnoteOptionItem("Suffix", footnoteOptionSuffix);
                if (separatorText != tabCharEntity && separatorText != tabChar) AddFootnoteOptionItem("SeparatorText", separatorText);

                Processor.MoveToParent();
            }
        }

        /// <summary>
        /// Adds one typed item to the FootnoteOption's Items list. MoveToParent returns to that
        /// list so the next item lands beside it.
        /// </summary>
        private void AddFootnoteOptionItem(string footnoteOptionName, string footnoteOptionValue)
        {
            var footnoteItem = Processor.CreateInstanceWithReturn<Datacontainers.FootnoteOptionItem>("FootnoteOptionItem");

            Processor.AddCurrentToContextList();

            footnoteItem.Type = footnoteOptionName;
            footnoteItem.Content = footnoteOptionValue;

            Processor.MoveToParent();
        }

        private void OnIndexOptionsExist()
        {
			Processor.MoveToRoot();
        }

        private void ProcessIndexOption(XPathNavigator navigator)
        {
            // A missing Title attribute gives an empty IndexTitle.
            Processor.CreateInstanceWithReturn<Datacontainers.IndexOption>("IndexOptions").IndexTitle = GetAttribute(navigator, "Title", "");
            Processor.RefContext("IndexOptions");
            Processor.MoveToParent();
        }
    }
}
