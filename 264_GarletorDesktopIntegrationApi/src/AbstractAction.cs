using System;
using System.Drawing;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Base of a plug-in's action. Its id, text, description and icon come from its Action
    /// attribute; the action sets whether it is enabled and available, and tells the platform when
    /// these change.
    /// </summary>
    public abstract class AbstractAction : Extensions.Internal.IAction, IExtensionAware
    {
        private IExtension _extension;
        private string _text;
        private string _toolTipText;
        private Icon _icon;
        private bool _enabled = true;
        private bool _available = true;
        private bool _checked;
        private ActionSize _displayType;

        public event EventHandler<Extensions.Internal.ActionPropertyChangedEventArgs> PropertyChanged;

        public IExtension Extension
        {
            get => _extension;
            set
            {
                _extension = value;
                var attribute = value?.ExtensionAttribute;
                if (attribute == null)
                {
                    return;
                }

                _text = _text ?? attribute.Name;
                _toolTipText = _toolTipText ?? attribute.Description;
                if (_icon == null && attribute.Icon != null)
                {
                    _icon = value.Plugin.GetPluginResource<Icon>(attribute.Icon);
                }
                // The size the first layout asks for; the two enumerations name their sizes alike.
                var layout = value.GetAuxiliaryExtensionAttributes<Extensions.ActionLayoutAttribute>().FirstOrDefault();
                if (layout != null)
                {
                    _displayType = (ActionSize)(int)layout.DisplayType;
                }
            }
        }

        public string Id => _extension?.ExtensionAttribute.Id;

        public string Text
        {
            get => _text;
            set => Set(ref _text, value, ActionProperties.Text);
        }

        public string ToolTipText
        {
            get => _toolTipText;
            set => Set(ref _toolTipText, value, ActionProperties.ToolTipText);
        }

        public Icon Icon
        {
            get => _icon;
            set => Set(ref _icon, value, ActionProperties.Icon);
        }

        public bool Enabled
        {
            get => _enabled;
            set => Set(ref _enabled, value, ActionProperties.Enabled);
        }

        public bool Available
        {
            get => _available;
            set => Set(ref _available, value, ActionProperties.Available);
        }

        public bool Checked
        {
            get => _checked;
            set => Set(ref _checked, value, ActionProperties.Checked);
        }

        /// <summary>
        /// The size the action is shown at (named so that the actions' layout attributes can still name the
        /// DisplayType enumeration).
        /// </summary>
        public ActionSize DisplaySize
        {
            get => _displayType;
            set => Set(ref _displayType, value, ActionProperties.Size);
        }

        public virtual ActionStyle Style => ActionStyle.Default;

        public virtual string ActionGroup => null;

        /// <summary>
        /// Called once the main window is ready.
        /// </summary>
        public virtual void Initialize()
        {
        }

        protected abstract void Execute();

        /// <summary>
        /// Runs the action; an action that runs returns true.
        /// </summary>
        bool Extensions.Internal.IAction.Execute()
        {
            Execute();
            return true;
        }

        private void Set<T>(ref T field, T value, ActionProperties property)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new Extensions.Internal.ActionPropertyChangedEventArgs(property));
        }
    }
}
