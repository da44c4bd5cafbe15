using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Garletor.TranslationStudio.Editor.TQA
{
	public class TQAChartViewerDlg : Form
	{
		private IContainer components;

		private UltraChart _tqaOverviewUltraChart;

		public TQAChartViewerDlg()
		{
			InitializeComponent();
		}

		public void Setup(object dataSource, Color[] palette)
		{
			_tqaOverviewUltraChart.DataSource      = dataSource;
			_tqaOverviewUltraChart.ColorModel.CustomPalette = palette;
		}

		private void TQAChartViewerDlg_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			PaintElement paintElement = new PaintElement();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TQAChartViewerDlg));
			GradientEffect gradientEffect = new GradientEffect();
			_tqaOverviewUltraChart = new UltraChart();
			((ISupportInitialize)_tqaOverviewUltraChart).BeginInit();
			SuspendLayout();
			_tqaOverviewUltraChart.ChartType = ChartType.DoughnutChart3D;
			_tqaOverviewUltraChart.Axis.BackColor = Color.FromArgb(255, 248, 220);
			paintElement.ElementType = PaintElementType.None;
			paintElement.Fill = Color.FromArgb(255, 248, 220);
			_tqaOverviewUltraChart.Axis.PE = paintElement;
			_tqaOverviewUltraChart.Axis.X.Extent = 23;
			_tqaOverviewUltraChart.Axis.X.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.X.Labels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.X.Labels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.X.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			_tqaOverviewUltraChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.X.Labels.Orientation = TextOrientation.Horizontal;
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.FormatString = "";
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			_tqaOverviewUltraChart.Axis.X.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.X.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.X.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.X.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.X.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.X.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.X.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.X.Margin.Far.Value = 1.4388489208633095d;
			_tqaOverviewUltraChart.Axis.X.Margin.Near.Value = 0.3703703703703704d;
			_tqaOverviewUltraChart.Axis.X.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.X.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.X.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.X.MinorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.X.TickmarkInterval = 10d;
			_tqaOverviewUltraChart.Axis.X.TickmarkIntervalType = AxisIntervalType.Hours;
			_tqaOverviewUltraChart.Axis.X.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.X.Visible = true;
			_tqaOverviewUltraChart.Axis.X2.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.X2.Labels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.X2.Labels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.X2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			_tqaOverviewUltraChart.Axis.X2.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.X2.Labels.Orientation = TextOrientation.Horizontal;
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			_tqaOverviewUltraChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.X2.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.X2.Labels.Visible = false;
			_tqaOverviewUltraChart.Axis.X2.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.X2.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.X2.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.X2.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.X2.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.X2.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.X2.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.X2.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.X2.MinorGridLines.Visible = false;
			_tqaOverviewUltraChart.Axis.X2.TickmarkInterval = 10d;
			_tqaOverviewUltraChart.Axis.X2.TickmarkIntervalType = AxisIntervalType.Hours;
			_tqaOverviewUltraChart.Axis.X2.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.X2.Visible = false;
			_tqaOverviewUltraChart.Axis.Y.Extent = 162;
			_tqaOverviewUltraChart.Axis.Y.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Y.Labels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.Y.Labels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.Y.Labels.ItemFormatString = "<ITEM_LABEL>";
			_tqaOverviewUltraChart.Axis.Y.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Y.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Y.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Y.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.Y.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Y.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.Y.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Y.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.Y.Margin.Far.Value = -1.7857142857142856d;
			_tqaOverviewUltraChart.Axis.Y.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Y.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.Y.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Y.MinorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.Y.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.Y.Visible = true;
			_tqaOverviewUltraChart.Axis.Y2.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Y2.Labels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.Y2.Labels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.Y2.Labels.ItemFormatString = "<ITEM_LABEL>";
			_tqaOverviewUltraChart.Axis.Y2.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Y2.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Y2.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Y2.Labels.Visible = false;
			_tqaOverviewUltraChart.Axis.Y2.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.Y2.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Y2.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.Y2.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Y2.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.Y2.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Y2.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.Y2.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Y2.MinorGridLines.Visible = false;
			_tqaOverviewUltraChart.Axis.Y2.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.Y2.Visible = false;
			_tqaOverviewUltraChart.Axis.Z.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Z.Labels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.Z.Labels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.Z.Labels.ItemFormatString = "";
			_tqaOverviewUltraChart.Axis.Z.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Z.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.FontColor = Color.DimGray;
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Far;
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Z.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Z.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.Z.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Z.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.Z.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Z.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.Z.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Z.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.Z.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Z.MinorGridLines.Visible = false;
			_tqaOverviewUltraChart.Axis.Z.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.Z.Visible = true;
			_tqaOverviewUltraChart.Axis.Z2.Labels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Z2.Labels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.Z2.Labels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
			_tqaOverviewUltraChart.Axis.Z2.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Z2.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Near;
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			_tqaOverviewUltraChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Z2.Labels.VerticalAlign = StringAlignment.Center;
			_tqaOverviewUltraChart.Axis.Z2.Labels.Visible = false;
			_tqaOverviewUltraChart.Axis.Z2.LineThickness = 1;
			_tqaOverviewUltraChart.Axis.Z2.MajorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Z2.MajorGridLines.Color = Color.Gainsboro;
			_tqaOverviewUltraChart.Axis.Z2.MajorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Z2.MajorGridLines.Visible = true;
			_tqaOverviewUltraChart.Axis.Z2.MinorGridLines.AlphaLevel = 255;
			_tqaOverviewUltraChart.Axis.Z2.MinorGridLines.Color = Color.LightGray;
			_tqaOverviewUltraChart.Axis.Z2.MinorGridLines.DrawStyle = LineDrawStyle.Dot;
			_tqaOverviewUltraChart.Axis.Z2.MinorGridLines.Visible = false;
			_tqaOverviewUltraChart.Axis.Z2.TickmarkStyle = AxisTickStyle.Smart;
			_tqaOverviewUltraChart.Axis.Z2.Visible = false;
			componentResourceManager.ApplyResources(_tqaOverviewUltraChart, "tqaOverviewUltraChart");
			_tqaOverviewUltraChart.Border.Color = SystemColors.ActiveBorder;
			_tqaOverviewUltraChart.ColorModel.AlphaLevel = 255;
			_tqaOverviewUltraChart.ColorModel.ColorBegin = Color.SaddleBrown;
			_tqaOverviewUltraChart.ColorModel.ColorEnd = Color.Blue;
			_tqaOverviewUltraChart.ColorModel.ModelStyle = ColorModels.CustomLinear;
			_tqaOverviewUltraChart.ColorModel.Scaling = ColorScaling.Increasing;
			_tqaOverviewUltraChart.Data.SwapRowsAndColumns = true;
			_tqaOverviewUltraChart.Effects.Effects.Add(gradientEffect);
			_tqaOverviewUltraChart.Legend.BorderColor = SystemColors.ActiveBorder;
			_tqaOverviewUltraChart.Legend.FontColor = Color.Gray;
			_tqaOverviewUltraChart.Legend.Margins.Bottom = 0;
			_tqaOverviewUltraChart.Legend.Margins.Left = 0;
			_tqaOverviewUltraChart.Legend.Margins.Right = 0;
			_tqaOverviewUltraChart.Legend.Margins.Top = 0;
			_tqaOverviewUltraChart.Legend.SpanPercentage = 18;
			_tqaOverviewUltraChart.Legend.Visible = true;
			_tqaOverviewUltraChart.Name = "tqaOverviewUltraChart";
			_tqaOverviewUltraChart.TitleRight.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Italic);
			_tqaOverviewUltraChart.Tooltips.HighlightFillColor = Color.DimGray;
			_tqaOverviewUltraChart.Tooltips.HighlightOutlineColor = Color.DarkGray;
			_tqaOverviewUltraChart.KeyDown += TQAChartViewerDlg_KeyDown;
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(_tqaOverviewUltraChart);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			base.Name = "TQAChartViewerDlg";
			KeyDown += TQAChartViewerDlg_KeyDown;
			((ISupportInitialize)_tqaOverviewUltraChart).EndInit();
			ResumeLayout(false);
		}
	}
}
