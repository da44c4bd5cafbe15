/*
 * Draws a grid column that shows, for each translation unit row, the structure contexts stored in
 * that unit's structure-context field. GetContextInfoList turns the field value into a list of
 * StructureContextInfo objects, and the tooltip, height, cell text and background are all built
 * from that list. GetMainContextInfo picks one entry from the list to drive the cell's background
 * colour, displayed code and height. The tooltip shows every context, and the cell text marks
 * extra contexts with "+". The column gets a width only when at least one loaded unit has
 * structure contexts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    /// <summary>
    /// A column that shows the structure context related to the selected row.
    /// </summary>
    public class TranslationUnitContextColumn<T>: AbstractTranslationUnitsColumn<T>, IInteractiveCustomColumn where T : class, ITranslationUnitItem
    {
        /// <summary>
        /// Its display settings are read again each time context infos are built, so later setting
        /// changes show on the next call.
        /// </summary>
        private readonly IEditorPreferences _editorPreferences;

        #region Construction

        /// <summary>
        /// Creates an instance of TranslationUnitContextColumn object.
        /// </summary>
        /// <param name="tmControl">The TM control that contains the segment grid this column should provide information for.</param>
        /// <param name="editorPreferences">The editor preferences providing the display settings for the structure contexts.</param>
        public TranslationUnitContextColumn(AbstractTranslationMemoryControl<T> tmControl, IEditorPreferences editorPreferences) : base(tmControl)
        {
            _editorPreferences = editorPreferences;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Gets the structure context information items for the currently selected row.
        /// </summary>
        /// <param name="row">The current row.</param>
        /// <returns>A list of <see cref="StructureContextInfo"/> objects or null in case there is no current translation unit item.</returns>
        protected IList<StructureContextInfo> GetContextInfoList(IRowInfo row)
        {
            // A row with no translation unit returns null; callers treat this the same as an empty
            // list.
            var translationUnit = GetTranslationUnitImpl(row);
            if (translationUnit == null)
            {
                return null;
            }

            // A null field value means the unit carries no structure context, and it also returns
            // null.
            var contextFieldValue = translationUnit.FieldValues[Field.StructureContextFieldName];
            if (contextFieldValue == null)
            {
                return null;
            }

            IEnumerable<string> values;
            // A multi-string value with non-null Values gives one entry per string. Any other
            // field value type, or one whose Values is null, becomes a single entry from
            // ToString().
            if (contextFieldValue is MultipleStringFieldValue strFieldValue && strFieldValue.Values != null)
            {
                values = strFieldValue.Values;
            }
            else
            {
                values = new List<string> { contextFieldValue.ToString() };
            }

            var result = new List<StructureContextInfo>();
            foreach (var item in values)
            {
                // Each entry gets the editor display settings as they are at this call.
                result.Add(new StructureContextInfo(item, _editorPreferences.EditorDisplaySettings));
            }
            return result;
        }

        /// <summary>
        /// Gets the context info for the main type of context of the TU
        /// </summary>
        private StructureContextInfo GetMainContextInfo(IRowInfo row)
        {
            // Builds the context list again on every call; nothing is cached between calls.
            return GetMainContextInfo(GetContextInfoList(row));
        }

        /// <summary>
        /// Gets the most signifant context info based on the info list
        /// </summary>
        private StructureContextInfo GetMainContextInfo(IList<StructureContextInfo> contextInfoList)
        {
            // A null or empty list gives null, so callers such as CalculateCellContentHeight can
            // return 0.
            if (contextInfoList == null || contextInfoList.Count == 0)
            {
                return null;
            }

            // Only a search-result control can name a preferred context type. The first entry
            // whose ContextType equals it exactly is chosen; if none matches, the code falls
            // through to the first entry.
            if (_tmControl is ISearchResultTranslationMemoryControl resultControl && !string.IsNullOrEmpty(resultControl.MostSignificantStructureContextType))
            {
                foreach (var ctxInfo in contextInfoList)
                {
                    if (ctxInfo.ContextType == resultControl.MostSignificantStructureContextType)
                    {
                        return ctxInfo;
                    }
                }
            }

            // fallback
            return contextInfoList[0];
        }

        #endregion Protected methods

        protected override string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds)
        {
            var contextInfoList = GetContextInfoList(row);
            if (contextInfoList == null || contextInfoList.Count == 0)
            {
                return null;
            }

            var tooltip = new System.Text.StringBuilder();
            // Display names are joined with line breaks and no trailing break. For example, names
            // A and B give "A", a newline, then "B".
            for (var i = 0; i < contextInfoList.Count; i++)
            {
                if (i > 0)
                {
                    tooltip.AppendLine();
                }
                tooltip.Append(contextInfoList[i].DisplayName);
            }
            return tooltip.ToString();
        }

        public override int GetOptimalWidth(Graphics g)
        {
            var hasContext = false;
            if (TranslationUnits != null)
            {
                // The check uses the display unit's StructureContexts array, not the field values
                // that the cells read.
                hasContext = TranslationUnits.Any(tu => tu.DisplayTranslationUnit.StructureContexts.Length > 0);
            }
            // The sample "MMM+" sizes a three-character code plus the "+" marker that GetCellText
            // adds. A result of 0 collapses the column when no unit has contexts.
            return hasContext ? CalculateTextSize(g, "MMM+", GetFont()).Width : 0;
        }

        public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
        {
            var contextInfo = GetMainContextInfo(row);
            if (contextInfo == null)
            {
                return 0;
            }

            // The row height follows the chosen context's code measured in the column font.
            return CalculateTextSize(g, contextInfo.DisplayCode, GetFont()).Height;
        }

        #region ICustomColumn Members

        public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen,
                                      Pen topBorderPen, Pen bottomBorderPen)
        {
            var contextInfoList = GetContextInfoList(row);

            // Without contexts, the cell gets only the default background and borders, and no
            // text.
            if (contextInfoList == null || contextInfoList.Count == 0)
            {
                DrawDefaultBackground(g, cellBounds, row);
                DrawBorders(g, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);
                return;
            }

            var ctxType = GetMainContextInfo(contextInfoList);

            // Color.Empty is treated as having no colour of its own, so the default row background
            // is used.
            if (ctxType.BackColor == Color.Empty)
            {
                DrawDefaultBackground(g, cellBounds, row);
            }
            else
            {
                // The brush is disposed right after filling the cell.
                using (Brush backBrush = new SolidBrush(ctxType.BackColor))
                {
                    g.FillRectangle(backBrush, cellBounds);
                }
            }

            // Borders are drawn after the fill so that the fill cannot paint over them.
            DrawBorders(g, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);

            // The text colour comes from the edit control, not from the context.
            var foreColor = EditControl.Control.ForeColor;

            // NoPrefix keeps "&" in codes as literal text instead of a mnemonic marker. Only
            // horizontal centring is set, so the text sits at the top of the cell.
            const TextFormatFlags tffCentered = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix;

            TextRenderer.DrawText(g, GetCellText(contextInfoList), GetFont(), cellBounds, foreColor, tffCentered);
        }

        private string GetCellText(IList<StructureContextInfo> contextInfoList)
        {
            // Makes the same choice DrawCell already made from the same list, so the text always
            // matches the background colour.
            var ctxType = GetMainContextInfo(contextInfoList);
            if (ctxType == null)
            {
                return string.Empty;
            }

            var text = ctxType.DisplayCode;

            // For example, codes "P" and "TH" with "P" chosen give "P+", showing that more
            // contexts are listed in the tooltip.
            if (contextInfoList.Count > 1)
            {
                text = text + @"+";
            }

            return text;
        }

        #endregion ICustomColumn Members

        public event System.EventHandler<CustomColumnContentChangedEventArgs> ContentChanged;

        #region IInteractiveCustomColumn Members

        public InteractiveEventFlags EventFlags => InteractiveEventFlags.AllowOnCellMouseDoubleClick | InteractiveEventFlags.AllowOnCellMouseDown;

        public void OnCellMouseDoubleClick(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new System.Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new System.Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new System.Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseRightUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new System.Exception(StringResources.FeatureNotImplemented);
        }

        public void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new System.Exception(StringResources.FeatureNotImplemented);
        }

        #endregion
    }
}
