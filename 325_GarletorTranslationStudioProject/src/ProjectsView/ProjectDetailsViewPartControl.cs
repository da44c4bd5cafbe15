/*
 * Each time Project is set, the two-column list is cleared and refilled with one label/value row
 * per project detail. A null project leaves the list empty, so no rows from an earlier project
 * remain. A missing value becomes an empty cell. A date at DateTime.MinValue or DateTime.MaxValue
 * counts as no date and shows blank; other dates are converted to local time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's details part: the project selected (none when none or several are) as rows of a detail and
	/// its value: name, description, status, customer, languages, dates and location.
	/// </summary>
	internal class ProjectDetailsViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _details;
		private IProject _project;

		public ProjectDetailsViewPartControl()
		{
			// Hiding the header and giving both columns empty titles leaves plain pairs: a
			// 150-pixel label column and a 400-pixel value column.
			_details = new ListView { Name = "ProjectDetails", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
			_details.Columns.Add(string.Empty, 150);
			_details.Columns.Add(string.Empty, 400);
			Controls.Add(_details);
		}

		public ListView Details => _details;

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				// The list is rebuilt on every set, even when the same project is set again.
				ShowDetails();
			}
		}

		private void ShowDetails()
		{
			// BeginUpdate and EndUpdate batch the clear and all the Add calls into one repaint.
			_details.BeginUpdate();
			_details.Items.Clear();
			if (_project != null)
			{
				Add(StringResources.ProjectDetail_Name, _project.Name);
				Add(StringResources.ProjectDetails_Description, _project.Description);
				Add(StringResources.ProjectDetails_Status, _project.Status.ToString());
				Add(StringResources.ProjectDetail_Customer, _project.Customer?.Name);
				// The source language shows only when it is non-null and IsValid; otherwise the
				// cell is empty.
				Add(StringResources.ProjectDetails_SourceLanguage, _project.SourceLanguage is { IsValid: true } sourceLanguage ? sourceLanguage.DisplayName : null);
				// A null TargetLanguages gives an empty cell; two languages give "A, B" from their
				// display names.
				Add(StringResources.ProjectDetail_TargetLanguages, string.Join(", ", (_project.TargetLanguages ?? new Garletor.Core.Globalization.Language[0]).Select(language => language.DisplayName)));
				Add(StringResources.ProjectDetails_CreatedAt, FormatDate(_project.CreatedAt));
				Add(StringResources.ProjectDetail_DueBy, FormatDate(_project.DueDate));
				Add(StringResources.ProjectDetails_CompletedAt, FormatDate(_project.CompletedAt));
				Add(StringResources.ProjectDetail_Location, _project.LocalDataFolder);
			}
			_details.EndUpdate();
		}

		private void Add(string detail, string value)
		{
			var item = new ListViewItem(detail);
			// A null value becomes an empty sub-item, so every row still has its second cell.
			item.SubItems.Add(value ?? string.Empty);
			_details.Items.Add(item);
		}

		private static string FormatDate(DateTime date)
		{
			// The "g" format is the current culture's short date plus short time. For example, a
			// due date of DateTime.MaxValue shows blank.
			return date == DateTime.MinValue || date == DateTime.MaxValue ? string.Empty : date.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
		}
	}
}
