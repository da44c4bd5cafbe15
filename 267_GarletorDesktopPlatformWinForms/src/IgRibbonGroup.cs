/*
 * Maps a command bar onto an Infragistics RibbonGroup that is created lazily in Create and placed
 * on a RibbonTab. Property setters store values and mark this group and its parent for update;
 * UpdateCommandBar later copies layout, collapsed image and caption to the native group. Before
 * each item is added, saved user settings can hide or show it and flag it as custom. The first
 * item added at index 0 supplies the collapsed image, and an optional context action becomes the
 * group's dialog box launcher.
 */
using System;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.Desktop.Platform.WinForms
{
	internal class IgRibbonGroup : IgCommandBar, IRibbonGroup
	{
		private string _text;
		private LayoutDirection _layoutDirection;
		private LayoutAlignment _layoutAlignment;
		/// <summary>
		/// Bitmap from the icon of the item at index 0, shown when the group is collapsed.
		/// </summary>
		private Bitmap _image;
		/// <summary>
		/// Null until Create first runs on a visible group with a parent; rebuilt if the native
		/// group has been disposed.
		/// </summary>
		private RibbonGroup _group;
		private readonly ICommandBarAction _contextAction;
		private bool _visible=true;

		public bool Enabled { get; set; }=true;

		public IgRibbonGroup(IStudioWindow window, string id,string text): base(window,id)
		{
			_text=text;
		}

		public IgRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction contextAction)
			: this(window, id, text)
		{
			this._contextAction = contextAction;
		}

		#region IRibbonGroup Members

		public ICommandBar Parent { get; set; }

		public bool IsDynamic { get { return false; } }

		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				MarkUpdateRequired();
			}
		}

		public LayoutDirection LayoutDirection
		{
			get { return _layoutDirection; }
			set
			{
				_layoutDirection = value;
				MarkUpdateRequired();
			}
		}

		public LayoutAlignment LayoutAlignment
		{
			get { return _layoutAlignment; }
			set
			{
				_layoutAlignment = value;
				MarkUpdateRequired();
			}
		}

		public bool Visible
		{
			get
			{
				if (!_visible) return false;
				// Example: a group holding only separators reports false even with the flag set,
				// so Create will not build it.
				return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
			}
			set
			{
				_visible = value;
				MarkUpdateRequired();
			}
		}

		#endregion

		public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			// Hidden or parentless groups are skipped entirely; no native group is created or
			// moved.
			if (Visible && Parent != null)
			{
				// The collection's native bar must be a RibbonTab or this cast throws.
				RibbonTab tab = (RibbonTab)nativeCommandBarItemCollection.NativeCommandBar;

				// If the command has no control yet, create and add one,
				// otherwise we'll need to move the control to the new place
				if (_group == null || _group.Disposed)
				{

					_group = new RibbonGroup(Id, Text) { Tag = this };
					// Out-of-range indexes append; e.g. index 5 on a tab with 3 groups adds at the
					// end.
					if(index>=0&&index<tab.Groups.Count)
					{
						tab.Groups.Insert(index, _group);
					}
					else
					{
						tab.Groups.Add(_group);
					}					

					// Redirects the base class's tool collection to the new native group, so later
					// items are placed inside it.
					Tools = _group.Tools;

					#region Non important feature

					if (_contextAction != null)
					{
						ButtonTool contextActionButtonTool = new ButtonTool(_contextAction.Id);
						contextActionButtonTool.SharedProps.Caption = _contextAction.Text;
						contextActionButtonTool.ToolClick += ContextActionButtonToolToolClick;
						// Keeps the launcher button's enabled state in step with the action
						// whenever any of its properties changes.
						_contextAction.Action.PropertyChanged += (sender, args) => contextActionButtonTool.SharedProps.Enabled = _contextAction.Action.Enabled;

						_group.Ribbon.ToolbarsManager.Tools.Add(contextActionButtonTool);

						// The launcher is linked by key, so the button must be registered with the
						// toolbars manager first.
						_group.DialogBoxLauncherKey = _contextAction.Id;
					}

					#endregion

					OnGroupCreated(_group);
				}
				else
				{
					// A group already living on another tab is detached so it can be inserted into
					// the new tab below.
					if (_group.Tab != null && _group.Tab != tab)
					{
                        _group.Tab.Groups.Remove(_group);
                    }
				}

                // after control moves so it keeps things bound and alive
                if (!nativeCommandBarItemCollection.Contains(_group))
                {
                    // Only -1 means append here; other values go straight to Insert without the
                    // range check used above.
                    if (index != -1)
                    {
                        nativeCommandBarItemCollection.Insert(index, _group);
                    }
                    else
                    {
                        nativeCommandBarItemCollection.Add(_group);
                    }
                }

                // Forced so the native group picks up every stored value, not only pending
                // changes.
                UpdateCommandBar(true);
			}
		}

		public override void UpdateCommandBar(bool force)
		{
			// Native properties are copied only when a group exists and a change is pending or
			// forced; the base update runs in every case.
			if ((_group != null) && (UpdateRequired | force))
			{
				_group.LayoutDirection = LayoutDirection;
				_group.LayoutAlignment = LayoutAlignment;

				if (_image != null)
				{
					// A null image leaves any earlier collapsed image in place.
					_group.Settings.CollapsedAppearance.Image = _image;
				}

				// An empty text never clears an existing caption.
				if (!string.IsNullOrEmpty(_text) && _group.Caption != _text)
				{
					_group.Caption = _text;
				}
			}
			base.UpdateCommandBar(force);
		}

		private void ContextActionButtonToolToolClick(object sender, ToolClickEventArgs e)
		{
			_contextAction.Execute();
		}

		#region IDisposable Members

		public void Dispose()
		{

		}

		#endregion

		#region AbstractCommandBar Selected handlers

		public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();
			if (Parent != null)
			{
				Parent.MarkUpdateRequired();
			}
		}

		/// <summary>
		/// Hook for subclasses, called once each time a new native group has been built and placed.
		/// </summary>
		protected internal virtual void OnGroupCreated(RibbonGroup tab)
		{

		}
		#endregion

		#region Public Properties

		public bool ControlCreated
		{
			get
			{
				// Only checks that a group was assigned; a disposed group still counts.
				return _group != null;
			}
		}

		public bool CanCollapse
		{
			get
			{
				// Before Create the getter returns false and the setter is ignored, so the value
				// is not remembered.
				if (_group != null && _group.Settings != null)
				{
					return _group.Settings.CanCollapse == DefaultableBoolean.True;
				}
				return false;
			}
			set
			{
				if (_group != null && _group.Settings != null)
				{
					_group.Settings.CanCollapse = value ? DefaultableBoolean.True : DefaultableBoolean.False;
				}
			}
		}

        #endregion

        #region Implementation of IRibbonCustomizationItem
        CustomizationType? IRibbonCustomizationItem.CustomizationType { get => base.CustomizationType; set => base.CustomizationType = value; }

        bool? IRibbonCustomizationItem.IsCustomItem { get => base.IsCustomItem; set => base.IsCustomItem = value; }
        #endregion

        #region Overrides of IgCommandBar
        protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            var settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            if (settings != null)
            {
                var actionAttributes = settings.GetSetting(item.Id);
                if (actionAttributes != null && actionAttributes.Any())
                {
                    // Example: group "Clipboard" under parent "Home" gives the path
                    // "Home/Clipboard".
                    var currentSubControlPath = this.Parent == null ? this.Id : this.Parent.Id + "/" + this.Id;
                    var customAction = actionAttributes.Where(actionItem => actionItem.Path == currentSubControlPath);
                    // Only the first saved entry for this path is used; other customization types
                    // leave visibility unchanged.
                    if (customAction.Any())
                    {
                        if (customAction.First().CustomizationType != null)
                        {
                            var attribute = customAction.First(); ;
                            if (attribute.CustomizationType != null)
                            {
                                if (attribute.CustomizationType.Value == CustomizationType.Hidden)
                                {
                                    item.SetVisibility(false);
                                }
                                else if (attribute.CustomizationType.Value == CustomizationType.Shown)
                                {
                                    item.SetVisibility(true);
                                }
                            }

                            ((IRibbonCustomizationItem)item).IsCustomItem = attribute.IsCustomItem;
                        }
                    }
                }
                else
                {
                    ((IRibbonCustomizationItem)item).IsCustomItem = false;
                }
            }
            // The base class makes the final decision on whether the item is added.
            return base.OnBeforeItemAdded(item, index);
        }

		protected override void OnItemAdded(ICommandBarItem item, int index)
		{
			base.OnItemAdded(item, index);

			// Only the item at position 0 sets the image; an action without an icon clears it,
			// while a menu without an icon leaves it unchanged.
			if (index == 0)
			{
				ICommandBarItem originalCommandBarItem = item.GetItem();
				ICommandBarAction commandBarAction = originalCommandBarItem as ICommandBarAction;
				if (commandBarAction != null)
				{
					_image =
						commandBarAction.Action != null && commandBarAction.Action.Icon != null
							? IconUtil.IconToBitmap(commandBarAction.Action.Icon)
							: null;
				}
				else
				{
					IMenu menu = originalCommandBarItem as IMenu;

					if (menu != null && menu.Icon != null)
					{
						_image = IconUtil.IconToBitmap(menu.Icon);
					}
				}
				MarkUpdateRequired();
			}
		}
        #endregion
    }
}
