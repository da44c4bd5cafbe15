// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsManager: the component that
// holds a form's root tools, toolbars, ribbon and option sets, and raises the tool events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolbarSettings
	{
		public DefaultableBoolean AllowHiding { get; set; }

		public DefaultableBoolean AllowFloating { get; set; }

		public DefaultableBoolean AllowDockTop { get; set; }

		public DefaultableBoolean AllowDockBottom { get; set; }

		public DefaultableBoolean AllowDockLeft { get; set; }

		public DefaultableBoolean AllowDockRight { get; set; }

		public ToolDisplayStyle ToolDisplayStyle { get; set; }

		public GrabHandleStyle GrabHandleStyle { get; set; }
	}

	public class OptionSetsCollection : KeyedSubObjectsCollectionBase
	{
		public OptionSet this[int index] => (OptionSet)GetItem(index);

		public OptionSet this[string key] => (OptionSet)GetItem(key);

		public int Add(bool allowAllUp, string key) => InternalAdd(new OptionSet(key, allowAllUp));
	}

	public class UltraToolbarsManager : UltraComponentBase
	{
		private static readonly Size DefaultImageSizeSmall = new Size(16, 16);
		private static readonly Size DefaultImageSizeLarge = new Size(32, 32);
		private int _updateCount;

		public UltraToolbarsManager()
		{
			Tools = new ToolsCollection(this);
			Toolbars = new UltraToolbarsCollection(this);
			Ribbon = new Ribbon(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public ToolsCollection Tools { get; }

		public UltraToolbarsCollection Toolbars { get; }

		public Ribbon Ribbon { get; }

		public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();

		public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();

		private AppearanceBase _appearance;

		public AppearanceBase Appearance
		{
			get { return _appearance ?? (_appearance = new Infragistics.Win.Appearance()); }
			set { _appearance = value; }
		}

		public Control DockWithinContainer { get; set; }

		public Type DockWithinContainerBaseType { get; set; }

		public int DesignerFlags { get; set; }

		public int ShowFullMenusDelay { get; set; }

		public bool Office2007UICompatibility { get; set; }

		public ToolbarStyle Style { get; set; }

		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }

		public bool ShowQuickCustomizeButton { get; set; } = true;

		public bool LockToolbars { get; set; }

		public Size ImageSizeSmall { get; set; } = DefaultImageSizeSmall;

		public Size ImageSizeLarge { get; set; } = DefaultImageSizeLarge;

		public bool IsUpdating => _updateCount > 0;

		public void ResetImageSizeSmall() => ImageSizeSmall = DefaultImageSizeSmall;

		public void ResetImageSizeLarge() => ImageSizeLarge = DefaultImageSizeLarge;

		/// <summary>
		/// BeginUpdate here only counts nested calls so that IsUpdating reports them, and nothing
		/// is painted or held back; the real manager stops painting its toolbars until the matching
		/// EndUpdate.
		/// </summary>
		public void BeginUpdate() => _updateCount++;

		public void EndUpdate()
		{
			if (_updateCount > 0)
				_updateCount--;
		}

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolDropdownEventHandler AfterToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;
		public event ToolEventHandler ToolValueChanged;
		/// <summary>
		/// Nothing in this stub raises BeforeToolbarListDropdown or BeforeDisplayCustomizeDialog,
		/// while the real manager raises them before it shows the toolbar list or the customize
		/// dialog.
		/// </summary>
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;
		public event ToolbarModifiedEventHandler ToolbarModified;

		internal void OnToolClick(ToolClickEventArgs e) => ToolClick?.Invoke(this, e);

		internal void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e) => BeforeToolDropdown?.Invoke(this, e);

		internal void OnAfterToolDropdown(ToolDropdownEventArgs e) => AfterToolDropdown?.Invoke(this, e);

		internal void OnAfterToolCloseup(ToolDropdownEventArgs e) => AfterToolCloseup?.Invoke(this, e);

		internal void OnToolValueChanged(ToolEventArgs e) => ToolValueChanged?.Invoke(this, e);

		internal void OnToolbarModified(ToolbarModifiedEventArgs e) => ToolbarModified?.Invoke(this, e);

		/// <summary>Reports a change of a ribbon property as a change of the manager's Ribbon.</summary>
		internal void NotifyRibbonPropChange(PropertyIds propId)
		{
			NotifyPropChange(RibbonPropId, new PropChangeInfo(Ribbon, propId, null));
		}

		private const string RibbonPropId = "Ribbon";
	}
}
