using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's confirmation statistics: the segments of each project selected at each confirmation level,
	/// in a table, over the target languages of the scope picked (<see cref="FlagsComboBox"/>: all, or one).
	/// </summary>
	internal class ProjectConfirmationStatisticsViewPartViewPartControl : UserControl, IInternalUIControl
	{
		private readonly StatisticsTableControl _table = new StatisticsTableControl { Name = "ConfirmationStatistics" };
		private IProject[] _projects = new IProject[0];

		public ProjectConfirmationStatisticsViewPartViewPartControl()
		{
			FlagsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
			FlagsComboBox.SelectedIndexChanged += (sender, e) => Fill();
			Controls.Add(_table);
		}

		/// <summary>
		/// The scope: all target languages, or one of the projects' target languages.
		/// </summary>
		public ComboBox FlagsComboBox { get; }

		public IProject[] Projects
		{
			set
			{
				_projects = value ?? new IProject[0];
				var scope = FlagsComboBox.SelectedItem;
				FlagsComboBox.Items.Clear();
				FlagsComboBox.Items.Add(StringResources.AllLanguages);
				FlagsComboBox.Items.AddRange(_projects.SelectMany(project => project.TargetLanguages).Distinct().Cast<object>().ToArray());
				FlagsComboBox.SelectedItem = FlagsComboBox.Items.Contains(scope ?? string.Empty) ? scope : FlagsComboBox.Items[0];
				Fill();
			}
		}

		public DisplayFormat DisplayFormat
		{
			set => _table.DisplayFormat = value;
		}

		public DisplayUnit DisplayValue
		{
			set => _table.DisplayUnit = value;
		}

		/// <summary>
		/// A column for each project: its counts summed over the target languages of the scope.
		/// </summary>
		private void Fill()
		{
			var language = FlagsComboBox.SelectedItem as Language;
			_table.ShowConfirmation(_projects.Select(project => new KeyValuePair<string, IConfirmationStatistics>(project.Name,
				Sum(project.TargetLanguages.Where(target => language == null || target.Equals(language))
					.Select(target => project.GetConfirmationStatistics(project.GetLanguageDirection(target)))))).ToList());
		}

		private static IConfirmationStatistics Sum(IEnumerable<IConfirmationStatistics> statistics)
		{
			var sum = new Garletor.ProjectApi.Implementation.Statistics.ConfirmationStatistics();
			foreach (var languageStatistics in statistics.Where(s => s != null))
			{
				sum.Increment(languageStatistics);
			}
			return sum;
		}
	}
}
