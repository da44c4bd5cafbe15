/*
 * Provides a translation memory view part for the editor view, marked with the
 * NewTranslationResultsView feature toggle and several docking layouts. The constructor adds
 * forwarding handlers to the view model's delegate properties, and each handler re-raises the
 * matching public event of this view part. GetControl creates the WPF view once and binds it to
 * the same view model through DataContext, so the view and the forwarded events share one view
 * model instance. OnInit keeps no state.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

// The default layout docks the part at the top. The review and sign-off configurations dock it at
// the bottom after the messages view part, and the alternative translation configuration docks it
// at the bottom in a new group under a document-style parent.
[ViewPart(Id = "EditorView.NewTranslationMemoryViewPart", Name = "TranslationMemoryViewPart_Name", Description = "TranslationMemoryViewPart_Description", Icon = "TranslationMemoryViewPart_Icon", TargetViewId = "EditorView")]
[FeatureToggle("NewTranslationResultsView")]
[DockingViewPartOptions(ToolBarLocation = DockingViewPartToolBarLocation.Top)]
[DockingViewPartLayout(PreferredGroupStyle = DockingGroupStyle.Tabbed, PreferredLocation = DockedLocation.DockedTop, PreferredHeight = 250, PreferredWidth = 500, MinimumWidth = 200, MinimumHeight = 150)]
[DockingViewPartLayout(PreferredGroupStyle = DockingGroupStyle.Tabbed, PreferredLocation = DockedLocation.DockedBottom, InsertAfter = "EditorView.MessagesViewPart", TargetConfigurationId = "EditorView_ReviewConfiguration", PreferredHeight = 250, PreferredWidth = 500, MinimumWidth = 200, MinimumHeight = 150)]
[DockingViewPartLayout(PreferredGroupStyle = DockingGroupStyle.Tabbed, PreferredLocation = DockedLocation.DockedBottom, InsertAfter = "EditorView.MessagesViewPart", TargetConfigurationId = "EditorView_SignOffConfiguration", PreferredHeight = 250, PreferredWidth = 500, MinimumWidth = 200, MinimumHeight = 150)]
[DockingViewPartLayout(PreferredGroupStyle = DockingGroupStyle.Tabbed, PreferredLocation = DockedLocation.DockedBottom, ParentGroupStyle = DockingGroupStyle.Document, CreateNewGroup = true, TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration", PreferredHeight = 250, PreferredWidth = 500, MinimumWidth = 200, MinimumHeight = 150)]
internal partial class NewTranslationMemoryViewPart : AbstractViewPart, ITranslationMemoryWindow, IAbstractTranslationMemorySearchResultsWindow
{
	// Null until the first GetControl call creates it.
	private NewTranslationMemoryViewPartView _translationMemoryViewPartView;

	// Created once in the constructor and later handed to the view as its DataContext.
	private readonly NewTranslationMemoryViewPartViewModel _translationMemoryViewPartViewModel;

	public event EventHandler CurrentSearchResultChanged;

	public event EventHandler CurrentSearchResultComponentChanged;

	public event EventHandler SelectionChanged;

	public event EventHandler SourceSelectionChanged;

	public event EventHandler TargetSelectionChanged;

	public NewTranslationMemoryViewPart()
	{
		_translationMemoryViewPartViewModel = new NewTranslationMemoryViewPartViewModel();
		// Delegate.Combine keeps any handlers already on the property and adds the forwarder; when
		// the property is still null it returns the forwarder alone.
		_translationMemoryViewPartViewModel.CurrentSearchResultChanged = (EventHandler)Delegate.Combine(_translationMemoryViewPartViewModel.CurrentSearchResultChanged, new EventHandler(_control_CurrentSearchResultChanged));
		_translationMemoryViewPartViewModel.CurrentSearchResultComponentChanged = (Action<object, EventArgs>)Delegate.Combine(_translationMemoryViewPartViewModel.CurrentSearchResultComponentChanged, new Action<object, EventArgs>(_control_CurrentSearchResultComponentChanged));
		_translationMemoryViewPartViewModel.SelectionChanged = (EventHandler)Delegate.Combine(_translationMemoryViewPartViewModel.SelectionChanged, new EventHandler(_control_SelectionChanged));
		_translationMemoryViewPartViewModel.SourceSelectionChanged = (Action<object, EventArgs>)Delegate.Combine(_translationMemoryViewPartViewModel.SourceSelectionChanged, new Action<object, EventArgs>(_control_SourceSelectionChanged));
		_translationMemoryViewPartViewModel.TargetSelectionChanged = (Action<object, EventArgs>)Delegate.Combine(_translationMemoryViewPartViewModel.TargetSelectionChanged, new Action<object, EventArgs>(_control_TargetSelectionChanged));
	}

	// The site and settings are ignored, so nothing else in this class depends on initialisation
	// having run.
	protected override void OnInit(IViewPartSite site, ISettingsGroup settings)
	{
	}

	// Returns the same view instance on every call, building it lazily so no WPF control exists
	// until the host asks for one.
	public override IInternalUIControl GetControl()
	{
		if (_translationMemoryViewPartView == null)
		{
			_translationMemoryViewPartView = new NewTranslationMemoryViewPartView
			{
				DataContext = _translationMemoryViewPartViewModel
			};
		}
		return _translationMemoryViewPartView;
	}

	// Forwarders drop the original sender and args, so subscribers always get this view part as
	// sender and EventArgs.Empty; nothing is raised when there are no subscribers.
	private void _control_CurrentSearchResultChanged(object sender, EventArgs e)
	{
		this.CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
	}

	private void _control_SelectionChanged(object sender, EventArgs e)
	{
		this.SelectionChanged?.Invoke(this, EventArgs.Empty);
	}

	private void _control_SourceSelectionChanged(object sender, EventArgs e)
	{
		this.SourceSelectionChanged?.Invoke(this, EventArgs.Empty);
	}

	private void _control_TargetSelectionChanged(object sender, EventArgs e)
	{
		this.TargetSelectionChanged?.Invoke(this, EventArgs.Empty);
	}

	private void _control_CurrentSearchResultComponentChanged(object sender, EventArgs e)
	{
		this.CurrentSearchResultComponentChanged?.Invoke(this, EventArgs.Empty);
	}
}
