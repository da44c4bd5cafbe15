/*
 * Checks that a language's flag resources give the shared flag image for its culture, and that the
 * grid draw filter leaves a selected cell to the grid's own drawing when the cell has no language.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.MultiTerm.Desktop.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The flag shown beside a language's name in the terminology program's lists.
    /// </summary>
    public class FlagResourcesTests
    {
        [Fact]
        public void A_language_shows_its_own_flag()
        {
            var language = new Language("de-DE");

            // Same, not Equal: the image must be the very instance Languages.GetFlag returns for
            // the culture's LCID.
            Assert.Same(Languages.GetFlag(language.CultureInfo.LCID), new FlagResources(language).Image);
        }

        [Fact]
        public void A_selected_cell_without_a_language_keeps_its_default_highlight()
        {
            var grid = new UltraGrid();
            grid.SetDataBinding(new[] { new { Term = "water" } }, null);
            // The cell comes from a row of an anonymous type whose only column is the Term string,
            // so nothing in it gives a language.
            var drawParams = new UIElementDrawParams(new CellUIElement(null, grid.Rows[0].Cells[0]), null, Rectangle.Empty, default(AppearanceData), null);

            // A false return means the filter did not draw this phase, so the grid paints its
            // default selected background.
            Assert.False(new FlagDrawFilter().DrawElement(DrawPhase.BeforeDrawSelectedBackColor, ref drawParams));
        }
    }
}
