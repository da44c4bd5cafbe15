/*
 * Pairs a field start section string with its paragraph units. The parameterless constructor
 * yields an empty string and an empty list rather than nulls, the other stores both arguments as
 * given, and the list reference cannot be replaced from outside afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld
{
    internal class ComplexFieldStartContentFeatures
    {
        public string StartSection { get; set; }
        public IList<IParagraphUnit> ParagraphUnits { get; private set; }

        public ComplexFieldStartContentFeatures()
        {
            StartSection = string.Empty;
            ParagraphUnits = new List<IParagraphUnit>();
        }

        public ComplexFieldStartContentFeatures(string startSection, IList<IParagraphUnit> paragraphUnits)
        {
            StartSection = startSection;
            ParagraphUnits = paragraphUnits;
        }
    }
}
