/*
 * Provides cell renderers and image providers for file list rows. One provider marks a phase
 * column's cell with a green bullet when the row's current phase matches that column. A
 * progress-bar renderer draws the confirmation percentage, colored by range and by confirmation
 * level. An abstract provider maps a row's last sent or received task file to a completed,
 * assigned or started image, and two subclasses choose which task file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Garletor.Platform.UI;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files.DataListHelpers
{
	internal class LanguageFileServerPhaseImageProvider : ICellImageProvider
	{
		private readonly Bitmap _currentPhase;
		private readonly string _columnId;

		public LanguageFileServerPhaseImageProvider(string columnId)
		{
			_columnId = columnId;
			_currentPhase = ImageResources.bullet_green;
		}

		public void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			var fileItem = (IFileListItem)row.Item;
			var value = data as string;

			// The bullet appears only when the column id is non-empty and equals the row's
			// CurrentPhase ignoring case, and the cell text is neither empty nor the no-assignment
			// placeholder.
			image = !string.IsNullOrEmpty(_columnId) && fileItem.CurrentPhase.Equals(_columnId, StringComparison.InvariantCultureIgnoreCase) &&
			         !string.IsNullOrEmpty(value) && !value.Equals(StringResources.FileListControl_ColumnValue_NoFileAssignmentOrPhase, StringComparison.CurrentCultureIgnoreCase)
				? _currentPhase
				: null;
			icon = null;
		}
	}

	public class OverallConfirmationLevelPercentCompleteColumnRenderer : ProgressBarRenderer
	{
		public override void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data)
		{
			var dataObject = (FileListItem)row.DataObject.Obj;
			// Values of 0 and 100 are drawn as bars only for translatable files whose confirmation
			// level is not None. Otherwise the inner DrawCell draws just a plain background for
			// them.
			ShowZeroProgress = ShowMaximumProgress =
				dataObject.TranslatableFile != null 
				&& dataObject.ConfirmationStatistics != null 
				&& dataObject.ConfirmationStatistics.CombinedConfirmationLevel != CombinedConfirmationLevel.None;
			
			// Without statistics nothing is drawn, not even the background.
			if (dataObject.ConfirmationStatistics != null)
			{
				DrawCell(list, row, g, region, data, dataObject.ConfirmationStatistics.CombinedConfirmationLevel);
			}
		}

		private void DrawCell(DataList list, DataListRow row, Graphics g, Rectangle region, object data, CombinedConfirmationLevel confirmationLevel)
		{
			var font = list.RowFormatter.GetFont(row);
			var backColor = list.RowFormatter.GetBackColor(row);

			var width = MaxWidth > 0 ? Math.Min(MaxWidth, region.Width) : region.Width;
			// DBNull is treated as 0 percent.
			var progress = data != DBNull.Value ? Convert.ToInt32(data) : 0;
			// Two pixels are reserved for the border: with width 102 and progress 37, the bar is
			// 37 * 100 / 100 = 37 pixels. Any positive progress gets at least 1 pixel.
			var progressWidth = (progress * (width - 2)) / 100;
			if (progress > 0) progressWidth = Math.Max(1, progressWidth);

			// Out-of-range values, and 0 or 100 when suppressed, draw only the background.
			if (progress < 0 || progress > 100 ||
			    (progress == 0 && !ShowZeroProgress) ||
			    (progress == 100 && !ShowMaximumProgress))
			{
				DrawBackground(backColor, g, region, width, row.Selected);
				return;
			}

			DrawBackground(backColor, g, region, width, row.Selected, 1);
			DrawPercentageBackground(g, region, progressWidth, width, GetPercentageColor(progress, confirmationLevel));
			DrawPercentageText(font, g, region, width, progress);
			DrawBorder(region, g, width, row.Selected);
		}

		private Color GetPercentageColor(int percentage, CombinedConfirmationLevel confirmationLevel)
		{
			var colors = new List<Tuple<int, int, Color>>
			{
				new Tuple<int, int, Color>(0, 30, DefaultColorTable.GarletorOrange),
				new Tuple<int, int, Color>(31, 70, DefaultColorTable.GarletorYellow),
				new Tuple<int, int, Color>(71, 99, DefaultColorTable.GarletorGreen),
				new Tuple<int, int, Color>(100, 100, DefaultColorTable.GarletorBlue),
			};

			// Mixed or unspecified levels use red regardless of percentage. Otherwise 45 falls in
			// 31–70 and gives yellow, and any value outside 0–100 falls through to gray.
			if (confirmationLevel == CombinedConfirmationLevel.Mixed || confirmationLevel == CombinedConfirmationLevel.Unspecified)
			{
				return DefaultColorTable.GarletorRed;
			}
			var color = colors.FirstOrDefault(item => (item.Item1 <= percentage && percentage <= item.Item2));
			return color == null ? DefaultColorTable.GarletorGray : color.Item3;
		}

		private Color GetTextColor(int percentage)
		{
			// Text turns white from 71 percent, the same point where the bar turns green.
			var colors = new List<Tuple<int, int, Color>>
			{
				new Tuple<int, int, Color>(0, 70, Color.Black),
				new Tuple<int, int, Color>(71, 100, Color.White),
			};

			var color = colors.FirstOrDefault(item => (item.Item1 <= percentage && percentage <= item.Item2));
			return color == null ? Color.Black : color.Item3;
		}

		private void DrawBackground(Color backColor, Graphics g, Rectangle region, int width, bool selected, int offset = 0)
		{
			using (var brush = new SolidBrush(selected ? DefaultColorTable.Highlight : backColor))
			using (var pen = new Pen(brush))
			{
				// An offset of 1 shrinks the outline when the bar and border are drawn over it.
				g.DrawRectangle(pen, region.X, region.Y, width-offset, region.Height-offset);
			}
		}

		private static void DrawPercentageBackground(Graphics g, Rectangle region, int percentageWidth, int width, Color color)
		{
			using (Brush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush,
					region.X + 1, region.Y + 1,
					percentageWidth, region.Height - 2);
			}

			using (Brush brush = new SolidBrush(DefaultColorTable.GarletorGray))
			{
				// Fills the rest of the track to the right of the bar in gray, so the two fills
				// together span width minus 2 pixels.
				g.FillRectangle(brush,
					region.X + 1 + percentageWidth, region.Y + 1,
					width - percentageWidth - 2, region.Height - 2);
			}
		}

		private void DrawBorder(Rectangle region, Graphics g, int width, bool selected)
		{
			if (selected)
			{
				// Clips the selection border to the cell and restores the previous clip
				// afterwards.
				using (var drawNewClipRegion = new Region(region))
				{
					Region oldClipRegion = g.Clip;

					g.Clip = drawNewClipRegion;
					g.DrawRectangle(Pens.Black, region.X + 1, region.Y + 1, width - 3, region.Height - 3);
					g.Clip = oldClipRegion;
				}
			}
		}

		private void DrawPercentageText(Font font, Graphics g, Rectangle region, int width, int percentage)
		{
			var text = percentage + "%";
			// Text uses the row's font family at size 8, is centered in the drawn width and is
			// clipped to it, so it stays inside the cell.
			using (var smallerFont = new Font(font.FontFamily, 8))
			{
				SizeF size = g.MeasureString(text, smallerFont);
				var x = (int)(region.X + 1 + (width - 2 - size.Width) / 2);

				StringFormat sf = new StringFormat();
				using (Brush brush = new SolidBrush(GetTextColor(percentage)))
				using (var drawNewClipRegion = new Region(new Rectangle(region.X, region.Y, width, region.Height)))
				{
					var oldClipRegion = g.Clip;

					g.Clip = drawNewClipRegion;
					g.DrawString(text, smallerFont,
					             brush, x,
					             region.Y + 1 + (region.Height - 2 - size.Height) / 2, sf);
					g.Clip = oldClipRegion;
				}
			}
		}
	}

	public class SentTaskImageProvider : SentReceivedTaskImageProvider
	{
		protected override ITaskFile GetTaskFile(IFileListItem item)
		{
			return item.LastTaskFileAssignedByMe;
		}
	}

	public class ReceivedTaskImageProvider : SentReceivedTaskImageProvider
	{
		protected override ITaskFile GetTaskFile(IFileListItem item)
		{
			return item.LastTaskFileAssignedToMe;
		}
	}

	/// <summary>
	/// Subclasses pick the task file. A missing one gives no image, a completed one the completed
	/// image, a scheduled manual task the assigned image, and anything else the started image.
	/// </summary>
	public abstract class SentReceivedTaskImageProvider : Tasks.AbstractTaskImageProvider
	{
		public override void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			image = null;
			icon = null;
			var fileItem = (IFileListItem)row.Item;
			var taskFile = GetTaskFile(fileItem);
			if (taskFile != default(ITaskFile))
			{
				if (taskFile.IsComplete)
				{
					image = CompletedImage;
				}
				else if (taskFile.Task is IManualTask)
				{
					image = (taskFile.Task as IManualTask).Status == TaskStatus.Scheduled ? AssignedImage : StartedImage;
				}
				else
				{
					image = StartedImage;
				}
			}
		}

		protected abstract ITaskFile GetTaskFile(IFileListItem item);
	}
}
