/*
 * Draws an integer percentage as a horizontal progress bar inside a data list cell, with the
 * number centred over it. DrawCell derives the bar width from the percentage, then paints a
 * border, the filled and empty parts, the label and an inner frame. Values that are DBNull,
 * outside 0 to 100, or at 0 or 100 while those are hidden leave the cell blank in the row's color.
 * The text methods give the same value as "n%".
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System;
    using System.Drawing;

    public class ProgressBarRenderer : IDataListCellRenderer
    {
        private bool _showZeroProgress;
        private bool _showMaximumProgress;
        /// <summary>
        /// -1 means no limit; any positive value caps the drawn width at that many pixels even in a
        /// wider cell.
        /// </summary>
        private int _maxWidth = -1;
        private bool _themed;

		public bool ShowZeroProgress
        {
            get { return _showZeroProgress; }
            set { _showZeroProgress = value; }
        }

        public bool ShowMaximumProgress
        {
            get { return _showMaximumProgress; }
            set { _showMaximumProgress = value; }
        }

        public int MaxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }

        public bool Themed
        {
            get { return _themed; }
            set { _themed = value; }
        }

        #region IDataListCellRenderer Members

        public virtual void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data)
        {
            int width = MaxWidth > 0 ? Math.Min(MaxWidth, region.Width) : region.Width;
            // DBNull counts as 0; other data goes through Convert.ToInt32, which throws for values
            // it cannot convert.
            int percentage = data != DBNull.Value ? Convert.ToInt32(data) : 0;
            // The bar spans the width minus a one-pixel border on each side: for width 102 and 37
            // percent it is 37 * 100 / 100 = 37 pixels.
            int barWidth = (percentage * (width - 2)) / 100;
            // A small positive percentage still shows one pixel, e.g. 1 percent of a 52-pixel cell
            // computes 50 / 100 = 0 and is raised to 1.
            if (percentage > 0)
            {
                barWidth = Math.Max(1, barWidth);
            }

            if (!Themed)
            {
                Font font = list.RowFormatter.GetFont(row);
                var rowColor = list.RowFormatter.GetBackColor(row);

                // Each of these cases paints only the background, highlighted when the row is
                // selected, so the cell looks empty.
                if (data == DBNull.Value || percentage < 0 || percentage > 100 || (percentage == 0 && !ShowZeroProgress) || (percentage == 100 && !ShowMaximumProgress))
                {
                    using (Brush brush = new SolidBrush(row.Selected ? DefaultColorTable.Highlight : rowColor))
                    {
                        g.FillRectangle(brush, region.X, region.Y, width, region.Height);
                    }
                }
                else
                {
                    using (Brush borderBrush = new SolidBrush(DefaultColorTable.Highlight))
                    using (Pen borderPen = new Pen(borderBrush))
                    {
                        // The outer frame is white normally and the highlight color when the row
                        // is selected.
                        g.DrawRectangle(row.Selected ? borderPen : Pens.White, region.X, region.Y, width - 1, region.Height - 1);
                    }

                    using (Brush highlightBrush = new SolidBrush(DefaultColorTable.ProgressBarBackColor))
                    {
                        g.FillRectangle(highlightBrush, region.X + 1, region.Y + 1, barWidth, region.Height - 2);
                    }

                    using (Brush emptyBrush = new SolidBrush(Color.White))
                    {
                        g.FillRectangle(emptyBrush, region.X + 1 + barWidth, region.Y + 1, width - barWidth - 2, region.Height - 2);
                    }

                    string text = percentage + "%";

                    using (var fontMedium = new Font(list.Font.FontFamily, 8f))
                    {
                        SizeF textSize = g.MeasureString(text, fontMedium);
                        // Centres the label over the inner width between the two one-pixel
                        // borders.
                        int x = (int)(region.X + 1 + ((width - 2) - textSize.Width) / 2);
                        var stringFormat = new System.Drawing.StringFormat();

                        // The label is drawn twice with different clips, white over the filled
                        // part and black over the empty part, so a label crossing the bar's edge
                        // changes color at that edge.
                        if (x < region.X + 1 + barWidth)
                        {
                            using (Brush whiteBrush = new SolidBrush(Color.White))
                            using (Region filledClip = new Region(new Rectangle(region.X, region.Y, 1 + barWidth, region.Height)))
                            {
                                Region oldClip = g.Clip;
                                g.Clip = filledClip;
                                g.DrawString(text, fontMedium, whiteBrush, x, region.Y + 1 + (region.Height - 2 - textSize.Height) / 2, stringFormat);
                                g.Clip = oldClip;
                            }
                        }

                        if (x + textSize.Width > region.X + 1 + barWidth)
                        {
                            using (Brush blackBrush = new SolidBrush(Color.Black))
                            using (Region emptyClip = new Region(new Rectangle(region.X + 1 + barWidth, region.Y, width - barWidth - 2, region.Height)))
                            {
                                Region oldClip = g.Clip;
                                g.Clip = emptyClip;
                                g.DrawString(text, fontMedium, blackBrush, x, region.Y + 1 + (region.Height - 2 - textSize.Height) / 2, stringFormat);
                                g.Clip = oldClip;
                            }
                        }
                    }

                    // The inner black frame is clipped to the cell so it cannot spill past the
                    // region.
                    using (Region borderRegion = new Region(region))
                    {
                        Region oldClip = g.Clip;
                        g.Clip = borderRegion;
                        g.DrawRectangle(Pens.Black, region.X + 1, region.Y + 1, width - 3, region.Height - 3);
                        g.Clip = oldClip;
                    }
                }
            }
        }

        public Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data)
        {
            Font font = list.RowFormatter.GetFont(row);

            // Have to calculate width taking into account the progress bar
            int percentage = data != DBNull.Value ? Convert.ToInt32(data) : 0;
            string val = percentage + "%";

            using (var fontMedium = new Font(list.Font.FontFamily, 8f))
            {
                SizeF textSize = g.MeasureString(val, fontMedium);

                // The width covers the label plus 20 pixels of margin; the height is simply the
                // list's row height.
                return new Size((int)textSize.Width + 20, list.RowHeight);
            }
        }

        public void ColorCell(Color color, Graphics g, Rectangle region)
        {
        }

        public string GetToolTipText(DataListRow row, DataListColumn column)
        {
            return string.Empty;
        }

        public string GetText(DataListRow row, DataListColumn column)
        {
            return GetText(row.DataObject[column.DataMember]);
        }

        public string GetGroupText(DataListGroup group, DataListColumn groupColumn, object data)
        {
            return GetText(data);
        }

        private string GetText(object data)
        {
            // DBNull gives empty text; other values show as their integer percentage, e.g. 45
            // becomes "45%".
            return data != DBNull.Value ? Convert.ToInt32(data) + "%" : string.Empty;
        }

        #endregion
    }
}
