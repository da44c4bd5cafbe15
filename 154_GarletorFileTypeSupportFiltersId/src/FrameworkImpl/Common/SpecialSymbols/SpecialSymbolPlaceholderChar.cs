using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    /// <summary>
    /// A special character shown as &lt;char name="NAME"/&gt;, displayed by its display text or else its name.
    /// </summary>
    public class SpecialSymbolPlaceholderChar : SpecialSymbolPlaceholder
    {
        public SpecialSymbolPlaceholderChar(string name)
            : this(name, name)
        {
        }

        public SpecialSymbolPlaceholderChar(string name, string displayText)
            : base(FilterUtil.GetSymbolPlaceholderTagContent(name), displayText)
        {
        }
    }
}
