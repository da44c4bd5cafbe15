using System.Collections.Generic;
using System.Linq;
using System.Security;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Keeps text that is not to be translated (hidden, in a non-translatable style) out of
    /// translation: each text in a tag pair becomes a placeholder that carries the text, which the
    /// writer puts back as it was.
    /// </summary>
    internal class ConvertTagPairTextToPlaceholderService
    {
        /// <summary>
        /// The tag of such a placeholder; its value is the text it stands for.
        /// </summary>
        public const string SkippedTextTagFormat = "<text value=\"{0}\"/>";
        public const string SkippedContentKey = "SkippedContent";
        public const string SkippedTextKey = "SkippedText";
        private const string StructureSkippedContentKey = "IsStructureSkippedContent";

        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ConvertTagPairTextToPlaceholderService(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// The reason (hidden, nts) is kept on the tag pair and on each placeholder; with
        /// isStructure the text is taken as structure around the translatable text.
        /// </summary>
        public virtual void ConvertTagPair(ITagPair tagPair, string reasonToSkipText, bool isStructure)
        {
            tagPair.StartTagProperties.SetMetaData(reasonToSkipText, bool.TrueString);
            foreach (var text in CollectTexts(tagPair))
            {
                var placeholder = CreatePlaceholder(text.Properties.Text, reasonToSkipText, isStructure);
                var parent = text.Parent;
                var index = text.IndexInParent;
                text.RemoveFromParent();
                parent.Insert(index, placeholder);
            }
        }

        private IPlaceholderTag CreatePlaceholder(string text, string reasonToSkipText, bool isStructure)
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(SkippedTextTagFormat, SecurityElement.Escape(text)));
            placeholder.Properties.DisplayText = text;
            placeholder.Properties.TextEquivalent = text;
            placeholder.Properties.SetMetaData(SkippedContentKey, reasonToSkipText);
            placeholder.Properties.SetMetaData(SkippedTextKey, text);
            if (isStructure)
            {
                placeholder.Properties.SetMetaData(StructureSkippedContentKey, bool.TrueString);
            }

            return placeholder;
        }

        private static List<IText> CollectTexts(IAbstractMarkupDataContainer container)
        {
            var texts = new List<IText>();
            foreach (var item in container.ToList())
            {
                if (item is IText text)
                {
                    texts.Add(text);
                }
                else if (item is IAbstractMarkupDataContainer innerContainer)
                {
                    texts.AddRange(CollectTexts(innerContainer));
                }
            }

            return texts;
        }
    }
}
