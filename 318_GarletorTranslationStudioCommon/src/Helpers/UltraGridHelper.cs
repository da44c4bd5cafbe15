/*
 * Adds Enter-key mappings to an Infragistics UltraGrid that deactivate the active cell, copying
 * the conditions of each existing Tab mapping.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.TranslationStudio.Common.Helpers
{
    public static class UltraGridHelper
    {
        public static void MapEnterKeyToDeactivateCell(this UltraGrid Grid)
        {
            //Need to map 'Enter' key to deactivate the cell. Use 'Tab' key binding to also handle
            GridKeyActionMappings gridKeyMappings = Grid.KeyActionMappings;

            foreach (GridKeyActionMapping mapping in gridKeyMappings)
            {
                // One Enter mapping is added for each Tab mapping found, so calling this twice on
                // a grid adds a second set.
                if (mapping.KeyCode == Keys.Tab)
                {
                    // The new mapping takes the Tab mapping's disallowed and required grid states
                    // and special keys, so Enter applies under the same conditions, but its action
                    // is always DeactivateActiveCell.
                    GridKeyActionMapping enterKeyActionMap = new GridKeyActionMapping(
                        Keys.Return,
                        UltraGridAction.DeactivateActiveCell,
                        mapping.StateDisallowed,
                        mapping.StateRequired,
                        mapping.SpecialKeysDisallowed,
                        mapping.SpecialKeysRequired);

                    gridKeyMappings.Add(enterKeyActionMap);
                }
            }
        }
    }
}
