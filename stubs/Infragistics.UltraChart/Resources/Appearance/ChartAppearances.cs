// Stand-in for the appearance objects of Infragistics' Infragistics.UltraChart.Resources.Appearance: the paint
// elements, effects, axes, labels, grid lines, colour model, legend, title and tooltip settings of a chart.
// They keep what callers set; nothing draws them.
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Only the type, fill and stroke are kept; the library's paint element also has gradient
	/// style, stop colour, stroke width and opacity settings, among others.
	/// </summary>
	public class PaintElement
	{
		public PaintElementType ElementType { get; set; } = PaintElementType.SolidFill;

		public Color Fill { get; set; }

		public Color Stroke { get; set; }
	}

	public abstract class ChartEffect
	{
		public bool Enabled { get; set; } = true;
	}

	public class GradientEffect : ChartEffect
	{
	}

	public class EffectsCollection : List<ChartEffect>
	{
	}

	public class EffectsAppearance
	{
		public EffectsCollection Effects { get; } = new EffectsCollection();
	}

	/// <summary>
	/// Only the value is kept; the library's margin also has a MarginType saying whether the value
	/// is in pixels or a percentage.
	/// </summary>
	public class MarginValue
	{
		public double Value { get; set; }
	}

	public class AxisMargin
	{
		public MarginValue Near { get; } = new MarginValue();

		public MarginValue Far { get; } = new MarginValue();
	}

	public class LabelLayoutAppearance
	{
		public AxisLabelLayoutBehaviors Behavior { get; set; }
	}

	public class AxisSeriesLabelAppearance
	{
		public Font Font { get; set; }

		public Color FontColor { get; set; }

		public string FormatString { get; set; }

		public StringAlignment HorizontalAlign { get; set; }

		public StringAlignment VerticalAlign { get; set; }

		public TextOrientation Orientation { get; set; }

		public LabelLayoutAppearance Layout { get; } = new LabelLayoutAppearance();

		public bool Visible { get; set; } = true;
	}

	public class AxisLabelAppearance : AxisSeriesLabelAppearance
	{
		public string ItemFormatString { get; set; }

		public AxisSeriesLabelAppearance SeriesLabels { get; } = new AxisSeriesLabelAppearance();
	}

	public class GridlinesAppearance
	{
		public byte AlphaLevel { get; set; } = 255;

		public Color Color { get; set; }

		public LineDrawStyle DrawStyle { get; set; }

		public bool Visible { get; set; }
	}

	public class AxisItem
	{
		public int Extent { get; set; }

		public AxisLabelAppearance Labels { get; } = new AxisLabelAppearance();

		public int LineThickness { get; set; } = 1;

		public GridlinesAppearance MajorGridLines { get; } = new GridlinesAppearance();

		public GridlinesAppearance MinorGridLines { get; } = new GridlinesAppearance();

		public AxisMargin Margin { get; } = new AxisMargin();

		public double TickmarkInterval { get; set; }

		public AxisIntervalType TickmarkIntervalType { get; set; }

		public AxisTickStyle TickmarkStyle { get; set; }

		public bool Visible { get; set; } = true;
	}

	public class AxisAppearance
	{
		public Color BackColor { get; set; }

		public PaintElement PE { get; set; } = new PaintElement();

		public AxisItem X { get; } = new AxisItem();

		public AxisItem X2 { get; } = new AxisItem();

		public AxisItem Y { get; } = new AxisItem();

		public AxisItem Y2 { get; } = new AxisItem();

		public AxisItem Z { get; } = new AxisItem();

		public AxisItem Z2 { get; } = new AxisItem();
	}

	public class BorderAppearance
	{
		public Color Color { get; set; }
	}

	public class ColorAppearance
	{
		public byte AlphaLevel { get; set; } = 255;

		public Color ColorBegin { get; set; }

		public Color ColorEnd { get; set; }

		public ColorModels ModelStyle { get; set; }

		public ColorScaling Scaling { get; set; }

		public Color[] CustomPalette { get; set; }
	}

	public class DataAppearance
	{
		public bool SwapRowsAndColumns { get; set; }
	}

	public class LegendMargins
	{
		public int Top { get; set; }

		public int Bottom { get; set; }

		public int Left { get; set; }

		public int Right { get; set; }
	}

	public class LegendAppearance
	{
		public Color BorderColor { get; set; }

		public Color FontColor { get; set; }

		public LegendMargins Margins { get; } = new LegendMargins();

		public int SpanPercentage { get; set; }

		public bool Visible { get; set; }
	}

	/// <summary>
	/// Only font and text are kept; the library's title also has alignment, extent, visibility and
	/// orientation settings.
	/// </summary>
	public class TitleAppearance
	{
		public Font Font { get; set; }

		public string Text { get; set; }
	}

	public class TooltipsAppearance
	{
		public Color HighlightFillColor { get; set; }

		public Color HighlightOutlineColor { get; set; }
	}
}
