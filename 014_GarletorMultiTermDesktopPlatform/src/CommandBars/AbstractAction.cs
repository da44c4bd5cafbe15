/*
 * Base class for command-bar actions. It holds the display state (text, tooltip, icon, style,
 * size, colors and flags) and raises PropertyChanged with a per-property argument when a setter
 * stores a new value, so listeners can refresh the item. When Extension is assigned, any of Id,
 * Text, ToolTipText and Icon still null are filled from the extension's ActionAttribute, and the
 * size is taken from it once. Init stores the window and then calls OnInit for subclass setup.
 * Optional conditions drive Available and Enabled by copying their values on assignment and on
 * each ValueChanged. Subclasses supply Execute.
 */
using System;
using System.Drawing;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public abstract class AbstractAction : IAction, IExtensionAware
    {
        #region Fields

        private string                _id;
        private string                _text;
        private string                _toolTipText;
        private System.Drawing.Icon _icon;
        private ActionStyle           _style;
        private bool                  _checked;
        private string                _actionGroup;
        private ActionSize            _size;
        /// <summary>
        /// Set only by the Extension setter, so the attribute's Size is copied at most once; a Size
        /// assigned before Extension is still replaced by the attribute's value.
        /// </summary>
        private bool                  _sizeSet;
        private bool                  _bold;
        private bool                  _enabled = true;
        private bool                  _available = true;
        /// <summary>
        /// Font and background start as Color.Empty (no color chosen), while the hover background
        /// starts from Constants.DefaultBlueColor.
        /// </summary>
        private Color _fontColor = Color.Empty;
        private Color _backgroundColor = Color.Empty;
        private Color _hoverBackgroundColor = Constants.DefaultBlueColor;

        private IStudioWindow         _window;
        private IExtension            _extension;

        /// <summary>
        /// Optional sources for Available and Enabled, kept so their ValueChanged handlers can be
        /// detached when they are replaced.
        /// </summary>
        private ICondition            _availableCondition;
        private ICondition            _enabledCondition;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Runs the action's work; each concrete action decides what that is.
        /// </summary>
        public abstract void Execute();

	    #endregion

        #region Events

        public event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the display properties, setting Id never raises PropertyChanged.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // The inequality guard keeps repeated assignments silent. The same guard is used
                // by every setter below except Icon.
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Text);
                }
            }
        }

        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                if (_toolTipText != value)
                {
                    _toolTipText = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.ToolTipText);
                }
            }
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // There is no equality check here, so assigning the same icon, or null, still
                // raises PropertyChanged.
                _icon = value;
                OnPropertyChanged(ActionPropertyChangedEventArgs.Icon);
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Enabled);
                }
            }
        }

        public bool Available
        {
            get
            {
                return _available;
            }
            set
            {
                if (_available != value)
                {
                    _available = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Available);
                }
            }
        }

        public ActionStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                if (_style != value)
                {
                    _style = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Style);
                }
            }
        }

        public ActionSize Size
        {
            get
            {
                return _size;
            }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Size);
                }
            }
        }
        
        public Color FontColor
        {
            get
            {
                return _fontColor;
            }

            set
            {
                if (_fontColor != value)
                {
                    _fontColor = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.FontColor);
                }
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }

            set
            {
                if (_backgroundColor != value)
                {
                    _backgroundColor = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.BackgroundColor);
                }
            }
        }

        public Color HoverBackgroundColor
        {
            get
            {
                return _hoverBackgroundColor;
            }

            set
            {
                if (_hoverBackgroundColor != value)
                {
                    _hoverBackgroundColor = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.HoverBackgroundColor);
                }
            }
        }

        public bool Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                if (_bold != value)
                {
                    _bold = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Bold);
                }
            }
        }

        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.Checked);
                }
            }
        }

        public string ActionGroup
        {
            get
            {
                return _actionGroup;
            }
            set
            {
                if (_actionGroup != value)
                {
                    _actionGroup = value;
                    OnPropertyChanged(ActionPropertyChangedEventArgs.ActionGroup);
                }
            }
        }

		public void Init(IStudioWindow window)
		{
            _window = window;

            // The window is stored before OnInit runs, so overrides can already read Window.
            OnInit(window);
		}

        protected virtual void OnInit(IStudioWindow window)
        {
            // Do nothing.
        }

        public IStudioWindow Window
        {
            get
            {
                return _window;
            }
        }

        public IExtension Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                _extension = value;

                // Id is written through the field, so filling it from the attribute raises no
                // event.
                if (Id == null)
                {
                    _id = ActionAttribute.Id;
                }

                // Only null counts as unset: values given earlier, for example by
                // AbstractDynamicAction's constructor, are kept, and an empty string is not
                // replaced.
                if (Text == null)
                {
                    Text = ActionAttribute.Name;
                }

                if (ToolTipText == null)
                {
                    ToolTipText = ActionAttribute.Description;
                }

                if (Icon == null)
                {
                    // The attribute names an icon resource, which is loaded from the extension's
                    // plugin; with no name given, the icon stays null.
                    Icon = ActionAttribute.Icon != null ?
                        Extension.Plugin.GetPluginResource<System.Drawing.Icon>(ActionAttribute.Icon) : null;
                }

                // Example: an attribute with ActionSize.Large sets Size to Large on the first
                // assignment; assigning Extension again leaves any later Size change alone.
                if (!_sizeSet)
                {
                    Size = ActionAttribute.Size;
                    _sizeSet = true;
                }
            }
        }

        public ActionAttribute ActionAttribute
        {
            get
            {
                // Reads through _extension, so Extension must be set first, and the cast throws
                // InvalidCastException if the extension's attribute is not an ActionAttribute.
                return (ActionAttribute)_extension.ExtensionAttribute;
            }
        }

        #endregion

        #region Methods

        protected AbstractAction()
        {
        }

        protected virtual void OnPropertyChanged(ActionPropertyChangedEventArgs e)
        {
            // Raised only when there are subscribers; overrides can add work, as the popup action
            // does in UpdateAction.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #endregion

        #region Condition Support

        void _availableCondition_ValueChanged(Platform.Extensions.ICondition condition)
        {
            // The handler ignores its argument and re-reads the stored condition, which the
            // setters keep subscribed.
            Available = _availableCondition.Value;
        }

        void _enabledCondition_ValueChanged(Platform.Extensions.ICondition condition)
        {
            Enabled = _enabledCondition.Value;
        }

        protected Platform.Extensions.ICondition AvailableCondition
        {
            get
            {
                return _availableCondition;
            }
            set
            {
                // Detaching the old condition before attaching the new one keeps exactly one
                // condition driving Available.
                if (_availableCondition != null)
                {
                    _availableCondition.ValueChanged -= _availableCondition_ValueChanged;
                }

                _availableCondition = value;

                if (_availableCondition != null)
                {
                    _availableCondition.ValueChanged += _availableCondition_ValueChanged;
                }

                // Copying the current value at once means Available matches the new condition
                // without waiting for its first change event.
                Available = _availableCondition.Value;
            }
        }

        protected Platform.Extensions.ICondition EnabledCondition
        {
            get
            {
                return _enabledCondition;
            }
            set
            {
                if (_enabledCondition != null)
                {
                    _enabledCondition.ValueChanged -= _enabledCondition_ValueChanged;
                }

                _enabledCondition = value;

                if (_enabledCondition != null)
                {
                    _enabledCondition.ValueChanged += _enabledCondition_ValueChanged;
                }

                // Same ordering as AvailableCondition: unsubscribe the old condition, subscribe
                // the new one, then sync Enabled immediately.
                Enabled = _enabledCondition.Value;
            }
        }

        #endregion
    }
}
