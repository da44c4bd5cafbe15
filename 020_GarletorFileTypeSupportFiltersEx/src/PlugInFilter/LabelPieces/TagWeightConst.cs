/*
 * Holds the weight value that marks a tag with no known weight.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.LabelPieces
{
    public class TagWeightConst
    {
        public const int WT_UNKNOWN_TAG = -1;
    }
}
