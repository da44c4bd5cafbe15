/*
 * Test doubles that let the platform's container run without a user interface or a subscription.
 * NoSubscription answers every licence query with no, null or a state of NotAvailable.
 * RecordingUIFactory is the UI factory the container gets. It builds only two things, a
 * RecordingCommandBarAction for an action and a RecordingContextMenu for a menu id, and throws
 * NotSupportedException for every other element. RecordingContextMenu keeps whatever is inserted
 * into it so a test can read its Items afterwards, and the action item passes Execute straight to
 * its action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Platform.Tests
{
    /// <summary>
    /// A user without a subscription.
    /// </summary>
    internal class NoSubscription : ISubscriptionLicense
    {
        /// <summary>
        /// Every flag reports none: no subscription, no service connection and no plan.
        /// </summary>
        public bool HasSubscription => false;
        public string AvailableSubscriptionDisplayName => null;
        public string ActiveSubscriptionDisplayName => null;
        public string SubscriptionAccountName => null;
        public bool CanConnectToService => false;
        public bool IsActive => false;
        public bool IsFreelance => false;
        public bool IsProfessional => false;
        /// <summary>
        /// Both limits are null rather than a number.
        /// </summary>
        public int? MaxTargetLanguages => null;
        public int? MaxTranslationUnits => null;
        /// <summary>
        /// No feature counts as active, whatever its name.
        /// </summary>
        public bool IsFeatureActive(string feature) => false;
        /// <summary>
        /// Interactive activation is not supported and fails at once. Silent activation and
        /// deactivation below complete straight away and do nothing.
        /// </summary>
        public Task<IActivationResult> ActivateAsync() => throw new NotSupportedException();
        public Task ActivateSilentAsync() => Task.CompletedTask;
        public bool CanActivate() => false;
        public Task DeactivateAsync(bool keepGracePeriod) => Task.CompletedTask;
        /// <summary>
        /// The subscription is neither expired nor invalid; its state below is NotAvailable
        /// instead.
        /// </summary>
        public bool IsExpired() => false;
        public bool IsInvalid() => false;
        public void RemoveLocalSubscription(bool keepGracePeriod) { }
        public SubscriptionState GetState() => SubscriptionState.NotAvailable;
    }

    /// <summary>
    /// A context menu that keeps the items put into it.
    /// </summary>
    internal class RecordingContextMenu : IContextMenu
    {
        /// <summary>
        /// This is the list behind Items. Insert writes into it, and the command bar registry test
        /// reads the inserted items back through Items.
        /// </summary>
        private readonly List<ICommandBarItem> _items = new List<ICommandBarItem>();

        /// <summary>
        /// The id is fixed at construction, and the command bar registry test matches it against
        /// the ContextMenuLocation that CountingAction names.
        /// </summary>
        public RecordingContextMenu(string id)
        {
            Id = id;
            Items = new CommandBarItemCollection(_items);
        }

        public string Id { get; }
        public CommandBarItemCollection Items { get; }
        /// <summary>
        /// Insert is the only way items get in, because the Add, AddRange, InsertBefore and
        /// InsertAfter forms below all throw.
        /// </summary>
        public void Insert(int index, ICommandBarItem item) => _items.Insert(index, item);
        /// <summary>
        /// A lookup by path never finds anything.
        /// </summary>
        public ICommandBarItem FindByPath(string itemPath) => null;
        /// <summary>
        /// These events accept handlers but never raise them.
        /// </summary>
        public event EventHandler<CommandBarItemEventArgs> ItemAdded { add { } remove { } }
        public event EventHandler<CommandBarItemEventArgs> ItemRemoved { add { } remove { } }
        public event Garletor.Desktop.Platform.CommandBars.CancelEventHandler<ContextMenuShowingEventArgs> Showing { add { } remove { } }
        /// <summary>
        /// Name, Description and SourceControl are plain settable properties that nothing in this
        /// double reads.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        public Control SourceControl { get; set; }
        /// <summary>
        /// The menu never reports that an update is needed, and MarkUpdateRequired and
        /// UpdateCommandBar below do nothing.
        /// </summary>
        public bool UpdateRequired => false;
        /// <summary>
        /// Lookups by id and by ribbon path are not supported and throw.
        /// </summary>
        public ICommandBarItem this[string itemId] => throw new NotSupportedException();
        public IRibbonTab FindRibbonTabByPath(string path) => throw new NotSupportedException();
        public IRibbonGroup FindRibbonGroupByPath(string path) => throw new NotSupportedException();
        public void MarkUpdateRequired() { }
        /// <summary>
        /// Every form of adding, removing or clearing other than Insert throws
        /// NotSupportedException, so a caller that needs one fails at once instead of losing items.
        /// </summary>
        public ICommandBarAction Add(string actionId) => throw new NotSupportedException();
        public ICommandBarAction InsertBefore(string itemId, string actionId) => throw new NotSupportedException();
        public ICommandBarAction InsertAfter(string itemId, string actionId) => throw new NotSupportedException();
        public ICommandBarAction Add(IDynamicAction action) => throw new NotSupportedException();
        public ICommandBarAction Insert(int index, IDynamicAction action) => throw new NotSupportedException();
        public void AddRange(ICommandBarItem[] items) => throw new NotSupportedException();
        public void RemoveAt(int index) => throw new NotSupportedException();
        public void Add(ICommandBarItem item) => throw new NotSupportedException();
        public void InsertBefore(string itemId, ICommandBarItem item) => throw new NotSupportedException();
        public void InsertAfter(string itemId, ICommandBarItem item) => throw new NotSupportedException();
        public void Remove(string itemId) => throw new NotSupportedException();
        public void Remove(ICommandBarItem item) => throw new NotSupportedException();
        public void Clear() => throw new NotSupportedException();
        public void UpdateCommandBar(bool force = false) { }
        public ICommandBarAction CreateCommandBarAction(string actionId) => throw new NotSupportedException();
        public ICommandBarAction CreateCommandBarAction(IDynamicAction action) => throw new NotSupportedException();
        /// <summary>
        /// Showing the menu does nothing, at any point.
        /// </summary>
        public void Show() { }
        public void Show(Point screenPoint) { }
    }

    /// <summary>
    /// A command bar item for an action.
    /// </summary>
    internal class RecordingCommandBarAction : ICommandBarAction
    {
        /// <summary>
        /// Wraps one action. The item's Id is the action's own Id, read on each access.
        /// </summary>
        public RecordingCommandBarAction(IAction action)
        {
            Action = action;
        }

        public IAction Action { get; }
        public string Id => Action.Id;
        /// <summary>
        /// Handlers are accepted, but Executed is never raised, even when Execute runs.
        /// </summary>
        public event EventHandler Executed { add { } remove { } }
        public bool ShowText { get; set; }
        public string Text { get; set; }
        public bool ShowIcon { get; set; }
        /// <summary>
        /// These are stored values only; setting Enabled or Visible here does not touch the action.
        /// </summary>
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Parent, CustomizationType and IsCustomItem start unset and are only stored.
        /// </summary>
        public ICommandBar Parent { get; set; }
        public CustomizationType? CustomizationType { get; set; }
        public bool? IsCustomItem { get; set; }
        /// <summary>
        /// Running the item runs the action directly.
        /// </summary>
        public void Execute() => Action.Execute();
        /// <summary>
        /// No native item is created, and disposing releases nothing.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index) { }
        public void Dispose() { }
    }

    /// <summary>
    /// Makes command bar items for actions; the platform's tests need no other piece of user
    /// interface.
    /// </summary>
    internal class RecordingUIFactory : IInternalUIFactory
    {
        /// <summary>
        /// The window is ignored, and each call returns a new item for the action.
        /// </summary>
        public ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action) => new RecordingCommandBarAction(action);
        /// <summary>
        /// Settings, dialog, menu, ribbon and status bar elements are not supported and throw
        /// NotSupportedException.
        /// </summary>
        public ISettingsDialogForm CreateSettingsDialogForm() => throw new NotSupportedException();
        public ISettingsControlUI CreateSettingsControlUI() => throw new NotSupportedException();
        public IJobProgressDialog CreateJobProgressDialog() => throw new NotSupportedException();
        public IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon = null) => throw new NotSupportedException();
        public IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text) => throw new NotSupportedException();
        public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text) => throw new NotSupportedException();
        public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action) => throw new NotSupportedException();
        public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string actionId, string[] actionIds) => throw new NotSupportedException();
        public ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window, string id, string[] actions) => throw new NotSupportedException();
        public ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties) => throw new NotSupportedException();
        public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, string actionId, string[] actionIds) => throw new NotSupportedException();
        public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action) => throw new NotSupportedException();
        public ICommandBarControl CreateCommandBarControl(string id, string name, Control control) => throw new NotSupportedException();
        public ICommandBarLabel CreateCommandBarLabel(string id) => throw new NotSupportedException();
        public ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id) => throw new NotSupportedException();
        public ICommandBarPopupGallery CreateCommandBarPopupGallery(string id, string text) => throw new NotSupportedException();
        public ICommandBarSeparator CreateCommandBarSeparator(string id) => throw new NotSupportedException();
        /// <summary>
        /// Only the id is kept. The window and source control are dropped, so the menu's
        /// SourceControl starts as null.
        /// </summary>
        public IContextMenu CreateContextMenu(IStudioWindow studioWindow, string id, Control sourceControl) => new RecordingContextMenu(id);
        public IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog(IHelpService helpService) => throw new NotSupportedException();
        public Garletor.Desktop.Platform.CommandBars.ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, Icon icon) => throw new NotSupportedException();
        public ISelectViewPartDialog CreateSelectViewPartDialog(IEnumerable<IViewPart> viewParts) => throw new NotSupportedException();
        public ISettingsPage CreateBlankSettingsPage() => throw new NotSupportedException();
        public IWinFormsDialog CreateCustomizeRibbonDialog(IStudioWindow window, ICommandBarRegistry commandBarRegistry, IUserSettingsService userSettingsService, ActionOrigin origin) => throw new NotSupportedException();
        public IStatusProgressBar CreateProgressBar(string id, string name) => throw new NotSupportedException();
        public ICommandBarLabel CreateStatusBarLabel(string id) => throw new NotSupportedException();
        public ICommandBarControl CreateStatusBarCommnadControl(string id, string name, Control control) => throw new NotSupportedException();
        public ICommandBarItem CreateBackStageControlItem(string id, string name, Control control) => throw new NotSupportedException();
        public Control CreateAccountMenuPageControl() => throw new NotSupportedException();
        /// <summary>
        /// Docking view content controls also throw, like every member of this factory except the
        /// two that build recording types.
        /// </summary>
        public IDockingViewContentControl CreateDockingViewContentControl() => throw new NotSupportedException();
        public IDockingViewContentControlEx CreateDockingViewContentControlEx() => throw new NotSupportedException();
    }
}
