/*
 * Turns a TTML style attribute model into a formatting group for the framework.
 * GetFormattingGroupFromAttributes creates one empty group through the framework service and
 * passes it to one setter per property. Each setter reads a single value from the model and adds a
 * matching formatting item only when that value is present, so unset attributes leave nothing in
 * the group. The converter keeps no state besides the service, so one instance can be reused for
 * every span.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    public class FormattingGroupConverter
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public FormattingGroupConverter(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// The setters are called in a fixed order, which only decides the order in which items are
        /// added. Each setter reads a different attribute, so none of them depends on another.
        /// </summary>
        public IFormattingGroup GetFormattingGroupFromAttributes(AttributesModel attributesModel)
        {
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();

            SetBold(attributesModel, formattingGroup);
            SetItalic(attributesModel, formattingGroup);
            SetUnderline(attributesModel, formattingGroup);
            SetStrikeThrough(attributesModel, formattingGroup);
            SetColor(attributesModel, formattingGroup);
            SetBackgroundColor(attributesModel, formattingGroup);
            SetFont(attributesModel, formattingGroup);
            SetFontSize(attributesModel, formattingGroup);
            SetTextDirection(attributesModel, formattingGroup);
            SetTextPosition(attributesModel, formattingGroup);
            
            return formattingGroup;
        }

        /// <summary>
        /// A Bold item is added whenever the attribute is set and carries true or false, so an
        /// explicit false is recorded instead of skipped, while null adds nothing. The italic and
        /// underline setters below follow the same pattern.
        /// </summary>
        private static void SetBold(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (attributesModel.Bold.HasValue)
            {
                formattingGroup.Add(new Bold(attributesModel.Bold.GetValueOrDefault() == true
                                            && attributesModel.Bold.HasValue));
            }
        }
        private static void SetItalic(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (attributesModel.Italic.HasValue)
            {
                formattingGroup.Add(new Italic(attributesModel.Italic.GetValueOrDefault() == true
                                                && attributesModel.Italic.HasValue));
            }
        }

        private static void SetUnderline(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (attributesModel.Underline.HasValue)
            {
                formattingGroup.Add(new Underline(attributesModel.Underline.GetValueOrDefault() == true 
                                                && attributesModel.Underline.HasValue));
            }
        }

        /// <summary>
        /// Unlike its neighbours this setter is internal and an instance method, but it behaves the
        /// same way: a set value of true or false adds a Strikethrough item and null adds none.
        /// </summary>
        internal void SetStrikeThrough(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (attributesModel.StrikeThrough.HasValue)
            {
                formattingGroup.Add(new Strikethrough(attributesModel.StrikeThrough.GetValueOrDefault() == true
                                                       && attributesModel.StrikeThrough.HasValue));
            }
        }
        
        /// <summary>
        /// Colours are passed through unchanged as the model's value, and a missing colour adds
        /// nothing; the background setter below works the same way.
        /// </summary>
        private static void SetColor(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (!attributesModel.FontColor.HasValue)
            {
                return;
            }
            formattingGroup.Add(new TextColor(attributesModel.FontColor.Value));
        }
        
        private static void SetBackgroundColor(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (!attributesModel.BackgroundColor.HasValue)
            {
                return;
            }
            formattingGroup.Add(new Framework.Formatting.BackgroundColor(attributesModel.BackgroundColor.Value));
        }

        /// <summary>
        /// Only the first entry of a comma-separated family list is kept, and it is not trimmed.
        /// "Arial, sans-serif" gives FontName("Arial"), while " Arial,Verdana" keeps its leading
        /// space. A null or empty family adds nothing.
        /// </summary>
        private static void SetFont(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (string.IsNullOrEmpty(attributesModel.FontFamily))
            {
                return;
            }
            var fonts = attributesModel.FontFamily.Split(',');
            formattingGroup.Add(new FontName(fonts[0]));
        }

        /// <summary>
        /// The size value is added as it is stored in the model; a missing size adds no FontSize
        /// item.
        /// </summary>
        private static void SetFontSize(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (!attributesModel.FontSize.HasValue)
            {
                return;
            }
            formattingGroup.Add(new FontSize(attributesModel.FontSize.Value));
        }

        /// <summary>
        /// The match is exact and case-sensitive. "ltr" and "rtl" map to the two directions, and
        /// any other non-empty value, "LTR" included, adds TextDirection(NotDetermined) instead of
        /// being ignored.
        /// </summary>
        private static void SetTextDirection(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (string.IsNullOrEmpty(attributesModel.TextDirection))
            {
                return;
            }

            switch (attributesModel.TextDirection)
            {
                case "ltr":    
                    formattingGroup.Add(new TextDirection
                        (Framework.Direction.LeftToRight));
                    break;
                case "rtl":
                    formattingGroup.Add(new TextDirection
                        (Framework.Direction.RightToLeft));
                    break;
                default:
                    formattingGroup.Add(new TextDirection
                        (Framework.Direction.NotDetermined)); 
                    break;
            }
        }

        /// <summary>
        /// Superscript stays Superscript, and every other non-null value becomes Subscript, so the
        /// stored value is mapped to a new item rather than passed through.
        /// </summary>
        private static void SetTextPosition(AttributesModel attributesModel, IFormattingGroup formattingGroup)
        {
            if (attributesModel.TextPosition == null)
            {
                return;
            }
            formattingGroup.Add(attributesModel.TextPosition.Value == Framework.Formatting.TextPosition.SuperSub.Superscript ?
                                new Framework.Formatting.TextPosition
                                    (Framework.Formatting.TextPosition.SuperSub.Superscript)
                                : new Framework.Formatting.TextPosition
                                    (Framework.Formatting.TextPosition.SuperSub.Subscript)
                                    );
        }
    }
}
