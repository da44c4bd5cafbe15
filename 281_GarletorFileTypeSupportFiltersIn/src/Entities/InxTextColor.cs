/*
 * Holds a TextColor together with its colour name and Self string. It tells the colour model from
 * substrings in the name, and a name can match more than one model.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    using Framework.Formatting;

    internal sealed class InxTextColor
    {
        public TextColor TextColor { get; set; }

        public string ColorName { get; set; }

        public string Self { get; set; }

        public bool IsLab => IsLabName(ColorName);

        public bool IsRGB => IsRGBName(ColorName);

        public bool IsCMYK => IsCMYKName(ColorName);

        public static bool IsLabName(string colorName)
        {
            // For example, "L=50 a=10 b=5" matches. "L=50,a=10,b=5" does not, because the space
            // before a and b is required. The check is case-sensitive, and a null name throws.
            return colorName.Contains("L=") && colorName.Contains(" a=") && colorName.Contains(" b=");
        }

        public static bool IsRGBName(string colorName)
        {
            return colorName.Contains("R=") && colorName.Contains(" G=") && colorName.Contains(" B=");
        }

        public static bool IsCMYKName(string colorName)
        {
            // All four parts must be present, so "C=0 M=0 Y=0 K=100" counts as CMYK.
            return colorName.Contains("C=") && colorName.Contains(" M=") && colorName.Contains(" Y=") && colorName.Contains(" K=");
        }
    }
}
