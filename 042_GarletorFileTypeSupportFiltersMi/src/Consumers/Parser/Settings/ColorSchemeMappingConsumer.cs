using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Settings
{
    /// <summary>
    /// The document's mapping of the scheme colours (w:clrSchemeMapping in its settings: w:bg1,
    /// w:t1, ...) onto the colours of its theme, for colours of drawings given as scheme colours.
    /// </summary>
    internal class ColorSchemeMappingConsumer
    {
        private readonly ThemeContext _themeContext;

        public ColorSchemeMappingConsumer(ThemeContext themeContext)
        {
            _themeContext = themeContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            foreach (var attribute in entity.Attributes)
            {
                if (SchemeColor.TryParse(SchemeColorName(attribute.LocalName ?? attribute.Name), out var schemeColor) &&
                    ThemeColorType.TryParse(ThemeColorTypeName(attribute.Value), out var themeColorType))
                {
                    _themeContext.AddColorMapping(schemeColor, themeColorType);
                }
            }
        }

        /// <summary>
        /// WordprocessingML names the text colours t1 and t2 where DrawingML has tx1 and tx2.
        /// </summary>
        private static string SchemeColorName(string attributeName)
        {
            var name = attributeName.Contains(":") ? attributeName.Substring(attributeName.IndexOf(':') + 1) : attributeName;
            return name == "t1" ? "tx1" : name == "t2" ? "tx2" : name;
        }

        /// <summary>
        /// WordprocessingML names the theme colours in full (light1, accent1, hyperlink).
        /// </summary>
        private static string ThemeColorTypeName(string value)
        {
            switch (value)
            {
                case "dark1": return "dk1";
                case "light1": return "lt1";
                case "dark2": return "dk2";
                case "light2": return "lt2";
                case "hyperlink": return "hlink";
                case "followedHyperlink": return "folHlink";
                default: return value;
            }
        }
    }
}
