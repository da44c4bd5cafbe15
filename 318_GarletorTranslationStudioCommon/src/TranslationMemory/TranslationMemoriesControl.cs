/*
 * Shows the translation provider cascade of a project or template as grid rows, one per cascade
 * entry, and keeps the entries and rows in step. Every structural change (add, create, edit, move,
 * remove, upgrade) first changes the entry list and then rebuilds all rows through LoadEntries. A
 * cell edit goes the other way, from the changed row straight into its entry. The cascade used is
 * the providers object's language direction's when it has one, otherwise the project
 * configuration's. Button states are recomputed through the UI strategy after each rebuild, each
 * row activation and each cell change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI;
using Infragistics.Win.UltraWinDataSource;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// The translation memories and other translation providers of a project or template's cascade (of all its
	/// language pairs, or of the one its providers object names), a row each in the cascade's order, with a toolbar
	/// that adds providers (through the providers' user interfaces), creates memories, edits, removes the ticked rows,
	/// imports, exports, upgrades and moves a provider up or down. A row's enabled, lookup, concordance, update and
	/// penalty cells are written to its cascade entry as they change; the caller begins and ends the cascade's edit.
	/// Which buttons are enabled is the UI strategy's rule (DefaultUiStrategy unless the caller gives another). It is
	/// also the new project wizard's translation memories page's control.
	/// </summary>
	public class TranslationMemoriesControl : UserControl, IWizardControl
	{
		/// <summary>
		/// These keys name the grid columns. LoadEntries adds rows as positional arrays, so the
		/// values it passes must stay in the order the columns are added in the constructor.
		/// </summary>
		private const string IsSelectedColumn = "IsSelected";
		private const string EnabledColumn = "Enabled";
		private const string NameColumn = "Name";
		private const string LanguagesColumn = "Languages";
		private const string LookupColumn = "Lookup";
		private const string ConcordanceColumn = "Concordance";
		private const string UpdateColumn = "Update";
		private const string PenaltyColumn = "Penalty";

		private readonly UltraGridWithLabel _grid;
		private readonly ToolStripMenuItem _createFileBasedTmToolStripMenuItem;
		private IProjectProvidersObject _projectProvidersObject;
		private AbstractUiStrategy _uiStrategy;
		private AutoTranslateEnabler _autoTranslateEnabler;
		/// <summary>
		/// True while LoadEntries rebuilds the rows, so the ListChanged handler does not write
		/// half-built rows back into the cascade entries.
		/// </summary>
		private bool _loading;

		public TranslationMemoriesControl()
		{
			AddDropDownButton = new ToolStripDropDownButton("Use") { Name = "AddDropDownButton" };
			// Both create items go through CreateTranslationMemory, which adds the new memory like
			// any other provider.
			_createFileBasedTmToolStripMenuItem = new ToolStripMenuItem(StringResources.FileBasedTM_ProviderName, null, (s, e) => CreateTranslationMemory(false));
			CreateServerbasedTMToolStripMenuItem = new ToolStripMenuItem(StringResources.ServerBasedTM_ProviderName, null, (s, e) => CreateTranslationMemory(true));
			CreateDropDownButton = new ToolStripDropDownButton("Create") { Name = "CreateDropDownButton" };
			CreateDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { _createFileBasedTmToolStripMenuItem, CreateServerbasedTMToolStripMenuItem });
			EditToolStripButton = new ToolStripButton("Settings", null, (s, e) => EditActiveProvider()) { Name = "EditToolStripButton" };
			DeleteToolStripButton = new ToolStripButton("Remove", null, (s, e) => RemoveSelectedRows()) { Name = "DeleteToolStripButton" };
			ImportToolStripButton = new ToolStripButton("Import", null, (s, e) => ImportOrExport(true)) { Name = "ImportToolStripButton" };
			ExportToolStripButton = new ToolStripButton("Export", null, (s, e) => ImportOrExport(false)) { Name = "ExportToolStripButton" };
			UpgradeToolStripButton = new ToolStripButton("Upgrade", null, (s, e) => UpgradeActiveTranslationMemory()) { Name = "UpgradeToolStripButton" };
			// The buttons pass checkOnly false, so they perform the move; passing true only
			// reports whether the move is possible.
			UpToolStripButton = new ToolStripButton("Up", null, (s, e) => MoveProviderRowUpDown(true, false)) { Name = "UpToolStripButton" };
			DownToolStripButton = new ToolStripButton("Down", null, (s, e) => MoveProviderRowUpDown(false, false)) { Name = "DownToolStripButton" };
			var toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
			toolStrip.Items.AddRange(new ToolStripItem[]
			{
				AddDropDownButton, CreateDropDownButton, EditToolStripButton, DeleteToolStripButton, ImportToolStripButton,
				ExportToolStripButton, UpgradeToolStripButton, new ToolStripSeparator(), UpToolStripButton, DownToolStripButton
			});

			SingleLanguageDataSource = new UltraDataSource();
			var columns = SingleLanguageDataSource.Band.Columns;
			// Only the tick column gets a default. It is stored in no entry, and every rebuild
			// resets it to false.
			columns.Add(IsSelectedColumn, typeof(bool)).DefaultValue = false;
			columns.Add(EnabledColumn, typeof(bool));
			columns.Add(NameColumn, typeof(string));
			columns.Add(LanguagesColumn, typeof(string));
			columns.Add(LookupColumn, typeof(bool));
			columns.Add(ConcordanceColumn, typeof(bool));
			columns.Add(UpdateColumn, typeof(bool));
			columns.Add(PenaltyColumn, typeof(int));
			// Only ItemChanged events with a real row index are written back, so the adds and
			// clears of a rebuild do not touch entries. Ticking a row also lands here; that
			// rewrites the same entry values and refreshes the buttons.
			SingleLanguageDataSource.Rows.ListChanged += (s, e) =>
			{
				if (!_loading && e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged && e.NewIndex >= 0)
				{
					WriteRowToEntry(SingleLanguageDataSource.Rows[e.NewIndex]);
					UpdateButtons();
				}
			};

			_grid = new UltraGridWithLabel { Name = "SelectTranslationMemoryGrid", Dock = DockStyle.Fill };
			_grid.SetDataBinding(SingleLanguageDataSource, null);
			// Activating a row changes which provider the toolbar acts on, so the button states
			// are recomputed.
			_grid.AfterRowActivate += (s, e) => UpdateButtons();
			Controls.Add(_grid);
			Controls.Add(toolStrip);
			Size = new System.Drawing.Size(600, 300);
		}

		public ToolStripDropDownButton AddDropDownButton { get; }

		public ToolStripDropDownButton CreateDropDownButton { get; }

		public ToolStripMenuItem CreateServerbasedTMToolStripMenuItem { get; }

		public ToolStripButton EditToolStripButton { get; }

		public ToolStripItem DeleteToolStripButton { get; }

		public ToolStripItem ImportToolStripButton { get; }

		public ToolStripItem ExportToolStripButton { get; }

		public ToolStripItem UpgradeToolStripButton { get; }

		public ToolStripButton UpToolStripButton { get; }

		public ToolStripButton DownToolStripButton { get; }

		/// <summary>The grid of the rows; its active row is the one the toolbar acts on.</summary>
		public UltraGridWithLabel SelectTranslationMemoryGrid => _grid;

		/// <summary>A row per cascade entry (its Tag), in the cascade's order.</summary>
		public UltraDataSource SingleLanguageDataSource { get; }

		/// <summary>
		/// The project or template, the language pair (null for all pairs) and the services the control works with;
		/// setting it lists the cascade's entries and offers the providers' user interfaces in the add menu. The first
		/// machine translation provider added, and the last removed, are told through its event aggregator.
		/// </summary>
		public IProjectProvidersObject ProjectProvidersObject
		{
			get { return _projectProvidersObject; }
			set
			{
				_projectProvidersObject = value;
				// The enabler needs an event aggregator. Without one, adding and removing
				// providers sends no auto-translate signals.
				_autoTranslateEnabler = value?.EventAggregator == null ? null : new AutoTranslateEnabler(value.EventAggregator, SingleLanguageDataSource);
				// The add menu depends on the new object's provider service, so it is rebuilt
				// before the rows are.
				FillAddMenu();
				LoadEntries();
			}
		}

		public IProjectConfiguration ProjectConfiguration => _projectProvidersObject?.ProjectConfiguration;

		public ILanguageDirection LanguageDirection => _projectProvidersObject?.LanguageDirection;

		public bool MultiLanguage => _projectProvidersObject?.MultiLanguage == true;

		public bool OnlyAllowFileBasedTMChanges => _projectProvidersObject?.OnlyAllowFileBasedTMChanges == true;

		public ITranslationProviderService TranslationProviderService => _projectProvidersObject?.TranslationProviderService;

		/// <summary>The rule of the buttons and of the memories that may be added; DefaultUiStrategy when none is set.</summary>
		public AbstractUiStrategy UiStrategy
		{
			// The default strategy is created on first use and then kept; setting a strategy later
			// replaces it and refreshes the buttons.
			get { return _uiStrategy ?? (_uiStrategy = new DefaultUiStrategy(this)); }
			set
			{
				_uiStrategy = value;
				UpdateButtons();
			}
		}

		/// <summary>How many rows are ticked (to be removed together).</summary>
		public int NumberOfSelectedRows => SingleLanguageDataSource.Rows.Cast<UltraDataRow>().Count(row => true.Equals(row[IsSelectedColumn]));

		/// <summary>The cascade entry of the active row; null when no row is active.</summary>
		public object GetActiveRowCascadeEntryItem()
		{
			// The Tag is the entry LoadEntries attached to the row. The result is null when no row
			// is active or the active row has no data row behind it.
			return (_grid.ActiveRow?.ListObject as UltraDataRow)?.Tag;
		}

		public ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem)
		{
			// Returns null when there is no providers object, rather than building a helper over
			// nothing.
			return _projectProvidersObject == null ? null : new ProviderHelper(_projectProvidersObject).GetTranslationProvider(translationProviderItem, false, false);
		}

		/// <summary>Whether the active row's provider serves none of the language pairs the providers object filters on.</summary>
		public bool IsActiveRowFiltered()
		{
			var entry = GetActiveRowCascadeEntryItem() as ProjectCascadeEntryItem;
			// No active row, or a row without an entry, counts as not filtered.
			return entry != null && new ProviderHelper(_projectProvidersObject).CheckIsFiltered(entry.MainTranslationProviderItem);
		}

		/// <summary>The cascade entries listed, in their order.</summary>
		public IList<ProjectCascadeEntryItem> GetEntries()
		{
			return SingleLanguageDataSource.Rows.Cast<UltraDataRow>().Select(row => row.Tag).OfType<ProjectCascadeEntryItem>().ToList();
		}

		/// <summary>
		/// Moves the active row's provider one place up or down in the cascade (and the list); with
		/// <paramref name="checkOnly"/> it only tells whether it can. False when no row is active or it is already first
		/// (last).
		/// </summary>
		public bool MoveProviderRowUpDown(bool up, bool checkOnly)
		{
			var row = _grid.ActiveRow?.ListObject as UltraDataRow;
			var entries = CascadeEntryItems;
			if (row == null || entries == null)
			{
				return false;
			}
			// Rows and entries share one order, so the row index also finds the neighbour to swap
			// with. For example, with rows A, B, C and B active, index is 1 and newIndex is 0 up
			// or 2 down. Moving A up or C down stops here with false.
			int index = SingleLanguageDataSource.Rows.IndexOf(row);
			int newIndex = up ? index - 1 : index + 1;
			if (index < 0 || newIndex < 0 || newIndex >= SingleLanguageDataSource.Rows.Count)
			{
				return false;
			}
			if (checkOnly)
			{
				return true;
			}

			var entry = (ProjectCascadeEntryItem)row.Tag;
			var other = (ProjectCascadeEntryItem)SingleLanguageDataSource.Rows[newIndex].Tag;
			// The entry is removed before its new place is computed, so the neighbour's index is
			// read after the shift. Moving B up in A, B, C: after removal the list is A, C, A is
			// at 0, and B is inserted at 0, giving B, A, C. Moving B down: C is at 1 after
			// removal, B goes to 2, giving A, C, B.
			entries.Remove(entry);
			entries.Insert(entries.IndexOf(other) + (up ? 0 : 1), entry);
			// The rebuild creates new rows, so the moved entry's row is found again by its new
			// index and made active.
			LoadEntries();
			_grid.ActiveRow = _grid.Rows[newIndex];
			UpdateButtons();
			return true;
		}

		/// <summary>
		/// Adds the providers to the cascade, enabled, after the entries it holds: those it already holds are refused
		/// with a message, and file-based memories only as the UI strategy allows.
		/// </summary>
		public void AddTranslationProviders(ITranslationProvider[] providers)
		{
			var entries = CascadeEntryItems;
			if (providers == null || entries == null)
			{
				return;
			}
			// The UI strategy judges all file-based memories as one batch. If it refuses, none of
			// the providers are added, server-based ones included.
			var fileBased = providers.OfType<FileBasedTranslationMemory>().ToList();
			if (fileBased.Count > 0 && !UiStrategy.CanAddFileBasedTms(fileBased))
			{
				return;
			}
			foreach (var provider in providers)
			{
				// Duplicates are found by comparing Uris with ==. Each duplicate is reported and
				// skipped, and the remaining providers are still added.
				if (entries.Any(entry => entry.MainTranslationProviderItem.Uri == provider.Uri))
				{
					GlobalServices.MessageService.ShowInformation(string.Format(StringResources.TranslationMemoriesControl_TmOrTpAlreadyAdded, " ('" + provider.Name + "')"));
					continue;
				}
				// The entry keeps the provider's Uri and serialized state, not the provider object
				// itself.
				var item = new TranslationProviderItem(provider.Uri, provider.SerializeState(), true);
				_autoTranslateEnabler?.SignalIfAutoTranslateShouldBeEnabled(item);
				// Whether the provider implements ITranslationMemory sets two of the new entry's
				// flags, so memories and other providers start with different settings.
				entries.Add(new ProjectCascadeEntryItem(item, new List<ITranslationProviderItem>(), provider is ITranslationMemory, true, provider is ITranslationMemory, 0));
			}
			// One rebuild covers the whole batch; it also runs when every provider was a
			// duplicate.
			LoadEntries();
		}

		/// <summary>The enabled states of the buttons, as the UI strategy rules.</summary>
		public void UpdateButtons()
		{
			// Without a providers object there is nothing for the strategy to judge, so the
			// buttons keep their current states.
			if (_projectProvidersObject != null)
			{
				UiStrategy.UpdateButtons();
			}
		}

		/// <summary>
		/// Null when neither the language direction nor the project configuration gives a cascade.
		/// LoadEntries then shows no rows, and the add, create and move actions return early.
		/// </summary>
		private IList<ProjectCascadeEntryItem> CascadeEntryItems =>
			(LanguageDirection != null ? LanguageDirection.CascadeItem : ProjectConfiguration?.CascadeItem)?.CascadeEntryItems;

		private void LoadEntries()
		{
			_loading = true;
			// Notifications stay suspended until every row is added. The finally block restores
			// them and clears _loading even when resolving a provider throws.
			SingleLanguageDataSource.SuspendBindingNotifications();
			try
			{
				SingleLanguageDataSource.Rows.Clear();
				var displayInfo = _projectProvidersObject == null ? null : new ProviderDisplayInfo(_projectProvidersObject, Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance);
				foreach (var entry in CascadeEntryItems ?? new List<ProjectCascadeEntryItem>())
				{
					var item = entry.MainTranslationProviderItem;
					var provider = _projectProvidersObject == null ? null : new ProviderHelper(_projectProvidersObject).GetTranslationProvider(item, true, false);
					// Each entry's maintenance flag is recomputed from its resolved provider on
					// every rebuild, so an upgrade shows after the next LoadEntries.
					entry.NeedsMaintainance = TranslationMemoryUpgradeUtil.TranslationMemoryRequiresUpgradeOrFGASupportRecommended(provider)
						|| TranslationMemoryUpgradeUtil.TranslationMemoryRequiresReindex(provider);
					// Without display info, or when it gives no name, the row shows the provider's
					// Uri.
					var name = displayInfo?.GetTranslationProviderDisplayInfo(item)?.Name ?? item.Uri.ToString();
					// The directions are joined with ", "; the cell is empty when none are known.
					var languages = string.Join(", ", (displayInfo?.GetLanguageDirections(item) ?? Enumerable.Empty<ILanguageDirection>()).Select(direction => direction.ToString()));
					// The values follow the constructor's column order. IsSelected always starts
					// false, so any rebuild clears all ticks.
					var row = SingleLanguageDataSource.Rows.Add(new object[] { false, item.Enabled, name, languages, entry.PerformNormalSearch, entry.PerformConcordanceSearch, entry.PerformUpdate, entry.Penalty });
					row.Tag = entry;
				}
			}
			finally
			{
				SingleLanguageDataSource.ResumeBindingNotifications();
				_loading = false;
			}
			// The grid shows the "no providers" label only while it has no rows.
			_grid.Label = SingleLanguageDataSource.Rows.Count == 0 ? StringResources.TranslationMemoriesControl_NoTranslationProvidersSpecified_Label : null;
			_grid.Invalidate();
			UpdateButtons();
		}

		private static void WriteRowToEntry(UltraDataRow row)
		{
			if (!(row.Tag is ProjectCascadeEntryItem entry))
			{
				return;
			}
			// Comparing with true.Equals makes a null or non-bool cell read as false. A penalty
			// cell that is not an int is stored as 0.
			entry.MainTranslationProviderItem.Enabled = true.Equals(row[EnabledColumn]);
			entry.PerformNormalSearch = true.Equals(row[LookupColumn]);
			entry.PerformConcordanceSearch = true.Equals(row[ConcordanceColumn]);
			entry.PerformUpdate = true.Equals(row[UpdateColumn]);
			entry.Penalty = row[PenaltyColumn] is int penalty ? penalty : 0;
		}

		private void FillAddMenu()
		{
			AddDropDownButton.DropDownItems.Clear();
			// Adds one menu item per provider user interface the service offers. Null entries are
			// skipped, and with no service the menu stays empty.
			foreach (var factoryUi in TranslationProviderService?.TranslationProviderFactoriesUI ?? Enumerable.Empty<ITranslationProviderWinFormsUI>())
			{
				if (factoryUi == null)
				{
					continue;
				}
				var menuItem = new ToolStripMenuItem(factoryUi.TypeName) { Tag = factoryUi, ToolTipText = factoryUi.TypeDescription };
				// Whatever Browse returns goes straight to AddTranslationProviders, which ignores
				// null, so cancelling the browse adds nothing.
				menuItem.Click += (s, e) => AddTranslationProviders(factoryUi.Browse(FindForm(), GetLanguagePairs(), TranslationProviderService.TranslationProviderCredentialStore));
				AddDropDownButton.DropDownItems.Add(menuItem);
			}
		}

		private LanguagePair[] GetLanguagePairs()
		{
			// A language direction gives exactly one pair. Otherwise every direction of the
			// project configuration is offered, and an empty array is returned when there are
			// none.
			if (LanguageDirection != null)
			{
				return new[] { new LanguagePair(LanguageDirection.SourceLanguage.CultureInfo, LanguageDirection.TargetLanguage.CultureInfo) };
			}
			return (ProjectConfiguration?.LanguageDirections ?? new ILanguageDirection[0])
				.Select(direction => new LanguagePair(direction.SourceLanguage.CultureInfo, direction.TargetLanguage.CultureInfo)).ToArray();
		}

		private void CreateTranslationMemory(bool serverBased)
		{
			var service = _projectProvidersObject?.TranslationMemoryManagementService;
			if (service == null || CascadeEntryItems == null)
			{
				return;
			}
			// The check above guarantees ProjectConfiguration here: with no language direction, a
			// non-null cascade can only have come from it.
			var directions = LanguageDirection != null ? new[] { LanguageDirection } : ProjectConfiguration.LanguageDirections;
			var created = serverBased
				? service.CreateServerBasedTranslationMemory(directions, null, string.Empty)
				: service.CreateTranslationMemory(directions, _projectProvidersObject.AllowOverwrite);
			// When no memory comes back, nothing is added. A created memory still goes through the
			// duplicate and file-based checks of AddTranslationProviders.
			if (created?.TranslationMemory != null)
			{
				AddTranslationProviders(new ITranslationProvider[] { created.TranslationMemory });
			}
		}

		private void EditActiveProvider()
		{
			var entry = GetActiveRowCascadeEntryItem() as ProjectCascadeEntryItem;
			var provider = entry == null ? null : new ProviderHelper(_projectProvidersObject).GetTranslationProvider(entry.MainTranslationProviderItem, true, false);
			var factoryUi = provider == null ? null : TranslationProviderService.GetTranslationProviderFactoryUI(provider);
			// factoryUi is non-null only when both entry and provider are, so the writes below
			// never meet a null entry.
			if (factoryUi != null && factoryUi.Edit(FindForm(), provider, GetLanguagePairs(), TranslationProviderService.TranslationProviderCredentialStore))
			{
				// Only when Edit reports true are the Uri and state copied back into the entry,
				// and the rows rebuilt to show them.
				entry.MainTranslationProviderItem.Uri = provider.Uri;
				entry.MainTranslationProviderItem.State = provider.SerializeState();
				LoadEntries();
			}
		}

		private void RemoveSelectedRows()
		{
			// The ticked rows are removed, not the active row. Nothing happens when none are
			// ticked or the user does not answer Yes.
			var rows = SingleLanguageDataSource.Rows.Cast<UltraDataRow>().Where(row => true.Equals(row[IsSelectedColumn])).ToList();
			if (rows.Count == 0 || GlobalServices.MessageService.AskYesNoQuestion(StringResources.TranslationMemoriesControl_RemoveTranslationMemory) != Buttons.Yes)
			{
				return;
			}
			foreach (var row in rows)
			{
				CascadeEntryItems.Remove((ProjectCascadeEntryItem)row.Tag);
			}
			LoadEntries();
			// Called after the rebuild, once the data source the enabler was given holds only the
			// remaining rows.
			_autoTranslateEnabler?.SignalIfNoMachineTranslationProviders();
		}

		private void ImportOrExport(bool import)
		{
			var entry = GetActiveRowCascadeEntryItem() as ProjectCascadeEntryItem;
			var translationMemory = entry == null ? null : GetTranslationProvider(entry.MainTranslationProviderItem) as ITranslationMemory;
			// Import and export need both a memory and its management object. Any other row,
			// including a provider that is not a memory, makes the action do nothing.
			var managementObject = translationMemory == null ? null : _projectProvidersObject.TranslationMemoryManagementService?.GetTranslationMemoryManagementObject(translationMemory);
			if (managementObject == null)
			{
				return;
			}
			var actions = new TranslationMemoriesControls.ProviderActions.ProviderActions(StudioPlatform.Studio.ActiveWindow);
			if (import)
			{
				actions.Import(managementObject);
			}
			else
			{
				actions.Export(managementObject);
			}
		}

		/// <summary>Upgrades the active row's file-based memory in the memory automation wizard, its log beside the memory.</summary>
		private void UpgradeActiveTranslationMemory()
		{
			var entry = GetActiveRowCascadeEntryItem() as ProjectCascadeEntryItem;
			// Only file-based memories can be upgraded here; the provider is resolved afresh from
			// the entry's item.
			var translationMemory = entry == null ? null : new ProviderHelper(_projectProvidersObject).GetTranslationProvider(entry.MainTranslationProviderItem, true, false) as IFileBasedTranslationMemory;
			if (translationMemory == null)
			{
				return;
			}
			// The log sits beside the memory file with its extension replaced; for example,
			// Main.tm gives Main.upgrade.log. The writer is disposed only after the wizard dialog
			// closes.
			using (var logWriter = new LogWriter(Path.ChangeExtension(translationMemory.FilePath, ".upgrade.log")))
			{
				var pageResources = new PageResources
				{
					WindowTitle = StringResources.TranslationMemoriesControl_UpgradeTranslationMemory,
					WindowIcon = ImageResources.UpgradeTranslationMemory,
					PageTitle = StringResources.TranslationMemoriesControl_UpgradeTranslationMemory,
					PageDescription = StringResources.WizardControl_UpgradeTranslationMemory,
					PageIcon = ImageResources.UpgradeTranslationMemory
				};
				// A single upgrade job for this memory, writing to the same log writer the wizard
				// is given.
				var jobRequests = new List<IJobRequest> { new UpgradeTranslationMemoryJobRequest(translationMemory, logWriter) };
				new TranslationMemoryAutomationWizardFactory(StudioPluginManager.Resolve<IWizardBuilder>(), pageResources, jobRequests, logWriter, _projectProvidersObject.EventAggregator)
					.CreateWizard()
					.ShowDialog();
			}
			// The rows are rebuilt after the wizard, so the entry's maintenance flag is read again
			// from the upgraded memory.
			LoadEntries();
		}
	}
}
