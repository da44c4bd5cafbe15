using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using log4net;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// Represents an Action for a widget <see cref="ICommandBarItem"> </see>
    /// or a tooltip in a widget <see cref="ICommandBarToolTip"> </see>
    /// </summary>
    public abstract class CommandBarItem : Component
    {
        /// <summary>
        /// One selection shared by every command in the process.
        /// </summary>
        private static CommandBarItem _selectedMenuItem;
        /// <summary>
        /// This method is Static to make defining a command and adding
        /// it to widgets easier.
        /// </summary>
        public static event EventHandler SelectedMenuItemChanged;
        /// <summary>
        /// The setter raises SelectedMenuItemChanged on every assignment, even when the value is
        /// unchanged. The sender is null because the event is static.
        /// </summary>
        public static CommandBarItem SelectedMenuItem
        {
            set
            {
                _selectedMenuItem = value;
                if (SelectedMenuItemChanged != null)
                {
                    SelectedMenuItemChanged(null, EventArgs.Empty);
                }
            }
            get
            {
                return _selectedMenuItem;
            }
        }


        private Icon icon;
        private Image image;

        private string text;
        private bool showToolBarText;
        private string tooltip;
        private string statusline;

        private bool isEnabled = true;

        private bool isVisible = true;

        private object tag;

        private uint _helpId;

        /// <summary>
        /// Event is fired when a property is changed. Implemented to
        /// ensure the changes are propagated to the Menu items and widgets
        /// the Action is connected to.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Default Constructor
        /// </summary>
        private CommandBarItem()
        { 
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CommandBarItem(IContainer container)
        {
            // A null container throws here. Once added, the item is disposed along with the
            // container.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Constructs an Action with Text
        /// </summary>
        /// <param name="text"></param>
        public CommandBarItem(string text)
        {
            InitializeComponent();
            // Fields are set directly, so no PropertyChanged is raised during construction. No
            // toolstrip items exist yet to update.
            this.text = text;
        }
        /// <summary>
        /// Constructs an Action with an Icon
        /// </summary>
        /// <param name="icon"></param>
        public CommandBarItem(Icon icon)
        {
            InitializeComponent();
            this.icon = icon;
        }

        /// <summary>
        /// Constructs an Action with an Icon and Text
        /// </summary>
        /// <param name="icon"></param>
        public CommandBarItem(Icon icon, string text)
        {
            InitializeComponent();
            this.text = text;
            this.icon = icon;
        }

        /// <summary>
        /// Constructs an Action with an Icon and Text, Tooltip, Statusline
        /// </summary>
        /// <param name="icon"></param>
        public CommandBarItem(Icon icon, string text, string tooltip, string statusline)
        {
            InitializeComponent();
            this.text = text;
            this.tooltip = tooltip;
            this.statusline = statusline;
            this.icon = icon;
        }

        /// <summary>
        /// Get or sets the command's Help Id
        /// </summary>
        public uint HelpId
        {
            get
            {
                return _helpId;
            }
            set
            {
                _helpId = value;
            }
        }

        /// <summary>
        /// Gets or sets the command's tag. The tag can be used to associate
        /// any user defined data to the CommandBarItem to be used for custom
        /// purposes.
        /// </summary>
        public virtual object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Visible is a AND-condition to Enabled
        /// Visible is being used for showing/hiddin action based
        /// on memebership in roles different from activation / deactivation.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return isVisible;
            }
            set
            {
                // Raises PropertyChanged only on an actual change. Enabled, Icon, Text, ToolTip
                // and StatusLine follow the same rule.
                if (value != this.Visible)
                {
                    isVisible = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Visible"));
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating if the action is enabled/disabled.
        /// Events are fired up for menu items, toolbars items
        /// The action is tested before execution.
        /// </summary>
        public virtual bool Enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Icon
        /// </summary>
        public  Icon Icon
        {
            get
            {
                return icon;
            }

            set
            {
                if (value != icon)
                {
                    icon = value;
                    // Clear out any cached bitmaps! They may be gone now!
                    _bitmaps = null;
                    OnPropertyChanged(new PropertyChangedEventArgs("Icon"));
                }
            }
        }

   
        /// <summary>
        /// Returns an image for same sizes
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }

            set
            {
                // Raises no PropertyChanged, so items already created keep their old picture until
                // another property changes. GetImage checks Image before the cache, so a new image
                // of the requested size still wins.
                image = value;
            }
        }

        /// <summary>
        /// Returns an icon for the size of the Icon field
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Icon GetIcon(System.Drawing.Size iconSize)
        {
            // Returns a new Icon on each call, which the caller owns and disposes.
            if (Icon != null)
                return new Icon(Icon, iconSize);
            return null;
        }

        /// <summary>
        /// Returns an image for same sizes
        /// </summary>
        public System.Drawing.Image GetImage(System.Drawing.Size imageSize)
        {
            // Lookup order is an Image of exactly the requested size, then a bitmap cached for
            // that size, then one rendered from Icon. For example, a 16 x 16 Image with a 32 x 32
            // request falls through to the icon.
            if (image != null)
            {
                if (image.Size.Equals(imageSize))
                {
                    return image;
                }
            }

            // now test if we have already generated the bitmap from the icon previously, then return stored value
            if (_bitmaps != null)
            {
                // Size compares by value, so two equal sizes find the same cache entry.
                Bitmap currResult = (Bitmap)_bitmaps[imageSize];
                if (currResult != null)
                    return currResult;
            }

            System.Drawing.Icon icon = GetIcon(imageSize);
            if (icon != null)
            {
                Bitmap bitmap = Util.IconToBitmap(icon, imageSize.Width, imageSize.Height);
                // The resized icon is needed only for the conversion.
                icon.Dispose();
                if (_bitmaps == null)
                {
                    _bitmaps = new Hashtable(2);
                }
                // Later calls with the same size return this same bitmap, so callers must not
                // dispose it.
                _bitmaps[imageSize] = bitmap;
                return bitmap;
            } 
            return null;
        }

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        [Localizable(true)]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (value != text)
                {
                    text = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Text"));
                }
            }
        }

        /// <summary>
        /// Gets or sets if the command should show the text when in a toolbar.
        /// Default/dummy class only implements the field not the functionality
        /// When applying the command to a client = the client can apply this behavior.
        /// </summary>
        public bool ShowToolBarText
        {
            get
            {
                return this.showToolBarText;
            }
            // Unlike the other setters, this raises PropertyChanged on every assignment, even with
            // the same value.
            set
            {
                this.showToolBarText = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowToolBarText"));
            }
        }
        /// <summary>
        /// Gets or sets the Tooltip.
        /// </summary>
        [Localizable(true)]
        public string ToolTip
        {
            get
            {
                return tooltip;
            }
            set
            {
                if (value != tooltip)
                {
                    tooltip = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ToolTip"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the status line text.
        /// </summary>
        [Localizable(true)]
        public string StatusLine
        {
            get
            {
                return statusline;
            }
            set
            {
                if (value != statusline)
                {
                    statusline = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("StatusLine"));
                }
            }
        }

        /// <summary>
        /// Matches the ToolStripItem default of -1. HelpId, Tag, MergeIndex and MergeAction raise
        /// no PropertyChanged, so changing them does not update items already created.
        /// </summary>
        private int _mergeIndex = -1;
      /// <summary>
      /// Gets or sets the merge index for the toolstrip item. Used when
      /// merging toolstrips and using MergeAction = Insert.
      /// </summary>
        public int MergeIndex
        {
            get
            {
                return _mergeIndex;
            }
            set
            {
               _mergeIndex = value;
            }
        }

        private MergeAction _mergeAction = MergeAction.Insert;
        /// <summary>
        /// Gets or sets the merge action for the toolstrip item. Used when
        /// merging toolstrips.
        /// </summary>
        public MergeAction MergeAction
        {
            get
            {
                return _mergeAction;
            }
            set
            {
                _mergeAction = value;
            }
        }

        private Hashtable _bitmaps;

        // these items is assigned when creating them, se CreateToolStripItem
        // and CreateToolStripMenuItem below
        private List<ToolStripItem> _toolStripItems = new List<ToolStripItem>();
        /// <summary>
        /// Items are added and never removed, so every created item receives updates for as long as
        /// this command lives.
        /// </summary>
        private List<ToolStripMenuItem> _toolStripMenuItems = new List<ToolStripMenuItem>();

        /// <summary>
        /// Sub-classes implements the creation of toolstrip items themselves. The implementation
        /// of CreateToolStripItem in the CommandBarItem class will handle registration 
        /// of created items for updates when properties are changed.
        /// </summary>
        /// <returns></returns>
        protected abstract ToolStripItem CreateToolStripItemImpl();
        protected abstract ToolStripMenuItem CreateToolStripMenuItemImpl();

        /// <summary>
        /// Creates a toolstrip item configured with the action.
        /// </summary>
        /// <returns></returns>
        public ToolStripItem CreateToolStripItem()
        {
            // Registration happens after the subclass builds the item. Only items created through
            // these two methods are kept in sync.
            ToolStripItem item = CreateToolStripItemImpl();
            _toolStripItems.Add(item);
            return item;
        }

        /// <summary>
        /// Creates a toolstrip item configured with the action.
        /// </summary>
        /// <returns></returns>
        public ToolStripMenuItem CreateToolStripMenuItem()
        {
            ToolStripMenuItem item = CreateToolStripMenuItemImpl();
            _toolStripMenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Updates the created ToolStripItems when one of the properties
        /// is changed.
        /// </summary>
        private void UpdateToolStripItems()
        {
            // Every item is refreshed on any property change, whichever property it was.
            foreach (ToolStripItem item in _toolStripItems)
            {
                UpdateToolStripItemImpl(item);
            }
            foreach (ToolStripMenuItem item in _toolStripMenuItems)
            {
                UpdateToolStripMenuItemImpl(item);
            }            
        }

        protected abstract void UpdateToolStripItemImpl(ToolStripItem item);
        protected abstract void UpdateToolStripMenuItemImpl(ToolStripMenuItem item);
      
        /// <summary>
        /// Callback method that is called whenever a property is changed on this action
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Items are updated before PropertyChanged listeners run, so handlers see widgets that
            // already match the new values.
            UpdateToolStripItems();

            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Disposes of fields
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Fields are cleared without raising PropertyChanged, so created items keep their
                // current state.
                icon = null;

                text = null;

                tooltip = null;

                statusline = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
