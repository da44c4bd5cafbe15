/*
 * Draws and describes the score cell of a translation memory search result row: the match
 * percentage on top, a row of penalty icons beneath it, and a label from the TQE painter. Every
 * draw, height, tooltip and accessibility call finds the row's search result through
 * GetSearchResult. When a row has no result, each call returns zero, null or an empty list, or
 * draws only the background and borders. CalculateCellContentHeight, DrawCell and GetOptimalWidth
 * share the padding and 16-pixel icon constants, so they agree on where the icon row sits. Penalty
 * images are cached statically per penalty type and shared by all instances, while the label
 * painter belongs to the column and is disposed with it.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Rectangle = System.Drawing.Rectangle;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;
using System.Drawing;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.TQE;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    internal class SearchResultScoreColumn : AbstractTranslationUnitsColumn<SearchResultTranslationUnitItem>, IInteractiveAccessibleCustomColumn
    {
        private const int HPADDING = 3;
        private const int VPADDING = 2;
        private const int PENLATYICON_WIDTH = 16;
        private const int PENLATYICON_HEIGHT = 16;

        /// <summary>
        /// Shared by all instances and filled lazily in GetPenaltyImage, one image per penalty
        /// type; nothing in this class removes or disposes entries.
        /// </summary>
        private static readonly IDictionary<PenaltyType, Image> _penaltyImages = new Dictionary<PenaltyType, Image>();

        /// <summary>
        /// Stays null when the constructor returns early, and is then passed to DrawMatchPercent as
        /// null.
        /// </summary>
        private readonly Api.IDisplaySettings _displaySettings;
        private readonly TqeLabelPainter _tqeLabelPainter;
        private bool _disposed;

        public SearchResultScoreColumn(SearchResultTranslationMemoryControl tmControl, IEditorPreferences editorPreferences, TqeLabelPainter tqeLabelPainter)
            : base(tmControl)
        {
            _tqeLabelPainter = tqeLabelPainter;
            // Display settings are read only when the control, its provider and that provider's
            // document all exist; otherwise the column is still built, with the painter already
            // set.
            if (tmControl == null || tmControl.EditorTranslationProvider == null || tmControl.EditorTranslationProvider.Document == null)
                return;

            _displaySettings = editorPreferences.EditorDisplaySettings;
        }

        #region AbstractTranslationUnitsColumn Members

        protected override string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds)
        {
            SearchResult sr = GetSearchResult(row);
            if (sr == null || sr.ScoringResult == null)
                return null;

            // Builds the score line, then one line per applied penalty; because AppendLine follows
            // every penalty, the text then ends in a line break. With AppliedPenalties null, only
            // the score line is returned.
            var sb = new System.Text.StringBuilder();
            sb.Append(string.Format(StringResources.SearchResultScoreColumn_Score, sr.ScoringResult.Match));
            if (sr.ScoringResult.AppliedPenalties != null)
            {
                sb.AppendLine();
                // The "{0} (-{1}%)" format here differs from the "{0} {1}%" format that
                // GetAccessibilityDetails passes, so the same penalty reads differently in the
                // tooltip and in the accessibility list.
                foreach (AppliedPenalty penalty in sr.ScoringResult.AppliedPenalties)
                    sb.AppendLine(TranslationMemoryUtilities.GetPenaltyToolTipText(penalty, "{0} (-{1}%)"));
            }
            return sb.ToString();
        }

        public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
        {
            SearchResult sr = GetSearchResult(row);
            if (sr == null)
                return 0;

            Size translationOriginSize = GraphicsUtil.GetMaximumTranslationOriginSize(g, GetFont());

            // Three vertical paddings surround the origin text row and the icon row; with a text
            // height of 14 this gives 2 + 14 + 2 + 16 + 2 = 36. The icon row is reserved even for
            // results that have no penalties.
            return VPADDING + translationOriginSize.Height + VPADDING + PENLATYICON_HEIGHT + VPADDING;
        }

        public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen)
        {
            DrawDefaultBackground(g, cellBounds, row);

            // Borders are drawn in light gray whatever pens the caller passes in.
            DrawLeftBorder(g, cellBounds, Pens.LightGray);
            DrawRightBorder(g, cellBounds, Pens.LightGray);

            SearchResult sr = GetSearchResult(row);

            if (sr == null)
                return;

            Point point = new Point(cellBounds.X + HPADDING, cellBounds.Y + VPADDING);
            GraphicsUtil.DrawMatchPercent(g, point, GetFont(), sr, _displaySettings);

            if ((sr.ScoringResult != null) && (sr.ScoringResult.AppliedPenalties != null))
            {
                // Measured again so that the icon row starts at the same y that
                // CalculateCellContentHeight reserved below the text.
                Size transSize = GraphicsUtil.GetMaximumTranslationOriginSize(g, GetFont());

                int x = cellBounds.X + HPADDING;
                int y = cellBounds.Y + VPADDING + transSize.Height + VPADDING;

                foreach (AppliedPenalty penalty in sr.ScoringResult.AppliedPenalties)
                {
                    DrawPenalty(g, penalty, x, y);
                    // Each icon advances 19 pixels (16 wide plus a 3-pixel gap), so three
                    // penalties start at x, x + 19 and x + 38; GetOptimalWidth uses the same step.
                    x += PENLATYICON_WIDTH + 3;
                }
            }

            // Drawn last, over the whole cell bounds, so it lands on top of the percentage and the
            // icons.
            _tqeLabelPainter.Draw(g, new SearchResultTqeDataSource(sr.MetaData), cellBounds);
        }

        public override int GetOptimalWidth(Graphics g)
        {
            int maxAppliedPenalties = 0;

            IList<SearchResultTranslationUnitItem> units = TranslationUnits;
            if (null == units)
            {
                return 0;
            }
            foreach (var tuItem in units)
            {
                SearchResult sr = tuItem.SearchResult;
                // find the maximum number of applied penalties for all results in the TM control
                if ((sr.ScoringResult != null) && (sr.ScoringResult.AppliedPenalties != null))
                {
                    maxAppliedPenalties = Math.Max(maxAppliedPenalties, sr.ScoringResult.AppliedPenalties.Count);
                }
            }

            Size translationOriginSize = GraphicsUtil.GetMaximumTranslationOriginSize(g, GetFont());

            // Takes the larger of the padded text width and the icon row width, then adds the TQE
            // label width; with text 40 wide and at most 3 penalties, max(6 + 40, 3 * 19 + 3) =
            // 60, plus the label.
            return Math.Max(2 * HPADDING + translationOriginSize.Width, maxAppliedPenalties * (PENLATYICON_WIDTH + 3) + 3)
                + _tqeLabelPainter.GetActualWidth();
        }

        #endregion

        /// <summary>
        /// The _disposed flag stops the painter from being disposed twice, yet base.Dispose still
        /// runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _tqeLabelPainter.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        private SearchResult GetSearchResult(IRowInfo row)
        {
            SearchResultTranslationUnitItem tu = GetTranslationUnit(row);

            if (tu == null)
                return null;

            return tu.SearchResult;
        }

        private void DrawPenalty(Graphics g, AppliedPenalty penalty, int x, int y)
        {
            Rectangle r = new Rectangle(x, y, PENLATYICON_WIDTH, PENLATYICON_HEIGHT);
            Image penaltyIcon = GetPenaltyImage(penalty);
            // Centers the image in the 16 x 16 slot using integer division: a 12-pixel icon is
            // offset by 2 and a 13-pixel one by 1. An icon wider than 16 gets a negative offset
            // and spills outside the slot.
            if (penaltyIcon != null)
                g.DrawImage(penaltyIcon, r.X + (PENLATYICON_WIDTH - penaltyIcon.Width) / 2, r.Y + (PENLATYICON_HEIGHT - penaltyIcon.Height) / 2);
        }

        private static Image GetPenaltyImage(AppliedPenalty penalty)
        {
            PenaltyType type = penalty.Type;

            Image penaltyIcon;

            // The cache is checked first, so CreatePenaltyImage runs once per penalty type; a null
            // image is cached too, and DrawPenalty then draws nothing for that type.
            if (!_penaltyImages.TryGetValue(type, out penaltyIcon))
            {
                penaltyIcon = TranslationMemoryUtilities.CreatePenaltyImage(type);
                _penaltyImages[type] = penaltyIcon;
            }
            return penaltyIcon;
        }

        #region InteractiveCustomColumn Members
        public event EventHandler<CustomColumnContentChangedEventArgs> ContentChanged;

        /// <summary>
        /// Passes the caller's sender on to ContentChanged subscribers, rather than this column.
        /// </summary>
        public virtual void OnContentChanged(object sender, CustomColumnContentChangedEventArgs args)
        {
            ContentChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Tells the grid which mouse events to route to this column.
        /// </summary>
        public InteractiveEventFlags EventFlags { get { return InteractiveEventFlags.MouseUp | InteractiveEventFlags.MouseDown | InteractiveEventFlags.MouseDoubleClick; } }

        public void OnCellMouseDoubleClick(IRowInfo row, Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseDown(IRowInfo row, Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightDown(IRowInfo row, Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightUp(IRowInfo row, Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e)
        {
            throw new Exception(StringResources.FeatureNotImplemented);
        }

        public IList<string> GetAccessibilityDetails(IRowInfo row)
        {
            // Gives the same content as the tooltip as a list, score first and then one entry per
            // penalty; returns an empty array, not null, when there is no score.
            SearchResult sr = GetSearchResult(row);
            if (sr == null || sr.ScoringResult == null)
                return Array.Empty<string>();
            
            var penaltiesDetails = new List<string>
            {
                string.Format(StringResources.SearchResultScoreColumn_Score, sr.ScoringResult.Match)
            };
            
            if (sr.ScoringResult.AppliedPenalties != null)
            {
                foreach (AppliedPenalty penalty in sr.ScoringResult.AppliedPenalties)
                    penaltiesDetails.Add(TranslationMemoryUtilities.GetPenaltyToolTipText(penalty, "{0} {1}%"));
            }
            
            return penaltiesDetails;
        }
        #endregion
    }
}
