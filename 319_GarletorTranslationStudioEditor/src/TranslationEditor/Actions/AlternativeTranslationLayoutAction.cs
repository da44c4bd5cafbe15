/*
 * Provides a check-box command that switches the editor view between its translation configuration
 * and its alternative translation configuration, and stores the choice in editor preferences. The
 * action listens to active-document-view changes and to changes of that preference. On the first
 * non-null active view it also subscribes to the editor view's ActiveConfigurationUpdating event,
 * so Enabled is recomputed whenever the configuration changes. Enabled is true only while one of
 * the two translation configurations is active, and Checked is synced from the preference only
 * while the action is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class AlternativeTranslationLayoutActionInfo : IActionMetaData
	{
		public string Id => "AlternativeTranslationLayoutAction";
		public string Text => StringResources.AlternativeTranslationLayout_Name;
		public string TooltipText => StringResources.AlternativeTranslationLayout_Description;
		public Icon Icon => ImageResources.back;

		public ActionSize Size => ActionSize.Normal;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(AlternativeTranslationLayoutAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	internal sealed class AlternativeTranslationLayoutAction : AbstractAction
	{
		private readonly IActiveDocumentViewCondition _condition;

		private readonly IStudioWindow _studioWindow;

		private readonly IEditorPreferences _editorPreferences;

		/// <summary>
		/// Set by CheckInitialization so the ActiveConfigurationUpdating handler is attached only
		/// once.
		/// </summary>
		private bool _initialized;

		public AlternativeTranslationLayoutAction(IStudioWindow studioWindow, IEditorPreferences editorPreferences, IActiveDocumentViewCondition condition)
		{
			Style = ActionStyle.CheckBox;
			Checked = false;
			// Starts disabled until an active document view appears and CheckState runs.
			Enabled = false;

			_studioWindow = studioWindow;
			_editorPreferences = editorPreferences;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			_condition.ActiveDocumentViewChanged += OnActiveDocumentViewChanged;
			_editorPreferences.TranslatableDocumentEditorSettings.DisplayAlternativeTranslationLayoutChanged += OnSettingsDisplayAlternativeTranslationLayoutChanged;
		}

		/// <summary>
		/// Called only from CheckInitialization, once an active document view exists, rather than
		/// from OnInit.
		/// </summary>
		private void Initialize()
		{
			GetEditorView().ActiveConfigurationUpdating += OnActiveConfigurationUpdating;
		}

		public override void Execute()
		{
			// for keyboard shortcut
			if (!Enabled)
			{
				return;
			}

			// The preference is written before the configuration switch. If its change event
			// fires, UpdateChecked finds Checked already equal and changes nothing.
			_editorPreferences.TranslatableDocumentEditorSettings.DisplayAlternativeTranslationLayout.Value = Checked;

			IEditorView editorView = GetEditorView();			
			// Checked true selects the alternative configuration by id and false selects the plain
			// translation one. FirstOrDefault yields null when no configuration has that id.
			editorView.ActiveConfiguration = Checked ?
				editorView.Configurations.FirstOrDefault(c => c.Id == "EditorView_AlternativeTranslationConfiguration") :
				editorView.Configurations.FirstOrDefault(c => c.Id == "EditorView_TranslationConfiguration");
		}

		private IEditorView GetEditorView()
		{
			// The as cast gives null if the view under this key is not an IEditorView.
			return _studioWindow.Views["EditorView"] as IEditorView;
		}

		private void OnSettingsDisplayAlternativeTranslationLayoutChanged(object sender, EventArgs e)
		{ 
			UpdateChecked();
		}

		private void UpdateChecked()
		{
			// as the action can be disabled while editing toggles between true and false
			if (!Enabled)
			{
				return;
			}

			// Assigns only on a real difference, so an unchanged preference does not reassign
			// Checked.
			if (Checked != _editorPreferences.TranslatableDocumentEditorSettings.DisplayAlternativeTranslationLayout)
			{
				Checked = _editorPreferences.TranslatableDocumentEditorSettings.DisplayAlternativeTranslationLayout;
			}
		}

		private void OnActiveConfigurationUpdating(object sender, CancelEventArgs cancelEventArgs)
		{
			CheckState();
		}

		private void OnActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// A null view means no document view is active, so the editor view is neither
			// subscribed to nor queried.
			if (_condition.ActiveView == null)
			{
				return;
			}
			
			CheckInitialization();
			CheckState();	
		}

		private void CheckState()
		{
			// Example: with EditorView_TranslationConfiguration active, Enabled becomes true and
			// UpdateChecked then copies the preference into Checked. With any other id, Enabled
			// becomes false and Checked is left as it was.
			Enabled = IsAlternativeLayoutSupported(GetEditorView().ActiveConfiguration);
			UpdateChecked();
		}

		private bool IsAlternativeLayoutSupported(IDockingViewConfiguration activeConfiguration)
		{			
			return activeConfiguration.Id == "EditorView_TranslationConfiguration" || 
				   activeConfiguration.Id == "EditorView_AlternativeTranslationConfiguration";
		}

		private void CheckInitialization()
		{
			if (!_initialized)
			{
				Initialize();

				_initialized = true;
			}
		}
	}
}
