/*
 * Finds one property in an inline CSS style string and returns the first entry whose name matches,
 * or null.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class CssParsingService
    {
        public Attribute FindAttribute(string css, string attributeName)
        {
            string[] splittedStyles = css.Split(';');
            foreach (var style in splittedStyles)
            {
                string[] splittedStyle = style.Split(':');
                // Names must match exactly, with no trimming or case folding, so in "a:1; b:2" a
                // lookup of "b" finds nothing. A value stops at the next colon.
                if (splittedStyle.Length >= 2 && splittedStyle[0] == attributeName)
                {
                    return new Attribute
                    {
                        Name = splittedStyle[0],
                        Value = splittedStyle[1]
                    };
                }
            }
            return null;
        }

        public class Attribute
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
