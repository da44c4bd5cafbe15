/*
 * Provides a base grid column for translation memory views that shows a per-cell tooltip and looks
 * up the translation unit item behind each row through the owning translation memory control.
 * Subclasses supply the tooltip text through GetCurrentTooltipText. Moving the mouse over a cell,
 * or entering one, calls RefreshToolTip, which updates the edit control's tooltip. Leaving a cell
 * clears all tooltips before the base handler runs. Dispose releases the shared ToolTip.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.LanguagePlatform.TranslationMemory;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public abstract class AbstractRowSelectionTranslationUnitsColumn<T>
        : AbstractRowSelectionColumn where T : class, ITranslationUnitItem, IDisposable
    {
        #region Private/Protected Members
        /// <summary>
        /// One ToolTip serves every cell of this column. It is attached to the edit control rather
        /// than to individual cells, so its text is swapped as the pointer moves.
        /// </summary>
        private readonly ToolTip _toolTip;
        protected AbstractTranslationMemoryControl<T> _tmControl;

        /// <summary>
        /// Subclasses return the text for the given row and cell. A null or empty result means no
        /// tooltip is shown.
        /// </summary>
        protected abstract string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds);

        public AbstractRowSelectionTranslationUnitsColumn(AbstractTranslationMemoryControl<T> tmControl)
        {
            _toolTip = new ToolTip();
            _tmControl = tmControl;
        }

        protected IList<T> TranslationUnits
        {
            get => _tmControl.TranslationUnits;
        }

        protected T GetTranslationUnit(IRowInfo row)
        {
            return _tmControl.GetTranslationUnit(row);
        }

        /// <summary>
        /// Returns the item's DisplayTranslationUnit, or null when the control has no item for the
        /// row.
        /// </summary>
        protected TranslationUnit GetTranslationUnitImpl(IRowInfo row)
        {
            T item = GetTranslationUnit(row);
            if (item != null)
                return item.DisplayTranslationUnit;
            return null;
        }

        private void RefreshToolTip(IRowInfo row, Rectangle cellBounds)
        {
            string tooltip = GetCurrentTooltipText(row, cellBounds);
            // Unchanged text is skipped, so repeated mouse-move events over one cell do not reset
            // the tooltip. Non-empty new text replaces the old text, while null or empty text
            // clears it.
            if (tooltip != _toolTip.GetToolTip(EditControl.Control))
            {
                if (!string.IsNullOrEmpty(tooltip))
                {
                    _toolTip.SetToolTip(EditControl.Control, tooltip);
                    return;
                }
                _toolTip.RemoveAll();
            }
        }

        #endregion

        #region AbstractRowSelectionColumn

        /// <inheritdoc/>
        public override void OnCellMouseMove(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            RefreshToolTip(row, cellBounds);
        }
        #endregion

        #region AbstractColumn
        /// <inheritdoc/>
        public void OnCellMouseEntering(IRowInfo row, Rectangle cellBounds, IRowInfo leavingRow, Rectangle leavingCellBounds)
        {
            // The tooltip is refreshed before the base entering logic runs.
            RefreshToolTip(row, cellBounds);
            base.OnCellMouseEntering(row, cellBounds, leavingRow, leavingCellBounds);
        }
        /// <inheritdoc/>
        public void OnCellMouseLeaving(IRowInfo row, Rectangle cellBounds, IRowInfo enteringRow, Rectangle enteringCellBounds)
        {
            //certainly remove current tooltip.
            _toolTip.RemoveAll();
            base.OnCellMouseLeaving(row, cellBounds, enteringRow, enteringCellBounds);
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            // Releases the ToolTip created in the constructor.
            _toolTip.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
