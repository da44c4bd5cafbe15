using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi
{
    /// <summary>
    /// Base of the builders of a file type's quick tags: makes tag pair, placeholder and text quick tags and the
    /// markup they insert, with the document item factory it is given.
    /// </summary>
    public abstract class AbstractQuickTagBuilder
    {
        /// <summary>
        /// The character that marks text as running left to right.
        /// </summary>
        public const string LeftToRightMark = "\u200E";

        /// <summary>
        /// The character that marks text as running right to left.
        /// </summary>
        public const string RightToLeftMark = "\u200F";

        protected AbstractQuickTagBuilder()
        {
        }

        protected AbstractQuickTagBuilder(IDocumentItemFactory itemFactory)
        {
            ItemFactory = itemFactory;
        }

        /// <summary>
        /// Creates the markup the quick tags insert.
        /// </summary>
        public IDocumentItemFactory ItemFactory { get; set; }

        protected IPropertiesFactory PropertiesFactory => Factory.PropertiesFactory;

        private IDocumentItemFactory Factory
        {
            get
            {
                if (ItemFactory == null)
                {
                    throw new InvalidOperationException("The quick tag builder has no document item factory.");
                }
                return ItemFactory;
            }
        }

        /// <summary>
        /// A formatting group with the items.
        /// </summary>
        protected IFormattingGroup CreateFormatting(params IFormattingItem[] formattingItems)
        {
            var formatting = PropertiesFactory.FormattingItemFactory.CreateFormatting();
            foreach (var item in formattingItems)
            {
                formatting.Add(item);
            }
            return formatting;
        }

        /// <summary>
        /// A standard tag pair quick tag (shown on the toolbar).
        /// </summary>
        protected IQuickTag CreateDefaultTagPair(QuickTagDefaultId id, string startTagContent, string endTagContent, string displayText)
        {
            var quickTag = CreateTagPair(id.ToString(), startTagContent, endTagContent, displayText, id.ToString(), null, null, null, true, null, true);
            quickTag.IsDefaultQuickTag = true;
            return quickTag;
        }

        /// <summary>
        /// A quick tag that puts a tag pair around the selection.
        /// </summary>
        protected IQuickTag CreateTagPair(string commandId, string startTagContent, string endTagContent, string displayText,
            string commandName = null, string description = null, string iconAssemblyName = null, string iconResourceName = null,
            bool displayOnToolBar = false, IFormattingGroup formatting = null, bool canHide = false, bool isSoftBreak = false, bool isWordStop = false)
        {
            var startTag = PropertiesFactory.CreateStartTagProperties(startTagContent);
            startTag.DisplayText = displayText;
            startTag.Formatting = formatting;
            startTag.CanHide = canHide;
            startTag.IsSoftBreak = isSoftBreak;
            startTag.IsWordStop = isWordStop;
            var endTag = PropertiesFactory.CreateEndTagProperties(endTagContent);
            endTag.DisplayText = displayText;
            endTag.CanHide = canHide;
            endTag.IsSoftBreak = isSoftBreak;
            endTag.IsWordStop = isWordStop;
            var quickTag = CreateQuickTag(commandId, commandName, description, iconAssemblyName, iconResourceName, displayOnToolBar);
            quickTag.MarkupDataContent.Add(Factory.CreateTagPair(startTag, endTag));
            return quickTag;
        }

        /// <summary>
        /// A standard placeholder quick tag (shown on the toolbar unless <paramref name="displayOnToolBar"/> says otherwise).
        /// </summary>
        protected IQuickTag CreateDefaultPlaceholder(QuickTagDefaultId id, string tagContent, string displayText, bool displayOnToolBar = true, bool isSoftBreak = false)
        {
            var quickTag = CreatePlaceholder(id.ToString(), tagContent, displayText, id.ToString(), null, displayOnToolBar, null, null, false, isSoftBreak, null);
            quickTag.IsDefaultQuickTag = true;
            return quickTag;
        }

        /// <summary>
        /// A quick tag that inserts a placeholder.
        /// </summary>
        protected IQuickTag CreatePlaceholder(string commandId, string tagContent, string displayText, string commandName = null,
            string description = null, bool displayOnToolBar = false, string iconAssemblyName = null, string iconResourceName = null,
            bool canHide = false, bool isSoftBreak = false, string textEquivalent = null)
        {
            var placeholder = PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
            placeholder.DisplayText = displayText;
            placeholder.CanHide = canHide;
            placeholder.IsSoftBreak = isSoftBreak;
            placeholder.TextEquivalent = textEquivalent;
            var quickTag = CreateQuickTag(commandId, commandName, description, iconAssemblyName, iconResourceName, displayOnToolBar);
            quickTag.MarkupDataContent.Add(Factory.CreatePlaceholderTag(placeholder));
            return quickTag;
        }

        /// <summary>
        /// A quick tag that puts text before and after the selection (e.g. quotation marks).
        /// </summary>
        protected IQuickTag CreateTextPair(string commandId, string commandName, string description, string startText, string endText,
            string displayText, string iconAssemblyName = null, string iconResourceName = null)
        {
            var quickTag = CreateQuickTag(commandId, commandName ?? displayText, description, iconAssemblyName, iconResourceName, false);
            quickTag.MarkupDataContent.Add(Factory.CreateText(PropertiesFactory.CreateTextProperties(startText)));
            quickTag.MarkupDataContent.Add(Factory.CreateText(PropertiesFactory.CreateTextProperties(endText)));
            return quickTag;
        }

        /// <summary>
        /// The quick tags that insert the marks for left-to-right and right-to-left text.
        /// </summary>
        protected IList<IQuickTag> CreateDefaultBidiQuickTags()
        {
            return new List<IQuickTag>
            {
                CreateTextQuickTag("LeftToRightMark", "Left-to-right mark", LeftToRightMark),
                CreateTextQuickTag("RightToLeftMark", "Right-to-left mark", RightToLeftMark)
            };
        }

        private IQuickTag CreateTextQuickTag(string commandId, string name, string text)
        {
            var quickTag = CreateQuickTag(commandId, name, name, null, null, false);
            quickTag.IsDefaultQuickTag = true;
            quickTag.MarkupDataContent.Add(Factory.CreateText(PropertiesFactory.CreateTextProperties(text)));
            return quickTag;
        }

        private static QuickTag CreateQuickTag(string commandId, string commandName, string description, string iconAssemblyName, string iconResourceName, bool displayOnToolBar)
        {
            return new QuickTag
            {
                CommandId = commandId,
                CommandName = new LocalizableString(commandName ?? commandId),
                Description = description == null ? null : new LocalizableString(description),
                Icon = iconAssemblyName != null && iconResourceName != null ? new IconDescriptor($"assembly://{iconAssemblyName}/{iconResourceName}") : null,
                DisplayOnToolBar = displayOnToolBar
            };
        }
    }
}
