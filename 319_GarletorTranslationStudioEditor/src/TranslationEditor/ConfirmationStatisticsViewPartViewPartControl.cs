using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Statistics;
using CommonStrings = Garletor.TranslationStudio.Common.StringResources;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// The confirmation statistics window's control: the active document's segments, words and characters (of the
	/// source, counted as the project's statistics count them) by the confirmation level of their translation, as a
	/// table in the display format chosen, and as a bar chart in the unit chosen. Counted again when the document's
	/// content changes or it loads.
	/// </summary>
	internal class ConfirmationStatisticsViewPartViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _table;
		private readonly ChartPanel _chart;
		private ITranslatableDocument _document;
		private DisplayFormat _displayFormat = DisplayFormat.ShowNumber;
		private DisplayUnit _displayValue = DisplayUnit.Words;

		public ConfirmationStatisticsViewPartViewPartControl()
		{
			_table = new ListView { View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable, Dock = DockStyle.Left, Width = 420 };
			_table.Columns.Add(CommonStrings.ConfirmationStatisticsTableControl_ConfirmationLevelHeaderCaption, 150);
			_table.Columns.Add(CommonStrings.ConfirmationStatisticsTableControl_SegmentsHeaderCaption, 85);
			_table.Columns.Add(CommonStrings.ConfirmationStatisticsTableControl_WordsHeaderCaption, 85);
			_table.Columns.Add(CommonStrings.ConfirmationStatisticsTableControl_CharactersHeaderCaption, 85);
			_chart = new ChartPanel { Dock = DockStyle.Fill };
			Controls.Add(_chart);
			Controls.Add(_table);
		}

		/// <summary>
		/// The document whose statistics are shown; null shows none.
		/// </summary>
		public ITranslatableDocument TranslatableDocument
		{
			get { return _document; }
			set
			{
				if (_document != null)
				{
					_document.ContentChanged -= Document_Changed;
					_document.Loaded -= Document_Changed;
				}
				_document = value;
				if (_document != null)
				{
					_document.ContentChanged += Document_Changed;
					_document.Loaded += Document_Changed;
				}
				UpdateStatistics();
			}
		}

		/// <summary>
		/// How the table shows each count: the number, its share of the total, or both.
		/// </summary>
		public DisplayFormat DisplayFormat
		{
			get { return _displayFormat; }
			set
			{
				_displayFormat = value;
				ShowStatistics();
			}
		}

		/// <summary>
		/// The unit the chart shows.
		/// </summary>
		public DisplayUnit DisplayValue
		{
			get { return _displayValue; }
			set
			{
				_displayValue = value;
				ShowStatistics();
			}
		}

		/// <summary>
		/// The counts shown; null without a loaded document.
		/// </summary>
		public IConfirmationStatistics Statistics { get; private set; }

		/// <summary>
		/// The table's rows: each confirmation level's, then the total's.
		/// </summary>
		public ListView Table => _table;

		private void Document_Changed(IDocument document)
		{
			UpdateStatistics();
		}

		/// <summary>
		/// Counts the document's segment pairs by their confirmation level: each paragraph unit of the target content
		/// once, through the project's confirmation statistics processor, with a tokenizer of the source language.
		/// </summary>
		private void UpdateStatistics()
		{
			Statistics = null;
			var document = _document as TranslatableDocument;
			var descriptor = document?.Descriptor;
			if (document != null && descriptor != null && descriptor.TranslatableFiles.Length > 0 && document.LoadStatus == Garletor.Desktop.Platform.Services.JobStatus.Completed)
			{
				var tokenizer = new Tokenizer(TokenizerSetupFactory.Create(new CultureCode(descriptor.SourceLanguage.CultureInfo)));
				var processor = new ConfirmationStatisticsProcessor(descriptor.TranslatableFiles[0], tokenizer);
				var paragraphUnits = new HashSet<IParagraphUnit>();
				foreach (var segment in document.TargetSegments)
				{
					var paragraphUnit = segment.Segment?.ParentParagraphUnit;
					if (paragraphUnit != null && paragraphUnits.Add(paragraphUnit))
					{
						processor.ProcessParagraphUnit(paragraphUnit);
					}
				}
				Statistics = processor.TotalConfirmationStatistics;
			}
			ShowStatistics();
		}

		private void ShowStatistics()
		{
			_table.BeginUpdate();
			_table.Items.Clear();
			var bars = new List<KeyValuePair<string, double>>();
			if (Statistics != null)
			{
				ICountData total = Statistics.Total;
				foreach (ConfirmationLevel level in StatisticsUtil.ConfirmationLevels)
				{
					ICountData count = Statistics[level];
					_table.Items.Add(Row(StatisticsUtil.GetConfirmationLevelName(level), count, total));
					bars.Add(new KeyValuePair<string, double>(StatisticsUtil.GetConfirmationLevelName(level), Share(Value(count), Value(total))));
				}
				_table.Items.Add(Row(CommonStrings.ConfirmationLevelStatistics_Total, total, total));
			}
			_table.EndUpdate();
			_chart.Bars = bars;
		}

		private ListViewItem Row(string name, ICountData count, ICountData total)
		{
			return new ListViewItem(new[]
			{
				name,
				Format(count.Segments, total.Segments),
				Format(count.Words, total.Words),
				Format(count.Characters, total.Characters)
			});
		}

		private string Format(int value, int total)
		{
			string percentage = Share(value, total).ToString("0.#", CultureInfo.CurrentCulture) + "%";
			switch (_displayFormat)
			{
				case DisplayFormat.ShowPercentage:
					return percentage;
				case DisplayFormat.ShowNumberAndPercentage:
					return value.ToString(CultureInfo.CurrentCulture) + " (" + percentage + ")";
				default:
					return value.ToString(CultureInfo.CurrentCulture);
			}
		}

		private int Value(ICountData count)
		{
			switch (_displayValue)
			{
				case DisplayUnit.Characters:
					return count.Characters;
				case DisplayUnit.Segments:
					return count.Segments;
				default:
					return count.Words;
			}
		}

		private static double Share(int value, int total)
		{
			return total == 0 ? 0 : value * 100.0 / total;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _document != null)
			{
				_document.ContentChanged -= Document_Changed;
				_document.Loaded -= Document_Changed;
				_document = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws each confirmation level's share of the total as a bar.
		/// </summary>
		private class ChartPanel : Panel
		{
			private IList<KeyValuePair<string, double>> _bars = new List<KeyValuePair<string, double>>();

			public ChartPanel()
			{
				DoubleBuffered = true;
				ResizeRedraw = true;
			}

			public IList<KeyValuePair<string, double>> Bars
			{
				set
				{
					_bars = value;
					Invalidate();
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				const int labelWidth = 150;
				const int rowHeight = 20;
				int barWidth = Math.Max(0, ClientSize.Width - labelWidth - 60);
				for (int i = 0; i < _bars.Count; i++)
				{
					int top = 4 + i * rowHeight;
					e.Graphics.DrawString(_bars[i].Key, Font, SystemBrushes.ControlText, 4, top);
					e.Graphics.FillRectangle(SystemBrushes.Highlight, labelWidth, top + 3, (float)(barWidth * _bars[i].Value / 100), rowHeight - 8);
					e.Graphics.DrawString(_bars[i].Value.ToString("0.#", CultureInfo.CurrentCulture) + "%", Font, SystemBrushes.ControlText, labelWidth + barWidth + 4, top);
				}
			}
		}
	}
}
