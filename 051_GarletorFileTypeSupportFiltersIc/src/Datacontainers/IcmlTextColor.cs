#region Using directives

using Garletor.FileTypeSupport.Framework.Formatting;
using System;
using System.Linq;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// Class holds ICML color. 
    /// Can hold:
    /// - RGB
    /// - LAB
    /// - CMYK
    /// - regular color
    /// </summary>
    internal sealed class IcmlTextColor
    {
        /// <summary>
        /// Determines if the color is a LAB color
        /// </summary>
        public bool IsLab 
        { 
            get
            {
                return IsLabName(this.ColorName);
            }
        }

        /// <summary>
        /// Determines if the color is a RGB color
        /// </summary>
        public bool IsRGB
        {
            get
            {
                return IsRGBName(this.ColorName);
            }
        }

        /// <summary>
        /// Determines if the color is a CMYK color
        /// </summary>
        public bool IsCMYK
        {
            get
            {
                return IsCMYKName(this.ColorName);
            }
        }

        /// <summary>
        /// The textcolor generated for the icml color
        /// </summary>
        public TextColor TextColor { get; set; }

        /// <summary>
        /// The name of the color
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Holds the full tag including attributes
        /// </summary>
        public string Self { get; set; }

        private static bool IsLabName(string colorName)
        {
            // Classification works by substring on the name, for example "R=10 G=20 B=30" counts
            // as RGB. A name matching none of the checks is treated as a regular named color, and
            // a null ColorName throws.
            return colorName.Contains("L=") &&
                   colorName.Contains(" a=") &&
                   colorName.Contains(" b=");
        }

        private static bool IsRGBName(string colorName)
        {
            return colorName.Contains("R=") &&
                   colorName.Contains(" G=") &&
                   colorName.Contains(" B=");
        }

        private static bool IsCMYKName(string colorName)
        {
            return colorName.Contains("C=") &&
                   colorName.Contains(" M=") &&
                   colorName.Contains(" Y=") &&
                   colorName.Contains(" K=");
        }
    }
}
