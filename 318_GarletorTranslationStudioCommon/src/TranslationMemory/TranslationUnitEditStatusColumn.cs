using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    /// <summary>
    /// This column is used for showing the segment validation status in the translation memory and concordance search.
    /// </summary>
    /// <typeparam name="T">Type of translation unit.</typeparam>
    internal class TranslationUnitEditStatusColumn<T>: AbstractTranslationUnitsColumn<T>, IInteractiveCustomColumn, IDisposable where T : class, ITranslationUnitItem
    {
        #region Constants

        private const int HPADDING = 3;
        private const int VPADDING = 3;
        private const int ICON_WIDTH = 16;
        private const int ICON_HEIGHT = 16;

        #endregion

        /// <summary>
        /// The column subscribes to the control's event here, and Dispose must unsubscribe.
        /// Otherwise the control keeps this column alive and keeps raising events into it.
        /// </summary>
        public TranslationUnitEditStatusColumn(AbstractGridEditableTranslationMemoryControl<T> tmControl) : base(tmControl)
		{
            // we need to find out when the validation status of a TU has changed
            TmControl.ValidationStatusChanged += TmControl_ValidationStatusChanged;
        }

        /// <summary>
        /// Typed versioned of tmControl.
        /// </summary>
        private AbstractGridEditableTranslationMemoryControl<T> TmControl
        {
            // The cast holds because the constructor takes only
            // AbstractGridEditableTranslationMemoryControl<T> and passes it to the base class.
            get { return ((AbstractGridEditableTranslationMemoryControl<T>)_tmControl); }
        }

        private void TmControl_ValidationStatusChanged(object sender, ValidationStatusChangedEventArgs<T> e)
        {
            // Only the main row is refreshed; the description row returned alongside it is not
            // used here.
            TmControl.GetRow(e.ValidatedTu, out IRowInfo rowInfo, out IRowInfo descriptionRowInfo);
            InvalidateCell(rowInfo);
        }

        public void InvalidateCell(IRowInfo row)
        {
            // A row may be missing, for example when the unit is not in the grid at the moment.
            // Without subscribers there is no one to notify.
            if (ContentChanged != null && row != null)
            {
                var args = new CustomColumnContentChangedEventArgs();
                args.AffectedRows.Add(row);
                ContentChanged(this, args);
            }
        }

        /// <summary>
        /// A validation problem takes priority over the edit state in the tooltip. A unit that is
        /// both edited and invalid shows only the validation message.
        /// </summary>
        protected override string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds)
        {
            string result = null;

            string validationMessage;
            var validationStatus = GetValidationStatus(row, out validationMessage);
            if (validationStatus != TranslationUnitValidationStatus.IsValid)
            {
                result = validationMessage;
            }
            else
            {
                // TranslationUnitChangeType.None and any other value leave the result null, so no
                // tooltip is shown.
                switch (GetEditStatus(row))
                {
                    case TranslationUnitChangeType.Changed:
                        result = StringResources.TranslationUnitEditStatusColumn_Edited;
                        break;
                    case TranslationUnitChangeType.Deleted:
                        result = StringResources.TranslationUnitEditStatusColumn_Deleted;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the edit status image to draw in the cell for the given row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>A <see cref="TranslationUnitChangeType"/> flag.</returns>
        private TranslationUnitChangeType GetEditStatus(IRowInfo row)
        {
            var result = TranslationUnitChangeType.None;
            var translationUnit = GetTranslationUnit(row);

            if (translationUnit != null)
            {
                result = TmControl.GetEditStatus(translationUnit);
            }

            return result;
        }

        /// <summary>
        /// Gets the validation status image to draw in the cell for the given row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>An <see cref="TranslationUnitValidationStatus"/> flag.</returns>
        private TranslationUnitValidationStatus GetValidationStatus(IRowInfo row)
        {
            var translationUnit = GetTranslationUnit(row);
            if (translationUnit == null)
            {
                return TranslationUnitValidationStatus.IsValid;
            }
            return TmControl.GetCurrentValidationStatus(translationUnit);
        }

        /// <summary>
        /// Gets the validation status and validation message for the given row, or <see cref="TranslationUnitValidationStatus.IsValid"/>
        /// and an empty message if there is no current translation unit.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="validationMessage">Validation message.</param>
        /// <returns>An <see cref="TranslationUnitValidationStatus"/> flag.</returns>
        private TranslationUnitValidationStatus GetValidationStatus(IRowInfo row, out string validationMessage)
        {
            // The message stays empty for valid units or a missing unit, and the tooltip ignores
            // it in that case anyway.
            validationMessage = "";

            var translationUnit = GetTranslationUnit(row);
            if (translationUnit == null)
            {
                return TranslationUnitValidationStatus.IsValid;
            }

            IList<string> messages;
            var status = TmControl.GetCurrentValidationStatus(translationUnit, out messages);
            if (status == TranslationUnitValidationStatus.IsValid)
            {
                return status;
            }

            var tooltip = new StringBuilder();

            // For errors, the text gets a heading followed by ":" and a line break before the
            // first message. For warnings, the messages start right away. For example, two error
            // messages give the heading plus ":", then message 1 and message 2 on separate lines.
            if (status == TranslationUnitValidationStatus.HasErrors)
            {
                tooltip.Append(StringResources.TranslationUnitEditStatusColumn_TuInvalid);
            }
            for (var i = 0; i < messages.Count; i++)
            {
                if (i == 0 && status == TranslationUnitValidationStatus.HasErrors)
                {
                    tooltip.AppendLine(":");
                }
                if (i > 0)
                {
                    tooltip.AppendLine();
                }
                tooltip.Append(messages[i]);
            }

            validationMessage = tooltip.ToString();

            return status;
        }

        /// <summary>
        /// Gets the optimal width of a cell.
        /// </summary>
        public override int GetOptimalWidth(Graphics g)
        {
            // The width fits two icon slots side by side with padding around each: 3 + 16 + 3 + 16
            // + 3 = 41 pixels.
            return TranslationUnitEditStatusColumn<T>.HPADDING + TranslationUnitEditStatusColumn<T>.ICON_WIDTH + TranslationUnitEditStatusColumn<T>.HPADDING +
                       TranslationUnitEditStatusColumn<T>.ICON_WIDTH + TranslationUnitEditStatusColumn<T>.HPADDING;
        }

        /// <summary>
        /// Gets the cell content height which is required for the given row.
        /// </summary>
        public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
        {
            // All rows have the same height: 3 + 16 + 3 = 22 pixels, whether or not an icon is
            // drawn.
            return TranslationUnitEditStatusColumn<T>.VPADDING + TranslationUnitEditStatusColumn<T>.ICON_HEIGHT + TranslationUnitEditStatusColumn<T>.VPADDING;
        }

        #region ICustomColumn Members

        /// <summary>
        /// Draws the cell content.
        /// </summary>
        /// <param name="g">The graphics object to use for drawing.</param>
        /// <param name="row">The row the cell is for.</param>
        /// <param name="cellBounds">The cell rectangle.</param>
        /// <param name="leftBorderPen">Pen to use for left border.</param>
        /// <param name="rightBorderPen">Pen to use for right border.</param>
        /// <param name="topBorderPen">Pen to use for top border.</param>
        /// <param name="bottomBorderPen">Pen to use for bottom border.</param>
        public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen,
                             Pen topBorderPen, Pen bottomBorderPen)
        {
            // The background and borders go first so the icons are painted on top of them.
            DrawDefaultBackground(g, cellBounds, row);
            DrawBorders(g, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);

            DrawEditStatusIcon(g, cellBounds, row);
            DrawValidationStatusIcon(g, cellBounds, row);
        }

        private void DrawEditStatusIcon(Graphics g, Rectangle cellBounds, IRowInfo row)
        {
            var editStatus = GetEditStatus(row);
            Icon icon = null;
            switch (editStatus)
            {
                case TranslationUnitChangeType.Changed:
                    icon = ImageResourcesEditTranslationUnit;
                    break;
                case TranslationUnitChangeType.Deleted:
                    icon = ImageResourcesDeleteTranslationUnit;
                    break;
                case TranslationUnitChangeType.None:
                    break;
            }

            if (icon != null)
            {
                // Slot 1 holds the edit status icon, placed at left+3 and top+3 in a 16x16 box.
                var cellRect = new Rectangle(cellBounds.Left + TranslationUnitEditStatusColumn<T>.HPADDING,
                          cellBounds.Y + TranslationUnitEditStatusColumn<T>.VPADDING, ICON_WIDTH, ICON_HEIGHT);
                g.DrawIcon(icon, cellRect);
            }
        }

        /// <summary>
        /// Draws the validation status icon for the given row.
        /// </summary>
        /// <param name="row">The row.</param>
        private void DrawValidationStatusIcon(Graphics g, Rectangle cellBounds, IRowInfo row)
        {
            var validationStatus = GetValidationStatus(row);
            Icon image = null;
            if (validationStatus == TranslationUnitValidationStatus.HasErrors)
            {
                image = ImageResourcesTranslationUnitValidationError;
            }
            else if (validationStatus == TranslationUnitValidationStatus.HasWarnings)
            {
                image = ImageResourcesTranslationUnitValidationWarning;
            }

            if (image != null)
            {
                // Slot 2 holds the validation icon, placed at left + 2*3 + 16 = left+22, so it
                // stays in place even when slot 1 is empty.
                var cellRect = new Rectangle(cellBounds.Left + 2 * TranslationUnitEditStatusColumn<T>.HPADDING + ICON_WIDTH,
                            cellBounds.Y + TranslationUnitEditStatusColumn<T>.VPADDING, ICON_WIDTH, ICON_HEIGHT);
                g.DrawIcon(image, cellRect);
            }
        }

        public event System.EventHandler<CustomColumnContentChangedEventArgs> ContentChanged;

        /// <summary>
        /// Implementation of ICustomColumn.OnContentChanged. This handler will be called when a content of this column is changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">Arguments.</param>
        public virtual void OnContentChanged(object sender, CustomColumnContentChangedEventArgs args)
        {
            // The sender is passed through unchanged, so subscribers see the original source and
            // not this column.
            ContentChanged?.Invoke(sender, args);
        }

        #endregion ICustomColumn Members

        #region IInteractiveCustomColumn Members

        public InteractiveEventFlags EventFlags => InteractiveEventFlags.AllowOnCellMouseDoubleClick | InteractiveEventFlags.AllowOnCellMouseDown;

        public void OnCellMouseDoubleClick(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        #endregion

        #region Cached image resources

        /// <summary>
        /// The image to show in the cell when the translation unit was edited.
        /// </summary>
        private Icon _imageResourcesEditTranslationUnit;

        private Icon ImageResourcesEditTranslationUnit
        {
            get
            {
                // Each icon is fetched from the resources once and then reused on every paint.
                if (_imageResourcesEditTranslationUnit == null)
                {
                    _imageResourcesEditTranslationUnit = ImageResources.EditTranslationUnit;
                }
                return _imageResourcesEditTranslationUnit;
            }
        }

        /// <summary>
        /// The image to show in the cell when the translation unit was deleted.
        /// </summary>
        private Icon _imageResourcesDeleteTranslationUnit;

        private Icon ImageResourcesDeleteTranslationUnit
        {
            get
            {
                if (_imageResourcesDeleteTranslationUnit == null)
                {
                    _imageResourcesDeleteTranslationUnit = ImageResources.DeleteTranslationUnit;
                }
                return _imageResourcesDeleteTranslationUnit;
            }
        }

        /// <summary>
        /// The image to use for showing errors.
        /// </summary>
        private Icon _imageResourcesTranslationUnitValidationError;

        private Icon ImageResourcesTranslationUnitValidationError
        {
            get
            {
                if (_imageResourcesTranslationUnitValidationError == null)
                {
                    _imageResourcesTranslationUnitValidationError = ImageResources.TranslationUnitValidationError;
                }
                return _imageResourcesTranslationUnitValidationError;
            }
        }
        /// <summary>
        /// The image to use for showing warnings.
        /// </summary>
        private Icon _imageResourcesTranslationUnitValidationWarning;

        private Icon ImageResourcesTranslationUnitValidationWarning
        {
            get
            {
                if (_imageResourcesTranslationUnitValidationWarning == null)
                {
                    _imageResourcesTranslationUnitValidationWarning = ImageResources.TranslationUnitValidationWarning;
                }
                return _imageResourcesTranslationUnitValidationWarning;
            }
        }

        #endregion
        #region IDisposable interface

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The handler is removed even when disposing is false; the column holds no other
            // resources to release.
            TmControl.ValidationStatusChanged -= TmControl_ValidationStatusChanged;
        }

        #endregion

    }
}
