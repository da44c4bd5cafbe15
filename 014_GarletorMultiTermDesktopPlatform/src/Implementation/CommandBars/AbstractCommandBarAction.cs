using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents the abstract implementation of a command bar action.
	/// </summary>
	abstract class AbstractCommandBarAction : AbstractCommandBarItem, ICommandBarAction
	{
		/// <summary>
		/// Property name passed in change notifications when the label visibility changes.
		/// </summary>
		protected const string SHOWTEXT = "ShowText";
		private IAction _action;
		private IStudioWindow _window;
		private bool _showIcon = true;
		private bool _showText;
		private string _text;
		/// <summary>
		/// Null means no override, so Visible falls back to the action's Available state.
		/// </summary>
		private bool? _visible;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractCommandBarAction"/> class.
		/// </summary>
		/// <param name="window"></param>
		/// <param name="action"></param>
		public AbstractCommandBarAction(IStudioWindow window, IAction action)
			: base(action.Id)
		{
			// The constructor subscribes to the action's PropertyChanged, so the action keeps this
			// item reachable for as long as the subscription lasts.
			_window = window;
			_action = action;
		    _action.PropertyChanged += _action_PropertyChanged;
		}

		#region ICommandBarAction members

		/// <summary>
		/// Executes this action.
		/// </summary>
		public abstract void Execute();

		/// <summary>
		/// Gets or sets a value indicating whether this instance is enabled. Default implementation returns Action delegate state.
		/// </summary>
		public override bool Enabled
		{
			// Enabled always mirrors the wrapped action; there is no local state to store.
			get
			{
				return Action.Enabled;
			}
			set
			{
				// Setting Enabled on an action item always throws; change the action's Enabled
				// instead.
				throw new InvalidOperationException();
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether this instance is enabled.  Default implementation resturns Action delegate state.
		/// </summary>
		public override bool Visible
		{
			get
			{
				// A value set through Visible wins over the action; until then the item follows
				// Action.Available.
				return _visible ?? Action.Available;
			}
			set
			{
				_visible = value;
				OnVisibleChanged();
			}
		}

		/// <summary>
		/// Occurs when this action has been executed.
		/// </summary>
		public event EventHandler Executed;

		#endregion


		/// <summary>
		/// Called last in the property-change handler, after the visibility and enabled
		/// notifications have run.
		/// </summary>
		protected abstract void OnActionPropertyChanged(ActionPropertyChangedEventArgs e);

		/// <summary>
		/// Gets the action implementation object.
		/// </summary>
		public IAction Action
		{
			get { return _action; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the label is to be displayed.
		/// </summary>
		public bool ShowText
		{
			get { return _showText; }
			set
			{
				// Only a real change raises OnShowTextChanged, so assigning the same value twice
				// notifies once.
				if (_showText != value)
				{
					_showText = value;
					OnShowTextChanged();
				}
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether the icon is to be displayed.
		/// </summary>
		public bool ShowIcon
		{
			get { return _showIcon; }
			set
			{
				if (_showIcon != value)
				{
					_showIcon = value;
					OnShowIconChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text to be displayed. 
		/// </summary>
		public string Text
		{
			// A null override falls back to the action's own text, so assigning null restores it.
			get { return _text ?? Action.Text; }
			set
			{
				_text = value;
				OnTextChanged();
			}
		}

		/// <summary>
		/// Gets the owning studio window.
		/// </summary>
		protected IStudioWindow Window
		{
			get { return _window; }
		}

		/// <summary>
		/// The menu shortcut for a key combination; the two enumerations share their values.
		/// </summary>
		protected static System.Windows.Forms.Shortcut ConvertKeysToShortcut(System.Windows.Forms.Keys keys)
		{
			return (System.Windows.Forms.Shortcut)keys;
		}

		protected virtual void OnShowTextChanged()
		{
		}

		protected virtual void OnTextChanged()
		{
		}

		protected virtual void OnShowIconChanged()
		{
		}

		/// <summary>
		/// Invokes the Executed event.
		/// </summary>
		protected virtual void OnExecuted()
		{
			// cache the event in a local variable to avoid any possible race 
			// condition (the Executed event handler might be set to null 
			// on another thread, in between the null check and the Invoke call) 
			EventHandler handler = Executed;

			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

	    private void _action_PropertyChanged(
            [SuppressMessage("ReSharper", "UnusedParameter.Local")] object sender,
            ActionPropertyChangedEventArgs e)
	    {
	        // Availability changes refresh the containing command bar before this item raises its
	        // own visibility notification.
	        if (e.ContainsProperty(ActionProperties.Available))
	        {
	            if (Parent != null)
	            {
	                //Notify the parent that properties that determinate the visibility have changed.
                    //The ribbon group and tab have special treatment because they are not directly added to tool strip by using 
                    //ToolStripItem.Visibile but by using the UITabGroup.Container.Visibile, and in this case the container visibility
                    //needs to be refreshed because it is a single container made by the Visual Studio theme that is shared by the tab and 
                    //the group.
                    var parentRibbonGroup = Parent as IRibbonGroup;
	                // An item inside a ribbon group that has a parent updates the tab's parent
	                // bar, not the group.
	                if (parentRibbonGroup != null && parentRibbonGroup.Parent != null)//ribbon group
	                {
	                    var parentRibbonTab = parentRibbonGroup.Parent as IRibbonTab;
	                    if (parentRibbonTab != null && parentRibbonTab.Parent != null)//ribbon tab
	                    {
	                        // If the group's parent is not an IRibbonTab, or the tab has no
	                        // parent, no command bar is updated here.
	                        parentRibbonTab.Parent.UpdateCommandBar(force: true);
	                    }
	                }
	                else
	                {
	                    Parent.UpdateCommandBar(force: true);
	                }

	                //refresh the first parent menu(additionally, refresh all parent menus).
                    //If we don't refresh menu, the menu height, for example, is not adjusted to know about new 
                    //invisible/visible items.
                    var parentMenu = Parent as IMenu;
	                if (parentMenu != null)
	                {
	                    var grandParentMenu = parentMenu;
	                    // Walks up the chain of IMenu parents so the outermost menu is the one
	                    // refreshed.
	                    while ((grandParentMenu = grandParentMenu.Parent as IMenu) != null)
	                    {
	                        parentMenu = grandParentMenu;
	                    }

	                    if (parentMenu != null)
	                    {
	                        parentMenu.UpdateCommandBar(force: true);
	                    }
	                }
	            }
	            OnVisibleChanged();
	        }

	        if (e.ContainsProperty(ActionProperties.Enabled))
	        {
	            OnEnabledChanged();
	        }
			
			// Always called, even when neither Available nor Enabled changed.
			OnActionPropertyChanged(e);
		}
	}
}
