/*
 * Pairs a unit symbol, such as "in", with its numeric value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.MeasureUnits
{
    internal class MeasureUnit
    {
        public string Symbol { get; set; }

        public double Value { get; set; }
    }
}
