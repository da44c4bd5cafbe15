/*
 * Wraps an Infragistics toolbar and keeps its docking row, column, position, floating location and
 * visibility in a user settings group keyed by the toolbar id. Two flags decide visibility: the
 * user's stored preference, and an internal flag set by ShowToolBarInternal. The toolbar shows
 * only when both flags are true and it has a visible tool. Showing the native toolbar first loads
 * the stored layout onto it, and hiding it saves the layout back. The native toolbar is added to
 * the manager lazily, on the first update in which it should be visible.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgToolBar : IgCommandBar, IToolBar
	{
		private UltraToolbarsManager _manager;
		private UltraToolbar _ultraToolBar;
		private ToolBarSettingsGroup _settings;
		private bool _visible = true;
		private bool _visibleInternal = true;

		internal IgToolBar(IStudioWindow window, string toolBarId, UltraToolbarsManager manager,
		                   UltraToolbar ultraToolBar, bool defaultVisibility)
			: this(window, toolBarId, manager, ultraToolBar, new ToolBarDefaults(defaultVisibility))
		{
		}

		internal IgToolBar(IStudioWindow window, string toolBarId, UltraToolbarsManager manager,
		                   UltraToolbar ultraToolBar, ToolBarDefaults defaults)
			: base(window, toolBarId, ultraToolBar.Tools)
		{
			_manager = manager;
			_ultraToolBar = ultraToolBar;
			_settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<ToolBarSettingsGroup>(toolBarId);
			
			// Default visibility, -1 for row and column, and None for position mark values that
			// were never stored. Each one is replaced from defaults, so later code always sees
			// concrete values.
			if (_settings.Visible.Value == ToolBarVisibility.Default)
			{
				_settings.Visible.Value = defaults.Visible;
			}
			
			// Only an explicit Hidden setting hides the toolbar; every other value counts as
			// visible.
			_visible = _settings.Visible.Value != ToolBarVisibility.Hidden;

			if (_settings.DockedRow.Value == -1)
			{
				_settings.DockedRow.Value = defaults.DockedRow;
			}
			
			if (_settings.DockedColumn.Value == -1)
			{
				_settings.DockedColumn.Value = defaults.DockedColumn;
			}
			
			if (_settings.DockedPosition.Value == ToolBarDockedPosition.None)
			{
				_settings.DockedPosition.Value = defaults.DockedPosition;
			}
		}

		/// <summary>
		/// Applies the stored layout just before the toolbar is shown. Row and column are skipped
		/// when they are still -1 or already equal, and a floating location of (0,0) is left alone.
		/// </summary>
		private void LoadState()
		{
			if (_settings.DockedRow.Value != -1 && _settings.DockedRow.Value != _ultraToolBar.DockedRow)
			{
				_ultraToolBar.DockedRow = _settings.DockedRow;
			}
			if (_settings.DockedColumn != -1 && _settings.DockedColumn != _ultraToolBar.DockedColumn)
			{
				_ultraToolBar.DockedColumn = _settings.DockedColumn;
			}
			
			// Position is always assigned, and a stored None falls back to Top.
			_ultraToolBar.DockedPosition = SettingsToUltraWinState(_settings.DockedPosition);

			if (_settings.FloatingLocation != default(Point))
			{
				_ultraToolBar.FloatingLocation = _settings.FloatingLocation;
			}
		}

		public void SaveState()
		{
			// A toolbar never added to a manager has no layout to save, so the stored values are
			// kept.
			if (_ultraToolBar.ToolbarsManager == null)
			{
				return;
			}

			if (_settings.DockedRow.Value != _ultraToolBar.DockedRow)
			{
				_settings.DockedRow.Value = _ultraToolBar.DockedRow;
			}
			
			if (_settings.DockedColumn.Value != _ultraToolBar.DockedColumn)
			{
				_settings.DockedColumn.Value = _ultraToolBar.DockedColumn;
			}
			
			_settings.DockedPosition.Value = UltraWinStateToSettings(_ultraToolBar.DockedPosition);

			_settings.FloatingLocation.Value = _ultraToolBar.FloatingLocation;
		}

		private ToolBarDockedPosition UltraWinStateToSettings(DockedPosition dockedPosition)
		{
			switch (dockedPosition)
			{
				case DockedPosition.Top:
					return ToolBarDockedPosition.Top;
				case DockedPosition.Bottom:
					return ToolBarDockedPosition.Bottom;
				case DockedPosition.Left:
					return ToolBarDockedPosition.Left;
				case DockedPosition.Right:
					return ToolBarDockedPosition.Right;
				case DockedPosition.Floating:
					return ToolBarDockedPosition.Floating;
                default:
                    // Any other position is stored as None, which a later constructor treats as
                    // unset and replaces with the default.
                    return ToolBarDockedPosition.None;
			}
		}

		private DockedPosition SettingsToUltraWinState(Setting<ToolBarDockedPosition> setting)
		{
			switch (setting.Value)
			{
				case ToolBarDockedPosition.Top:
					return DockedPosition.Top;
				case ToolBarDockedPosition.Bottom:
					return DockedPosition.Bottom;
				case ToolBarDockedPosition.Left:
					return DockedPosition.Left;
				case ToolBarDockedPosition.Right:
					return DockedPosition.Right;
				case ToolBarDockedPosition.Floating:
					return DockedPosition.Floating;
				default:
					return DockedPosition.Top;
			}
		}

		private bool UltraToolBarVisible
		{
			get
			{
				return _ultraToolBar.Visible;
			}
			set
			{
				// Unchanged values return early, so state is loaded or saved only on a real
				// change. Layout is loaded before showing, so the toolbar appears in its stored
				// place, and saved only once the toolbar is hidden.
				if (_ultraToolBar.Visible == value)
				{
					return;
				}
				
				if (value)
				{
					LoadState();
				}
				
				_ultraToolBar.Visible = value;
				
				if (!value)
				{
					SaveState();
				}
			}
		}

		public override string ToString()
		{
			return _ultraToolBar.ToString();
		}

		public override void UpdateCommandBar(bool force)
		{
			// Name and manager membership are refreshed only when an update is required or forced.
			// The base update of the tools runs whenever the toolbar should be visible.
			bool toolBarUpdated = UpdateRequired || force;
			bool toolBarAdded = false;
			
			if (toolBarUpdated)
			{
				_ultraToolBar.Text = Name;
				
				if (VisibleResolved)
				{
					toolBarAdded = EnsureToolBarAdded();
				}
			}
			
			if (VisibleResolved)
			{
				base.UpdateCommandBar(force);
			}
			
			if (toolBarUpdated)
			{
				// A toolbar that should be visible is still hidden when every one of its tools is
				// explicitly hidden.
				if (VisibleResolved && HasVisibleTools())
				{
					UltraToolBarVisible = true;
				}
				else
				{
					UltraToolBarVisible = false;
				}
			}
		}

		private bool EnsureToolBarAdded()
		{
			// Hiding the toolbar before adding it means the later UltraToolBarVisible = true sees
			// a change, and so LoadState runs.
			if (_ultraToolBar.ToolbarsManager == null)
			{	
				_ultraToolBar.Visible = false;
				_manager.Toolbars.Add(_ultraToolBar);
				return true;
			}
			return false;
		}

		#region IToolBar Members

		public int DockedRow
		{
			get
			{
				// While showing, the live position is reported; while hidden, the stored or
				// default value is returned.
				if (_ultraToolBar.Visible)
				{
					return _ultraToolBar.DockedRow;	
				}
				
				return _settings.DockedRow;
			}
			set
			{
				// Writes the native toolbar and the stored setting together, so the value holds
				// whether or not the toolbar is showing.
				_settings.DockedRow.Value = _ultraToolBar.DockedRow = value;
			}
		}

		public int DockedColumn
		{
			get
			{
				if (_ultraToolBar.Visible)
				{
					return _ultraToolBar.DockedColumn;	
				}
				
				return _settings.DockedColumn;
			}
			set
			{
				_settings.DockedColumn.Value = _ultraToolBar.DockedColumn = value;
			}
		}

		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				if (_visible != value)
				{
					_visible = value;
					// The preference is persisted immediately as Visible or Hidden, which replaces
					// any Default value.
					_settings.Visible.Value = _visible ? ToolBarVisibility.Visible : ToolBarVisibility.Hidden;

					if (_visible)
					{
						// Becoming visible forces a full update, which adds and shows the toolbar
						// only if the internal flag also allows it. Hiding just hides the native
						// toolbar, which saves its layout.
						if (_visibleInternal)
						{
							UpdateCommandBar(true);
						}
					}
					else
					{
						UltraToolBarVisible = false;
					}
				}
			}
		}

		private bool VisibleResolved
		{
			get
			{
				return _visibleInternal && Visible;
			}
		}

		public bool IsShowing
		{
			get
			{
				return _ultraToolBar.Visible;
			}
		}

		/// <summary>
		/// This method is internal and different from the Visible property because this method sets the visibility
		/// of the toolbar as opposed to the user's preference for displaying this toolbar
		/// </summary>
		/// <param name="show">whether to show the toolbar</param>
		public void ShowToolBarInternal(bool show)
		{
			_visibleInternal = show;
			// Unlike Visible, this does not run UpdateCommandBar; it shows or hides the native
			// toolbar directly, loading the layout on show and saving it on hide.
			UltraToolBarVisible = _visibleInternal && Visible;
		}

		public bool Stretch
		{
			get
			{
				//
                // We don't support stretch behaviour
                //				
                
				return false;
			}
			set
			{
				//
                // stretch behaviour not supported so ignore any set calls
                //
				
			}
		}

		public ICommandBarAction CreateCommandBarAction(string actionId, bool showText)
		{
			// Each overload creates the action through the base class and sets ShowText before
			// returning it.
			ICommandBarAction action = CreateCommandBarAction(actionId);
			action.ShowText = showText;
			return action;
		}

		public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId, bool showText)
		{
			ICommandBarActionWithPopup action = base.CreateCommandBarActionWithPopup(actionId);
			action.ShowText = showText;
			return action;
		}

		public ICommandBarAction CreateCommandBarAction(IDynamicAction action, bool showText)
		{
			ICommandBarAction cba = base.CreateCommandBarAction(action);
			cba.ShowText = showText;
			return cba;
		}

		public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action, bool showText)
		{
			ICommandBarActionWithPopup cba = base.CreateCommandBarActionWithPopup(action);
			cba.ShowText = showText;
			return cba;
		}
		#endregion

		private bool HasVisibleTools()
		{
			foreach (ToolBase tool in _ultraToolBar.Tools)
			{
				// Any value other than False, including Default, counts as visible, so a single
				// such tool is enough.
				if (tool.InstanceProps.Visible != DefaultableBoolean.False)
				{
					return true;
				}
			}
			return false;
		}
	}
}
