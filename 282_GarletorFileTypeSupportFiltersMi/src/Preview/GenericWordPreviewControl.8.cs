/*
 * Searches a collection of late-bound shapes for the text range holding a given segment, with
 * helpers that read a shape's canvas items, group items or text range and give null when that
 * member cannot be read.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Drawing.Imaging;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private object FindTextRangeInShapes(dynamic dyShapes, SegmentReference segment)
        {
            if (dyShapes == null) return null;
            // The collection is indexed from 1, so the loop runs from 1 through Count inclusive
            // and returns the first range that matches.
            for (int i = 1; i <= dyShapes.Count; i++)
            {
                if (ShapeHasText(dyShapes[i]))
                {
                    dynamic dyCurShape = dyShapes[i];
                    dynamic dyTextRange = GetTextRange(dyCurShape);

                    if (FindSelectedSegmentInRange(segment, dyTextRange))
                    {
                        return dyTextRange;
                    }
                }
            }
            return null;
        }

        private object GetCanvasShapes(dynamic shape)
        {
            try
            {
                return shape.CanvasItems;
            }
            catch
            {
                // Any exception from the late-bound read becomes null, so callers test for null
                // instead of catching.
                return null;
            }
        }

        private object GetGroupShapes(dynamic shape)
        {
            try
            {
                return shape.GroupItems;
            }
            catch
            {
                // Same null-on-exception rule as for canvas items.
                return null;
            }
        }

        private object GetTextRange(dynamic shape)
        {
            try
            {
                return shape.TextFrame.TextRange;
            }
            catch
            {
                // A shape whose TextFrame or TextRange cannot be read yields null.
                return null;
            }
        }
    }
}
