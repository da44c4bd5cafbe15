/*
 * Pairs a piece of text with optional run formatting. ApplyFont creates that formatting on first
 * use and lets the font fill only the properties not already set.
 */
using System;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings
{
    class RichTextRun : ICloneable
    {
        public RunProperties RunProperties { get; set; }

        public string Text { get; set; }

        public bool HasProperties => RunProperties != null && !RunProperties.IsEmpty;

        public void ApplyFont(Font font)
        {
            if (RunProperties == null)
            {
                RunProperties = new RunProperties();
            }
            RunProperties.ApplyFont(font);
        }

        /// <summary>
        /// This is a shallow copy, so the clone shares this run's RunProperties instance.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
