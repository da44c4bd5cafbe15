/*
 * A WinForms control that lists a project configuration's language directions in a two-column list
 * and, when enabled, offers a drop-down of specific cultures with an Add button. Setting
 * ProjectConfiguration hooks its added and removed events, so the list is rebuilt on every change.
 * Activating a row raises GotoLanguageDirection with the direction stored in that row. Add checks
 * that the picked language is not already a target, then raises AddTargetLanguage and leaves the
 * addition to the handler. Disposing clears the configuration, which also unhooks its events.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// Lists the language directions of a project or template; opening one (double click or Enter) raises
	/// <see cref="GotoLanguageDirection"/>. Where <see cref="CanAddTargetLanguages"/> is set, a target language picked
	/// from the list below is offered through <see cref="AddTargetLanguage"/>.
	/// </summary>
	public class ProjectTemplateLanguageDirectionsSettingsPageControl : UserControl
	{
		private readonly IMessageService _messageService;
		/// <summary>
		/// MultiSelect is off, so at most one row is selected and the activate handler can read
		/// SelectedItems[0] as the activated row.
		/// </summary>
		private readonly ListView _directions = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
		/// <summary>
		/// DropDownList lets the user pick only a listed language, never type one.
		/// </summary>
		private readonly ComboBox _targetLanguages = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240, Sorted = true };
		private readonly Button _add = new Button { Text = StringResources.LanguageDirectionsGeneralSettingsPage_Add, AutoSize = true };
		/// <summary>
		/// Hidden until CanAddTargetLanguages is set, so a read-only list is the default.
		/// </summary>
		private readonly FlowLayoutPanel _addPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Visible = false };
		private IProjectConfiguration _projectConfiguration;

		public ProjectTemplateLanguageDirectionsSettingsPageControl(IMessageService messageService)
		{
			_messageService = messageService;
			_directions.Columns.Add(StringResources.LanguageDirectionsGeneralSettingsPage_Source, 200);
			_directions.Columns.Add(StringResources.LanguageDirectionsGeneralSettingsPage_Target, 200);
			// The Tag set in FillDirections holds the ILanguageDirection itself, so the event
			// passes the direction object rather than its display names.
			_directions.ItemActivate += (sender, e) => GotoLanguageDirection?.Invoke(this, new LanguageDirectionEventArgs((ILanguageDirection)_directions.SelectedItems[0].Tag));
			// SpecificCultures leaves out neutral cultures, so "en-US" is offered but plain "en"
			// is not.
			_targetLanguages.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(culture => (object)new Language(culture)).ToArray());
			_add.Click += (sender, e) => OnAdd();
			_addPanel.Controls.AddRange(new Control[] { _targetLanguages, _add });
			// Docking runs in reverse order of addition, so the panel added last takes the bottom
			// first and the list fills the space left above it.
			Controls.Add(_directions);
			Controls.Add(_addPanel);
		}

		/// <summary>
		/// Raised when the user opens a language direction of the list.
		/// </summary>
		public event EventHandler<LanguageDirectionEventArgs> GotoLanguageDirection;

		/// <summary>
		/// Raised with the target language the user adds.
		/// </summary>
		public event Action<Language> AddTargetLanguage;

		public bool CanAddTargetLanguages
		{
			// The panel's visibility is the only state behind this property.
			get { return _addPanel.Visible; }
			set { _addPanel.Visible = value; }
		}

		/// <summary>
		/// The project or template whose language directions are listed; the list follows the directions added and
		/// removed.
		/// </summary>
		public IProjectConfiguration ProjectConfiguration
		{
			get { return _projectConfiguration; }
			set
			{
				// Unhooking the previous configuration first keeps its later changes from
				// refilling this list.
				if (_projectConfiguration != null)
				{
					_projectConfiguration.LanguageDirectionAdded -= OnLanguageDirectionsChanged;
					_projectConfiguration.LanguageDirectionRemoved -= OnLanguageDirectionsChanged;
				}
				_projectConfiguration = value;
				if (_projectConfiguration != null)
				{
					_projectConfiguration.LanguageDirectionAdded += OnLanguageDirectionsChanged;
					_projectConfiguration.LanguageDirectionRemoved += OnLanguageDirectionsChanged;
				}
				// Runs for null as well, which empties the list.
				FillDirections();
			}
		}

		private void OnLanguageDirectionsChanged(object sender, LanguageDirectionEventArgs e)
		{
			FillDirections();
		}

		private void FillDirections()
		{
			_directions.Items.Clear();
			// A null configuration gives an empty array, so the list is only cleared.
			foreach (var languageDirection in _projectConfiguration?.LanguageDirections ?? new ILanguageDirection[0])
			{
				_directions.Items.Add(new ListViewItem(new[] { languageDirection.SourceLanguage.DisplayName, languageDirection.TargetLanguage.DisplayName }) { Tag = languageDirection });
			}
		}

		private void OnAdd()
		{
			var language = _targetLanguages.SelectedItem as Language;
			if (language == null)
			{
				return;
			}
			// Targets are compared with Equals; a language that is already a target shows a
			// warning and the event is not raised.
			if (_projectConfiguration.LanguageDirections.Any(direction => Equals(direction.TargetLanguage, language)))
			{
				_messageService.ShowWarning(string.Format(StringResources.LanguageDirectionsGeneralSettingsPage_AlreadyTarget, language.DisplayName));
				return;
			}
			// The control adds nothing itself; the language directions page's handler may refuse
			// at the licence limit, and an added direction refills the list through
			// LanguageDirectionAdded.
			AddTargetLanguage?.Invoke(language);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Going through the property unhooks the configuration's events before the control
				// is disposed.
				ProjectConfiguration = null;
			}
			base.Dispose(disposing);
		}
	}
}
