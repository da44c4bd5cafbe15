/*
 * Lets the user pick one source language in a combo box and move target languages between an
 * available list and a selected list. Hosted flag controls handle the display, and a
 * FlagsSelection model holds which flags are available and which are selected. Each add or remove
 * first raises a cancelable event for each flag, then updates the model, the _added and _removed
 * logs and the button states, and raises the matching completed event. Source changes pass through
 * the same veto step, and a vetoed change puts the combo back to the last accepted language. The
 * Allow properties gate the buttons, except that a move the user made can still be undone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.Platform.UI.FlagsControls;

// ReSharper disable once CheckNamespace
namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	public class LanguageDirectionsControl : UserControl, IWizardControl
	{
		/// <summary>
		/// This is the model both list boxes display. SetupFlagsListsBindings assigns its Available
		/// and Selected collections as their Flags.
		/// </summary>
		private readonly FlagsSelection _flagsSelection;
		/// <summary>
		/// The last source language that passed the Changing check. It starts as the first
		/// available flag's language.
		/// </summary>
		private Language _currentSourceLanguage;
		/// <summary>
		/// This is true only while a vetoed source change is being reset, so that any
		/// SelectionChanged raised by the reset is ignored instead of asking handlers again.
		/// </summary>
		private bool _isResettingSourceLanguage;

		public LanguageDirectionsControl(): this(new RecentlyUsedLanguages(""))
		{}

		public LanguageDirectionsControl(RecentlyUsedLanguages recentlyUsedLanguages)
		{
			InitializeComponent();

			// One SupportedFlagsList feeds both the model and the source combo, so the combo and
			// the available list start from the same flags.
			var supportedFlags = new SupportedFlagsList(recentlyUsedLanguages);
			_flagsSelection = new FlagsSelection(supportedFlags);
			_flagsComboBoxSource.IsGroupingEnabled = true;
			_flagsComboBoxSource.Flags = supportedFlags.ToList();
			_flagsComboBoxSourceHost.AutoSize = true;
			_flagsComboBoxSourceHost.Child = _flagsComboBoxSource;
			// The preselection happens before the SelectionChanged handler is attached, so it
			// raises no Changing or Changed event. With no flags it is null.
			_flagsComboBoxSource.SelectedFlag = _flagsSelection.Available.FirstOrDefault();
			_flagsComboBoxSource.SelectionChanged += flagsComboBoxSource_SelectedChanged;
			_flagsListBoxAvailableHost.Child = _flagsListBoxAvailable;
			_flagsListBoxSelectedHost.Child = _flagsListBoxSelected;
			_flagsListBoxAvailable.IsGroupingEnabled = true;
			_flagsListBoxAvailable.SelectionChanged += _flagsListBoxAvailable_SelectionChanged;
			_flagsListBoxAvailable.FlagDoubleClick += _flagsListBoxAvailable_FlagDoubleClick;
			_flagsListBoxSelected.SelectionChanged += _flagsListBoxSelected_SelectionChanged;
			_flagsListBoxSelected.FlagDoubleClick += _flagsListBoxSelected_FlagDoubleClick;
			SetupFlagsListsBindings();

			// With no available flags, _currentSourceLanguage stays null.
			if (_flagsSelection.Available.Any())
				_currentSourceLanguage = new Language(_flagsSelection.Available.First().IsoCode);
		}

		/// <summary>
		/// Each Changing or -ing event is cancelable and is raised before its change. The matching
		/// completed event follows only for changes that no handler cancelled.
		/// </summary>
		public event CancelEventHandler<LanguageCancelEventArgs> SelectedSourceLanguageChanging;
		public event EventHandler<LanguageEventArgs> SelectedSourceLanguageChanged;
		public event CancelEventHandler<LanguageCancelEventArgs> SelectingTargetLanguage;
		public event EventHandler<LanguageEventArgs> TargetLanguageSelected;
		public event CancelEventHandler<LanguageCancelEventArgs> DeselectingTargetLanguage;
		public event EventHandler<LanguageEventArgs> TargetLanguageDeselected;

		public Language SelectedSourceLanguage
		{
			get
			{
				// Each read builds a new Language from the selected flag's IsoCode.
				return new Language(_flagsComboBoxSource.SelectedFlag.IsoCode);
			}
			set
			{
				_flagsComboBoxSource.SelectedFlag = new Flag(value);
			}
		}

		public Language[] SelectedTargetLanguages
		{
			get
			{
				return GetSelectedTargetLanguages();
			}
			// Replaces the whole selection without raising any target events and without touching
			// _added or _removed, so those logs record only moves made through the buttons.
			set
			{
				Validation.NotNull(value, "value");
				_flagsSelection.DeselectAll();
				_flagsSelection.Select(value.Select(l => new Flag(l)));
				UpdateButtons();
			}
		}

		private Language[] GetSelectedTargetLanguages()
		{
			return _flagsSelection.Selected.Select(f => new Language(f.IsoCode)).ToArray();
		}

		private bool _allowChangeSourceLanguage = true;
		public bool AllowChangeSourceLanguage
		{
			get
			{
				return _allowChangeSourceLanguage;
			}
			set
			{
				_allowChangeSourceLanguage = value;
				// This only disables the combo. Setting SelectedSourceLanguage in code still
				// changes it.
				_flagsComboBoxSource.IsEnabled = value;
			}
		}

		private bool _allowAddTargetLanguage = true;
		public bool AllowAddTargetLanguage
		{
			get
			{
				return _allowAddTargetLanguage;
			}
			set
			{
				_allowAddTargetLanguage = value;
				// Button states are recomputed at once, so the new rule takes effect without
				// waiting for a selection change.
				UpdateButtons();
			}
		}

		private bool _allowRemoveTargetLanguage = true;
		public bool AllowRemoveTargetLanguage
		{
			get
			{
				return _allowRemoveTargetLanguage;
			}
			set
			{
				_allowRemoveTargetLanguage = value;
				UpdateButtons();
			}
		}

		private void UpdateButtons()
		{
			_buttonAdd.Enabled = IsAddEnabled;
			_buttonRemove.Enabled = IsRemoveEnabled;
			// Remove All has no undo exception. It needs at least one selected language and
			// AllowRemoveTargetLanguage.
			_buttonRemoveAll.Enabled = _flagsSelection.Selected.Any() && AllowRemoveTargetLanguage;
		}

		private bool IsAddEnabled
		{
			get
			{
				var existingFlags = _flagsListBoxAvailable.SelectedFlags.ToList();
				var anySelected = existingFlags.Any();
				// Add is enabled when something is highlighted in the available list and either
				// adding is allowed or every highlighted flag was removed earlier, so a removal
				// can be undone even when adding is off. For example, with AllowAddTargetLanguage
				// false, removing French and then highlighting it enables Add. Highlighting French
				// together with a never-removed German does not.
				return anySelected && (AllowAddTargetLanguage || existingFlags.All(f => _removed.Contains(f)));
			}
		}

		private bool IsRemoveEnabled
		{
			get
			{
				var existingFlags = _flagsListBoxSelected.SelectedFlags.ToList();
				var anySelected = existingFlags.Any();
				// This mirrors IsAddEnabled. With removing off, only flags added earlier through
				// this control can be taken back out.
				return anySelected && (AllowRemoveTargetLanguage || existingFlags.All(f => _added.Contains(f)));
			}
		}

		private void SetupFlagsListsBindings()
		{
			_flagsListBoxAvailable.Flags = _flagsSelection.Available;
			_flagsListBoxSelected.Flags = _flagsSelection.Selected;
		}
		private void flagsComboBoxSource_SelectedChanged(object sender, EventArgs e)
		{
			if (_isResettingSourceLanguage)
				return;

			// Handlers see the new language before _currentSourceLanguage changes. After a veto,
			// the combo is set back while the guard is up.
			if (!OnSelectedSourceLanguageChanging(SelectedSourceLanguage))
			{
				_isResettingSourceLanguage = true;
				// The last accepted language, so a veto returns the combo to it.
				SelectedSourceLanguage = _currentSourceLanguage;
				_isResettingSourceLanguage = false;
			}
			else
			{
				_currentSourceLanguage = SelectedSourceLanguage;
			}

			// This runs on both paths. After a veto, the model's Source is the restored flag, and
			// SelectedSourceLanguageChanged is still raised with the restored language.
			_flagsSelection.Source = _flagsComboBoxSource.SelectedFlag;
			OnSelectedSourceLanguageChanged();
		}

		/// <summary>
		/// These logs record user moves. Each Select or Deselect adds the flag to one list and
		/// removes one occurrence of it from the other.
		/// </summary>
		private readonly List<IFlag> _added = new List<IFlag>();
		private readonly List<IFlag> _removed = new List<IFlag>();
		private readonly FlagsComboBoxControl _flagsComboBoxSource = new FlagsComboBoxControl();
		private readonly FlagsListBoxControl _flagsListBoxAvailable = new FlagsListBoxControl();
		private readonly FlagsListBoxControl _flagsListBoxSelected = new FlagsListBoxControl();

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// Each highlighted flag is offered to SelectingTargetLanguage. ToList runs every veto
			// check before any flag is moved, and only flags that no handler cancelled are
			// selected.
			Select(_flagsListBoxAvailable.SelectedFlags.Where(f => OnSelectingTargetLanguage(new Language(f.IsoCode))).ToList());
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Removing works like adding: every highlighted flag is checked before any is moved,
			// and vetoed flags stay selected.
			Deselect(_flagsListBoxSelected.SelectedFlags.Where(f => OnDeselectingTargetLanguage(new Language(f.IsoCode))).ToList());
		}

		private void buttonRemoveAll_Click(object sender, EventArgs e)
		{
			// Raises DeselectingTargetLanguage for each flag, so handlers can veto single removals.
			Deselect(_flagsSelection.Selected.Where(f => OnDeselectingTargetLanguage(new Language(f.IsoCode))).ToList());
		}

		private void Select(List<IFlag> toSelect)
		{
			toSelect.ForEach(Select);
			// The moved flags stay highlighted in the selected list while the available list's
			// highlight is cleared, so Remove can take them straight back.
			_flagsListBoxSelected.SelectedFlags = toSelect;
			_flagsListBoxAvailable.SelectedFlags = Enumerable.Empty<IFlag>();
			UpdateButtons();
		}

		private void Select(IFlag selected)
		{
			_flagsSelection.Select(selected);
			_added.Add(selected);
			_removed.Remove(selected);
			// The Selected event is raised for each flag, after the model and both logs are
			// already updated.
			OnTargetLanguageSelected(new Language(selected.IsoCode));
		}

		private void Deselect(List<IFlag> toDeselect)
		{
			toDeselect.ForEach(Deselect);
			// The flags just removed become the highlight in the available list, so Add can
			// restore them right away.
			_flagsListBoxAvailable.SelectedFlags = toDeselect;
			_flagsListBoxSelected.SelectedFlags = Enumerable.Empty<Flag>();
			UpdateButtons();
		}

		private void Deselect(IFlag deselected)
		{
			_flagsSelection.Deselect(deselected);
			_added.Remove(deselected);
			_removed.Add(deselected);
			OnTargetLanguageDeselected(new Language(deselected.IsoCode));
		}

		private void _flagsListBoxSelected_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void _flagsListBoxAvailable_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void _flagsListBoxAvailable_Resize(object sender, EventArgs e)
		{
			// Keeps the source combo as wide as the available list. The host width is in device
			// pixels, so it is divided by the DPI scaling factor: at 150% scaling, a 300-pixel
			// host gives a width of 200.
			_flagsComboBoxSource.Width = (int)Math.Round(_flagsListBoxAvailableHost.Width / DpiAwareUtil.GetDpiScalingFactor().Width);
		}

		private void _flagsListBoxAvailable_FlagDoubleClick(object sender, EventArgs e)
		{
			// Double-click obeys the same rule as the Add button, so it cannot add a flag while
			// Add is disabled.
			if (IsAddEnabled)
			{
				buttonAdd_Click(sender, e);
			}
		}

		private void _flagsListBoxSelected_FlagDoubleClick(object sender, EventArgs e)
		{
			if (IsRemoveEnabled)
			{
				buttonRemove_Click(sender, e);
			}
		}

		protected virtual bool OnSelectedSourceLanguageChanging(Language newSourceLanguage)
		{
			// A local copy keeps the delegate from changing between the null check and the call.
			// With no subscribers, the change is accepted.
			var selectedSourceLanguageChanging = SelectedSourceLanguageChanging;
			if (selectedSourceLanguageChanging == null)
				return true;

			var eventArgs = new LanguageCancelEventArgs(newSourceLanguage);
			// All subscribers share one args object, so Cancel set by any handler stays set unless
			// a later handler clears it.
			selectedSourceLanguageChanging(this, eventArgs);
			return !eventArgs.Cancel;
		}

		protected virtual void OnSelectedSourceLanguageChanged()
		{
			SelectedSourceLanguageChanged?.Invoke(this, new LanguageEventArgs(SelectedSourceLanguage));
		}

		protected virtual bool OnSelectingTargetLanguage(Language newTargetLanguage)
		{
			// This works the same way as OnSelectedSourceLanguageChanging, once for each target
			// flag being added.
			var selectingTargetLanguage = SelectingTargetLanguage;
			if (selectingTargetLanguage == null)
				return true;

			var eventArgs = new LanguageCancelEventArgs(newTargetLanguage);
			selectingTargetLanguage(this, eventArgs);
			return !eventArgs.Cancel;
		}

		protected virtual void OnTargetLanguageSelected(Language newTargetLanguage)
		{
			TargetLanguageSelected?.Invoke(this, new LanguageEventArgs(newTargetLanguage));
		}

		protected virtual bool OnDeselectingTargetLanguage(Language deselectedTargetLanguage)
		{
			// This works the same way for each target flag being removed. Returning false keeps
			// that flag selected.
			var deselectingTargetLanguage = DeselectingTargetLanguage;
			if (deselectingTargetLanguage == null)
				return true;

			var eventArgs = new LanguageCancelEventArgs(deselectedTargetLanguage);
			deselectingTargetLanguage(this, eventArgs);
			return !eventArgs.Cancel;
		}

		protected virtual void OnTargetLanguageDeselected(Language deselectedTargetLanguage)
		{
			TargetLanguageDeselected?.Invoke(this, new LanguageEventArgs(deselectedTargetLanguage));
		}

		/// <summary>
		/// Detaches the handlers the constructor attached to the hosted flag controls before
		/// disposing designer components and the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_flagsComboBoxSource != null)
				{
					_flagsComboBoxSource.SelectionChanged -= flagsComboBoxSource_SelectedChanged;
				}
				if (_flagsListBoxAvailable != null)
				{
					_flagsListBoxAvailable.SelectionChanged -= _flagsListBoxAvailable_SelectionChanged;
					_flagsListBoxAvailable.FlagDoubleClick -= _flagsListBoxAvailable_FlagDoubleClick;
					_flagsListBoxSelected.SelectionChanged -= _flagsListBoxSelected_SelectionChanged;
					_flagsListBoxSelected.FlagDoubleClick -= _flagsListBoxSelected_FlagDoubleClick;
				}

			}
			components?.Dispose();
			base.Dispose(disposing);
		}

        #region Windows Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _groupBoxTargets;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _buttonRemoveAll;
        private System.Windows.Forms.Button _buttonRemove;
        private System.Windows.Forms.Button _buttonAdd;
        /// <summary>
        /// The designer sets the three ElementHost children to null. The constructor then assigns
        /// the flag controls as their Child.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost _flagsListBoxAvailableHost;
        private System.Windows.Forms.Label _labelAvailable;
        private System.Windows.Forms.Integration.ElementHost _flagsListBoxSelectedHost;
        private System.Windows.Forms.Label _labelSelected;
        private System.Windows.Forms.Panel _panelSpacer;
        private System.Windows.Forms.GroupBox _groupBoxSource;
        private System.Windows.Forms.Integration.ElementHost _flagsComboBoxSourceHost;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageDirectionsControl));
            _groupBoxTargets = new System.Windows.Forms.GroupBox();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _buttonRemoveAll = new System.Windows.Forms.Button();
            _buttonRemove = new System.Windows.Forms.Button();
            _buttonAdd = new System.Windows.Forms.Button();
            _flagsListBoxAvailableHost = new System.Windows.Forms.Integration.ElementHost();
            _labelAvailable = new System.Windows.Forms.Label();
            _flagsListBoxSelectedHost = new System.Windows.Forms.Integration.ElementHost();
            _labelSelected = new System.Windows.Forms.Label();
            _panelSpacer = new System.Windows.Forms.Panel();
            _groupBoxSource = new System.Windows.Forms.GroupBox();
            _flagsComboBoxSourceHost = new System.Windows.Forms.Integration.ElementHost();
            _groupBoxTargets.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            _groupBoxSource.SuspendLayout();
            SuspendLayout();
            // 
            // _groupBoxTargets
            // 
            _groupBoxTargets.Controls.Add(_tableLayoutPanel);
            resources.ApplyResources(_groupBoxTargets, "_groupBoxTargets");
            _groupBoxTargets.Name = "_groupBoxTargets";
            _groupBoxTargets.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_buttonRemoveAll, 1, 3);
            _tableLayoutPanel.Controls.Add(_buttonRemove, 1, 2);
            _tableLayoutPanel.Controls.Add(_buttonAdd, 1, 1);
            _tableLayoutPanel.Controls.Add(_flagsListBoxAvailableHost, 0, 1);
            _tableLayoutPanel.Controls.Add(_labelAvailable, 0, 0);
            _tableLayoutPanel.Controls.Add(_flagsListBoxSelectedHost, 2, 1);
            _tableLayoutPanel.Controls.Add(_labelSelected, 2, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _buttonRemoveAll
            // 
            resources.ApplyResources(_buttonRemoveAll, "_buttonRemoveAll");
            _buttonRemoveAll.Name = "_buttonRemoveAll";
            _buttonRemoveAll.UseVisualStyleBackColor = true;
            _buttonRemoveAll.Click += buttonRemoveAll_Click;
            // 
            // _buttonRemove
            // 
            resources.ApplyResources(_buttonRemove, "_buttonRemove");
            _buttonRemove.Name = "_buttonRemove";
            _buttonRemove.UseVisualStyleBackColor = true;
            _buttonRemove.Click += buttonRemove_Click;
            // 
            // _buttonAdd
            // 
            resources.ApplyResources(_buttonAdd, "_buttonAdd");
            _buttonAdd.Name = "_buttonAdd";
            _buttonAdd.UseVisualStyleBackColor = true;
            _buttonAdd.Click += buttonAdd_Click;
            // 
            // _flagsListBoxAvailableHost
            // 
            resources.ApplyResources(_flagsListBoxAvailableHost, "_flagsListBoxAvailableHost");
            _flagsListBoxAvailableHost.Name = "_flagsListBoxAvailableHost";
            _tableLayoutPanel.SetRowSpan(_flagsListBoxAvailableHost, 4);
            _flagsListBoxAvailableHost.Resize += _flagsListBoxAvailable_Resize;
            _flagsListBoxAvailableHost.Child = null;
            // 
            // _labelAvailable
            // 
            resources.ApplyResources(_labelAvailable, "_labelAvailable");
            _labelAvailable.Name = "_labelAvailable";
            // 
            // _flagsListBoxSelectedHost
            // 
            resources.ApplyResources(_flagsListBoxSelectedHost, "_flagsListBoxSelectedHost");
            _flagsListBoxSelectedHost.Name = "_flagsListBoxSelectedHost";
            _tableLayoutPanel.SetRowSpan(_flagsListBoxSelectedHost, 4);
            _flagsListBoxSelectedHost.Child = null;
            // 
            // _labelSelected
            // 
            resources.ApplyResources(_labelSelected, "_labelSelected");
            _labelSelected.Name = "_labelSelected";
            // 
            // _panelSpacer
            // 
            resources.ApplyResources(_panelSpacer, "_panelSpacer");
            _panelSpacer.Name = "_panelSpacer";
            // 
            // _groupBoxSource
            // 
            _groupBoxSource.Controls.Add(_flagsComboBoxSourceHost);
            resources.ApplyResources(_groupBoxSource, "_groupBoxSource");
            _groupBoxSource.Name = "_groupBoxSource";
            _groupBoxSource.TabStop = false;
            // 
            // _flagsComboBoxSourceHost
            // 
            resources.ApplyResources(_flagsComboBoxSourceHost, "_flagsComboBoxSourceHost");
            _flagsComboBoxSourceHost.Name = "_flagsComboBoxSourceHost";
            _flagsComboBoxSourceHost.Child = null;
            // 
            // LanguageDirectionsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_groupBoxTargets);
            Controls.Add(_panelSpacer);
            Controls.Add(_groupBoxSource);
            Name = "LanguageDirectionsControl";
            _groupBoxTargets.ResumeLayout(false);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _groupBoxSource.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

    }
}
