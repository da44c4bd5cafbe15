using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Makes the content formatting ("cf") tag pairs that hold the text of a run. The run
    /// properties are first gathered on a formatting placeholder, which is never output: its
    /// metadata (the markup of each run property, and the formatting the editor shows, by name)
    /// goes onto the tag pair when the run properties end.
    /// </summary>
    internal class ContentFormattingPlaceholderService
    {
        private const string ContentFormattingTagName = "cf";
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingContext _formattingContext;
        private readonly EntityScopeContext _scope;
        private readonly GarletorFrameworkService _framework;
        private readonly ContentFormattingTagNameService _contentFormattingTagNameService;

        public ContentFormattingPlaceholderService(DocxParserContext docxParserContext, FormattingContext formattingContext,
            EntityScopeContext scope, GarletorFrameworkService framework, ContentFormattingTagNameService contentFormattingTagNameService)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _scope = scope;
            _framework = framework;
            _contentFormattingTagNameService = contentFormattingTagNameService;
        }

        /// <summary>
        /// An empty content formatting tag pair, not yet added anywhere.
        /// </summary>
        public virtual ITagPair CreateContentFormattingTagPair()
        {
            var startTag = _framework.CreateStartTagProperties(_contentFormattingTagNameService.CreateContentFormattingTagName(EntityType.StartTag));
            var endTag = _framework.CreateEndTagProperties(_contentFormattingTagNameService.CreateContentFormattingTagName(EntityType.EndTag));
            startTag.DisplayText = ContentFormattingTagName;
            endTag.DisplayText = ContentFormattingTagName;
            startTag.SetMetaData(ContentFormattingTagPairTypeKey, bool.TrueString);
            startTag.CanHide = true;
            endTag.CanHide = true;
            return _framework.CreateTagPair(startTag, endTag);
        }

        /// <summary>
        /// Starts the content formatting of a run: a tag pair is added to the current container
        /// and entered, to receive the run's text.
        /// </summary>
        public virtual ITagPair AddContentFormattingTagPairIntoContainer()
        {
            var tagPair = CreateContentFormattingTagPair();
            _docxParserContext.AddContainerAndSetAsCurrentContainer(tagPair);
            return tagPair;
        }

        /// <summary>
        /// Starts the content formatting of a run whose text is not translated, marked with the
        /// reason (hidden, nts) so that the run's end turns its text into a placeholder.
        /// </summary>
        public virtual void AddNewCfTagWithIntoContainer(Entity entity, string reasonToSkipText)
        {
            var tagPair = AddContentFormattingTagPairIntoContainer();
            tagPair.StartTagProperties.SetMetaData(reasonToSkipText, bool.TrueString);
            tagPair.StartTagProperties.SetMetaData("ParentTag", _scope.ParentScopeName ?? entity.Name);
        }

        /// <summary>
        /// The placeholder the run properties being read are gathered on.
        /// </summary>
        public virtual IPlaceholderTag CreateFormattingPlaceholder()
        {
            var placeholder = _framework.CreatePlaceholder(_contentFormattingTagNameService.CreateContentFormattingTagName(EntityType.EmptyTag));
            placeholder.Properties.DisplayText = ContentFormattingTagName;
            placeholder.Properties.SetMetaData(ContentFormattingTagPairTypeKey, bool.TrueString);
            _formattingContext.LastFormattingPlaceholder = placeholder;
            return placeholder;
        }

        /// <summary>
        /// The formatting the editor shows for the tag pair, made from the formatting it carries
        /// by name (Bold, Italic, FontName, …).
        /// </summary>
        public virtual void AddFormatting(ITagPair tagPair)
        {
            var formatting = _framework.CreateFormatting();
            foreach (var metaData in tagPair.StartTagProperties.MetaData.ToList())
            {
                if (!IsDisplayableFormatting(metaData.Key))
                {
                    continue;
                }

                var formattingItem = CreateFormattingItem(metaData.Key, metaData.Value);
                if (formattingItem != null)
                {
                    formatting.Add(formattingItem);
                }
            }

            tagPair.StartTagProperties.Formatting = formatting;
        }

        private static bool IsDisplayableFormatting(string name)
        {
            return name == Framework.Formatting.Bold.Name || name == Framework.Formatting.Italic.Name ||
                   name == Framework.Formatting.Underline.Name || name == Framework.Formatting.Strikethrough.Name ||
                   name == Framework.Formatting.FontName.Name || name == Framework.Formatting.FontSize.Name ||
                   name == Framework.Formatting.TextPosition.Name || name == Framework.Formatting.TextColor.Name ||
                   name == Framework.Formatting.BackgroundColor.Name;
        }

        private Framework.Formatting.IFormattingItem CreateFormattingItem(string name, string value)
        {
            try
            {
                return _framework.CreateFormattingItem(name, NormalizeValue(name, value));
            }
            catch (System.Exception exception) when (exception is System.FormatException || exception is System.ArgumentException)
            {
                // A value the editor cannot show (a theme colour, an unknown underline) is kept in
                // the markup only.
                return null;
            }
        }

        private static string NormalizeValue(string name, string value)
        {
            // Word's underline and strike values are kinds of line; the editor shows on or off.
            if (name == Framework.Formatting.Underline.Name)
            {
                return (value != "none" && value != bool.FalseString).ToString();
            }

            return value;
        }
    }
}
