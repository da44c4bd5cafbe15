using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using CommonResources = Garletor.TranslationStudio.Common.StringResources;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// The table of the statistics parts: a row for each category (an analysis band, a confirmation level) and the
	/// total, a column for each file or project language shown. A cell is its count in the unit shown (words,
	/// characters or segments), as a number, a percentage of its column's total, or both.
	/// </summary>
	internal class StatisticsTableControl : ListView
	{
		private string[] _columns = new string[0];
		private List<KeyValuePair<string, ICountData[]>> _rows = new List<KeyValuePair<string, ICountData[]>>();
		private DisplayUnit _displayUnit;
		private DisplayFormat _displayFormat;

		public StatisticsTableControl()
		{
			Dock = DockStyle.Fill;
			View = View.Details;
			FullRowSelect = true;
		}

		public DisplayUnit DisplayUnit
		{
			get => _displayUnit;
			set { _displayUnit = value; Fill(); }
		}

		public DisplayFormat DisplayFormat
		{
			get => _displayFormat;
			set { _displayFormat = value; Fill(); }
		}

		/// <summary>
		/// The analysis of each column: perfect, context, repetitions, exact, each fuzzy band (those of the first),
		/// new and locked, then the total.
		/// </summary>
		public void ShowAnalysis(IList<KeyValuePair<string, IAnalysisStatistics>> columns)
		{
			var statistics = columns.Select(column => column.Value).ToArray();
			var bands = statistics.FirstOrDefault(s => s?.Fuzzy != null)?.Fuzzy ?? new IFuzzyCountData[0];
			var rows = new List<KeyValuePair<string, ICountData[]>>
			{
				Row(CommonResources.FileListControl_Perfect, statistics.Select(s => s?.Perfect)),
				Row(CommonResources.FileListControl_InContextExact, statistics.Select(s => s?.InContextExact)),
				Row(CommonResources.FileListControl_Repetitions, statistics.Select(s => s?.Repetitions)),
				Row(CommonResources.FileListControl_Exact, statistics.Select(s => s?.Exact))
			};
			rows.AddRange(bands.Select((band, i) => Row(string.Format(CultureInfo.CurrentCulture, "{0}% - {1}%", band.Band.MinimumMatchValue, band.Band.MaximumMatchValue),
				statistics.Select(s => s?.Fuzzy != null && i < s.Fuzzy.Length ? s.Fuzzy[i] : null))));
			rows.Add(Row(CommonResources.FileListControl_New, statistics.Select(s => s?.New)));
			rows.Add(Row(CommonResources.FileListControl_Locked, statistics.Select(s => s?.Locked)));
			rows.Add(Row(CommonResources.ConfirmationLevelStatistics_Total, statistics.Select(s => s?.Total)));
			Show(columns.Select(column => column.Key).ToArray(), rows);
		}

		/// <summary>
		/// The confirmation statistics of each column: a row for each confirmation level, then the total.
		/// </summary>
		public void ShowConfirmation(IList<KeyValuePair<string, IConfirmationStatistics>> columns)
		{
			var statistics = columns.Select(column => column.Value).ToArray();
			var rows = StatisticsUtil.ConfirmationLevels
				.Select(level => Row(StatisticsUtil.GetConfirmationLevelName(level), statistics.Select(s => s?[level]))).ToList();
			rows.Add(Row(CommonResources.ConfirmationLevelStatistics_Total, statistics.Select(s => s?.Total)));
			Show(columns.Select(column => column.Key).ToArray(), rows);
		}

		private static KeyValuePair<string, ICountData[]> Row(string name, IEnumerable<ICountData> counts)
		{
			return new KeyValuePair<string, ICountData[]>(name, counts.ToArray());
		}

		private void Show(string[] columns, List<KeyValuePair<string, ICountData[]>> rows)
		{
			_columns = columns;
			_rows = rows;
			Fill();
		}

		private void Fill()
		{
			BeginUpdate();
			Items.Clear();
			Columns.Clear();
			Columns.Add(string.Empty, 160);
			foreach (var column in _columns)
			{
				Columns.Add(column, 130, HorizontalAlignment.Right);
			}
			// The total is the last row.
			var totals = _rows.Count == 0 ? null : _rows[_rows.Count - 1].Value;
			foreach (var row in _rows)
			{
				var item = new ListViewItem(row.Key);
				for (var i = 0; i < _columns.Length; i++)
				{
					item.SubItems.Add(StatisticsUtil.FormatCount(row.Value[i], totals[i], _displayUnit, _displayFormat));
				}
				Items.Add(item);
			}
			EndUpdate();
		}
	}
}
