/*
 * Wraps an Infragistics UltraToolbar as an IToolBar and stores its docked row, column, position,
 * floating location and visibility in a user-settings group keyed by the toolbar id. The
 * constructor fills unset settings (-1, None, Default) from the supplied defaults. The toolbar
 * shows only when both the user flag (Visible) and the host flag (ShowToolBarInternal) allow it.
 * UltraToolBarVisible loads the saved layout before showing and saves it after hiding, so position
 * survives a hide and show. UpdateCommandBar adds the native toolbar to the manager the first time
 * it must show, and shows it only if it has a tool that is not hidden.
 */
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI
{
	internal class IgToolBar : IgCommandBar, IToolBar
	{
		private readonly UltraToolbarsManager _manager;
		private readonly UltraToolbar _ultraToolBar;
		private readonly ToolBarSettingsGroup _settings;
		private bool _visible = true;
		private bool _visibleInternal = true;

		internal IgToolBar(IStudioWindow window, IUserSettingsService userSettingsService, string toolBarId, UltraToolbarsManager manager, UltraToolbar ultraToolBar, ToolBarDefaults defaults) :
			base(window, toolBarId, ultraToolBar.Tools)
		{
			_manager = manager;
			_ultraToolBar = ultraToolBar;
			_settings = userSettingsService.UserSettings.GetSettingsGroup<ToolBarSettingsGroup>(toolBarId);
			// A Default visibility is replaced by the default, so _visible is true unless the
			// stored value is Hidden.
			if (_settings.Visible.Value == ToolBarVisibility.Default) _settings.Visible.Value = defaults.Visible;
			_visible = _settings.Visible.Value != ToolBarVisibility.Hidden;
			if (_settings.DockedRow.Value == -1)
				_settings.DockedRow.Value = defaults.DockedRow;
			if (_settings.DockedColumn.Value == -1)
				_settings.DockedColumn.Value = defaults.DockedColumn;
			if (_settings.DockedPosition.Value == ToolBarDockedPosition.None)
				_settings.DockedPosition.Value = defaults.DockedPosition;
		}
		
		private void LoadState()
		{
			// -1 means no saved row; the native value is written only when it differs.
			if (_settings.DockedRow.Value != -1 && _settings.DockedRow.Value != _ultraToolBar.DockedRow)
			{
				_ultraToolBar.DockedRow = (int) _settings.DockedRow;
			}

			if ((int) _settings.DockedColumn != -1 && (int) _settings.DockedColumn != _ultraToolBar.DockedColumn)
			{
				_ultraToolBar.DockedColumn = (int) _settings.DockedColumn;
			}

			_ultraToolBar.DockedPosition = SettingsToUltraWinState(_settings.DockedPosition);

			// Point.Empty is treated as no saved floating location.
			if ((Point) _settings.FloatingLocation != Point.Empty)
			{
				_ultraToolBar.FloatingLocation = (Point) _settings.FloatingLocation;
			}
		}

		public void SaveState()
		{
			// A toolbar not yet added to a manager has no native layout worth storing.
			if (_ultraToolBar.ToolbarsManager == null) return;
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
				case DockedPosition.Bottom: return ToolBarDockedPosition.Bottom;
				case DockedPosition.Floating: return ToolBarDockedPosition.Floating;
				case DockedPosition.Left: return ToolBarDockedPosition.Left;
				case DockedPosition.Right: return ToolBarDockedPosition.Right;
				case DockedPosition.Top: return ToolBarDockedPosition.Top;
				// Unknown native positions are stored as None, which the constructor replaces with
				// the default position the next time it builds this toolbar.
				default: return ToolBarDockedPosition.None;
			}
		}

		private DockedPosition SettingsToUltraWinState(Setting<ToolBarDockedPosition> setting)
		{
			switch (setting.Value)
			{
				case ToolBarDockedPosition.Bottom: return DockedPosition.Bottom;
				case ToolBarDockedPosition.Floating: return DockedPosition.Floating;
				case ToolBarDockedPosition.Left: return DockedPosition.Left;
				case ToolBarDockedPosition.Right: return DockedPosition.Right;
				case ToolBarDockedPosition.Top: return DockedPosition.Top;
				// None, or any unlisted value, docks the toolbar at the top.
				default: return DockedPosition.Top;
			}
		}
		
		private void UltraToolBarVisible(bool visible)
		{
			// Returns early when there is no state change, so loading and saving happen only on
			// real transitions.
			if (_ultraToolBar.Visible == visible) return;
			// Loads before showing so the toolbar appears at its saved place, and saves only after
			// hiding.
			if (visible) LoadState();
			_ultraToolBar.Visible = visible;
			if (!visible) SaveState();
		}

		public override string ToString()
		{
			return _ultraToolBar.ToString();
		}

		public override void UpdateCommandBar(bool force)
		{
			// Taken before the base update runs, so the visibility step at the end uses the state
			// on entry.
			bool updateRequired = UpdateRequired || force;

			if (UpdateRequired || force)
			{
				_ultraToolBar.Text = Name;
				// The toolbar is added hidden, so the later UltraToolBarVisible(true) sees a
				// change and calls LoadState instead of returning early.
				if (VisibleResolved && _ultraToolBar.ToolbarsManager == null)
				{
					_ultraToolBar.Visible = false;
					_manager.Toolbars.Add(_ultraToolBar);
				}
			}

			if (VisibleResolved)
			{
				base.UpdateCommandBar(force);
			}

			// Shows the toolbar only when it is effectively visible and at least one tool is not
			// explicitly hidden.
			if (updateRequired) UltraToolBarVisible(VisibleResolved && HasVisibleTools());
		}

		public int DockedRow
		{
			// While hidden, the position comes from the settings saved at hide time.
			get => _ultraToolBar.Visible ? _ultraToolBar.DockedRow : (int)_settings.DockedRow;
			// The chained assignment writes the same value to both the native toolbar and the
			// setting.
			set => _settings.DockedRow.Value = _ultraToolBar.DockedRow = value;
		}

		public int DockedColumn
		{
			get => _ultraToolBar.Visible ? _ultraToolBar.DockedColumn : (int)_settings.DockedColumn;
			set => _settings.DockedColumn.Value = _ultraToolBar.DockedColumn = value;
		}

		public bool Visible
		{
			get => _visible;
			set
			{
				if (_visible != value)
				{
					_visible = value;
					_settings.Visible.Value = _visible ? ToolBarVisibility.Visible : ToolBarVisibility.Hidden;
					if (_visible)
					{
						// Showing goes through a forced update so a toolbar never added to the
						// manager is added and filled; a host-suppressed toolbar stays hidden
						// until ShowToolBarInternal(true).
						if (_visibleInternal) UpdateCommandBar(true);
					}
					else
					{
						UltraToolBarVisible(false);
					}
				}
			}
		}

		private bool VisibleResolved
		{
			get { return _visibleInternal && Visible; }
		}

		public bool IsShowing
		{
			get { return _ultraToolBar.Visible; }
		}
		
		/// <summary>
		/// The host flag is separate from the user's Visible setting and is not persisted.
		/// </summary>
		public void ShowToolBarInternal(bool show)
		{
			_visibleInternal = show;
			UltraToolBarVisible(_visibleInternal && Visible);
		}

		public ICommandBarAction CreateCommandBarAction(string actionId, bool showText)
		{
			ICommandBarAction action = CreateCommandBarAction(actionId);
			action.ShowText = showText;
			return action;
		}

		private bool HasVisibleTools()
		{
			using (ToolEnumerator tools = _ultraToolBar.Tools.GetEnumerator())
			{
				while (tools.MoveNext())
				{
					ToolBase tool = tools.Current;
					// A Default visibility counts as visible; only an explicit False hides a tool.
					if (tool.InstanceProps.Visible != DefaultableBoolean.False)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
