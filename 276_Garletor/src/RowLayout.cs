using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// How one row of an edit control is laid out: its content (the content nodes between the row's StartsAfter and
/// EndsBefore nodes) broken into lines of runs (pieces of text, tag markers, and content that takes no room), and
/// the caret stops, one before each character and each content node, the last one the row's end.
/// </summary>
internal class RowLayout
{
    internal const int Padding = 3;

    internal RowLayout(RowInfo row)
    {
        Row = row;
        Cell = new DocumentContentCell(row);
        Lines = new List<Line>();
        Stops = new List<CaretStop>();
    }

    internal RowInfo Row { get; private set; }

    internal DocumentContentCell Cell { get; private set; }

    internal List<Line> Lines { get; private set; }

    internal List<CaretStop> Stops { get; private set; }

    /// <summary>
    /// The height the content needs, padding included.
    /// </summary>
    internal int ContentHeight { get; set; }

    /// <summary>
    /// The row's place in the control's content, before scrolling, and its height (the synchronised height when
    /// a synchroniser keeps it level with another control's row).
    /// </summary>
    internal int Top { get; set; }

    internal int Height { get; set; }

    internal bool RightToLeft { get; set; }

    /// <summary>
    /// Lays the row's content out in lines no wider than width.
    /// </summary>
    internal void Build(Graphics g, int width, IRunMeasurer measurer)
    {
        Lines.Clear();
        Stops.Clear();
        List<Run> runs = new List<Run>();
        IAbstractContentNode node = Row.StartsAfter == null ? null : ContentNodeIterator.GetNextContentNode(Row.StartsAfter);
        for (; node != null && node != Row.EndsBefore; node = ContentNodeIterator.GetNextContentNode(node))
        {
            measurer.AddRuns(g, node, runs);
        }

        Line line = new Line();
        Lines.Add(line);
        int x = 0;
        foreach (Run run in runs)
        {
            bool forcedBreak = run.Kind == RunKind.Text && run.Text.EndsWith("\n", StringComparison.Ordinal);
            if (x > 0 && x + run.Width > width && run.Width > 0)
            {
                line = new Line();
                Lines.Add(line);
                x = 0;
            }
            run.X = x;
            x += run.Width;
            line.Add(run);
            if (forcedBreak)
            {
                line = new Line();
                Lines.Add(line);
                x = 0;
            }
        }

        int top = Padding;
        int empty = measurer.EmptyLineHeight(g);
        foreach (Line laidOut in Lines)
        {
            laidOut.Top = top;
            if (laidOut.Height == 0)
            {
                laidOut.Height = empty;
                laidOut.Ascent = empty * 4 / 5;
            }
            top += laidOut.Height;
        }
        ContentHeight = top + Padding;

        for (int i = 0; i < Lines.Count; i++)
        {
            foreach (Run run in Lines[i].Runs)
            {
                if (run.Kind == RunKind.Text)
                {
                    for (int offset = 0; offset < run.Text.Length; offset++)
                    {
                        int stopX = run.X + measurer.MeasureText(g, run.Text.Substring(0, offset), run.Style.Font);
                        Stops.Add(new CaretStop(new Position((ITextNode)run.Node, run.Start + offset), i, stopX, true));
                    }
                }
                else
                {
                    Stops.Add(new CaretStop(new Position(run.Node), i, run.X, run.Kind != RunKind.Hidden));
                }
            }
        }
        Line last = Lines[Lines.Count - 1];
        int endX = last.Runs.Count == 0 ? 0 : last.Runs[last.Runs.Count - 1].X + last.Runs[last.Runs.Count - 1].Width;
        if (Row.EndsBefore != null)
        {
            Stops.Add(new CaretStop(new Position(Row.EndsBefore), Lines.Count - 1, endX, true));
        }
    }

    /// <summary>
    /// The index of the stop at the position, or -1 when the position is not in this row.
    /// </summary>
    internal int IndexOf(Position position)
    {
        if (position == null)
        {
            return -1;
        }
        for (int i = 0; i < Stops.Count; i++)
        {
            Position stop = Stops[i].Position;
            if (stop.Node == position.Node && stop.TextOffset == position.TextOffset)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The visible stop on a line nearest to an x.
    /// </summary>
    internal int NearestStop(int lineIndex, int x)
    {
        int best = -1;
        int bestDistance = int.MaxValue;
        for (int i = 0; i < Stops.Count; i++)
        {
            CaretStop stop = Stops[i];
            if (stop.Line != lineIndex || !stop.Visible)
            {
                continue;
            }
            int distance = Math.Abs(stop.X - x);
            if (distance < bestDistance)
            {
                best = i;
                bestDistance = distance;
            }
        }
        return best >= 0 ? best : Stops.Count - 1;
    }

    /// <summary>
    /// The line at a y within the row.
    /// </summary>
    internal int LineAt(int y)
    {
        for (int i = 0; i < Lines.Count; i++)
        {
            if (y < Lines[i].Top + Lines[i].Height)
            {
                return i;
            }
        }
        return Lines.Count - 1;
    }

    internal enum RunKind
    {
        Text,
        StartEndTag,
        PlaceholderTag,
        Hidden
    }

    /// <summary>
    /// A piece of one line: a piece of a text node's text (Start is its offset in the node), a tag marker, or a
    /// content node that takes no room.
    /// </summary>
    internal class Run
    {
        internal RunKind Kind;
        internal IAbstractContentNode Node;
        internal int Start;
        internal string Text;
        internal TextStyle Style;
        internal string DisplayText;
        internal int X;
        internal int Width;
        internal int Ascent;
        internal int Descent;
    }

    internal class Line
    {
        internal readonly List<Run> Runs = new List<Run>();
        internal int Top;
        internal int Height;
        internal int Ascent;
        internal int Descent;

        internal void Add(Run run)
        {
            Runs.Add(run);
            Ascent = Math.Max(Ascent, run.Ascent);
            Descent = Math.Max(Descent, run.Descent);
            Height = Ascent + Descent;
        }
    }

    internal class CaretStop
    {
        internal CaretStop(Position position, int line, int x, bool visible)
        {
            Position = position;
            Line = line;
            X = x;
            Visible = visible;
        }

        internal Position Position { get; private set; }

        internal int Line { get; private set; }

        internal int X { get; private set; }

        /// <summary>
        /// False for a stop before content that takes no room; the caret passes over it.
        /// </summary>
        internal bool Visible { get; private set; }
    }

    /// <summary>
    /// What a run of text is drawn with.
    /// </summary>
    internal class TextStyle
    {
        internal Font Font;
        internal Color ForeColor;
        internal Color BackColor;
    }

    /// <summary>
    /// Makes and measures the runs of content nodes; the edit control knows the fonts, tag texts and painter.
    /// </summary>
    internal interface IRunMeasurer
    {
        void AddRuns(Graphics g, IAbstractContentNode node, List<Run> runs);

        int MeasureText(Graphics g, string text, Font font);

        int EmptyLineHeight(Graphics g);
    }
}
