/*
 * Shows a view part to a view through its descriptor's metadata and availability, without creating
 * the part itself. The constructor copies name, description and icon from the descriptor and
 * subscribes to the descriptor's availability condition, whose changes are passed on as
 * AvailableChanged. The part is created from the descriptor only when ViewPart is first read.
 * Name, Description, Shortcut and Icon can be overwritten afterwards, and each raises its own
 * change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class PluginViewPartReference : IViewPartReference
    {
        private readonly ViewPartDescriptor _descriptor;
        private IViewPart _lazyViewPart;
        private readonly ICondition _availableCondition;
        private string _name;
        private string _description;
        private Icon _icon;
        private Keys _shortCut;

        public PluginViewPartReference(IView view, ViewPartDescriptor descriptor)
        {
            _descriptor = descriptor;
            _name = descriptor.Name;
            _description = descriptor.Description;
            _icon = descriptor.Icon;
            // The descriptor caches this condition, so every reference built from the same
            // descriptor shares one condition object, created with the initializer of whichever
            // view asked first.
            _availableCondition = _descriptor.GetAvailableCondition(new ViewConditionInitializer(view));
            // The subscription holds this reference only weakly, so the shared condition does not
            // keep it alive.
            WeakReference weakSelf = new WeakReference(this);
            _availableCondition.ValueChanged += condition =>
            {
                // Target is null once this reference has been collected; the handler then does
                // nothing, although it stays attached to the condition.
                PluginViewPartReference self = weakSelf.Target as PluginViewPartReference;
                if (self != null)
                {
                    self._availableCondition_ValueChanged(condition);
                }
            };
        }

        void _availableCondition_ValueChanged(ICondition condition)
        {
            OnAvailableChanged();
        }

        public event ViewPartReferenceEventHandler NameChanged;
        public event ViewPartReferenceEventHandler DescriptionChanged;
        public event ViewPartReferenceEventHandler ShortcutChanged;
        public event ViewPartReferenceEventHandler IconChanged;

        public string Id
        {
            get { return _descriptor.Id; }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Each assignment raises NameChanged, even when the new value equals the old one;
                // the other three setters follow the same rule.
                _name = value;

                OnNameChanged();
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;

                OnDescriptionChanged();
            }
        }

        public Keys Shortcut
        {
            get { return _shortCut; }
            set
            {
                _shortCut = value;

                OnShortcutChanged();
            }
        }

        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;

                OnIconChanged();
            }
        }

        public bool Available 
        {
            // Read from the condition on every call rather than stored here.
            get { return _availableCondition.Value; }
        }

        public bool IsInitialized
        {
            // True only after ViewPart has been read once; reading this property never creates the
            // part.
            get { return _lazyViewPart != null; }
        }

        public IViewPart ViewPart
        {
            get
            {
                // The part is created on first access and the same instance is returned
                // afterwards; if the descriptor returns null, the next read tries again.
                if (_lazyViewPart == null)
                {
                    _lazyViewPart = _descriptor.CreateInstance();
                }
                return _lazyViewPart;
            }
        }

        public event ViewPartReferenceEventHandler AvailableChanged;

        protected virtual void OnNameChanged()
        {
            // Handlers get only this reference as sender and must read the new value back from the
            // property.
            if (NameChanged != null)
            {
                NameChanged(this);
            }
        }

        protected virtual void OnDescriptionChanged()
        {
            if (DescriptionChanged != null)
            {
                DescriptionChanged(this);
            }
        }

        protected virtual void OnIconChanged()
        {
            if (IconChanged != null)
            {
                IconChanged(this);
            }
        }

        protected virtual void OnShortcutChanged()
        {
            if (ShortcutChanged != null)
            {
                ShortcutChanged(this);
            }
        }

        /// <summary>
        /// Reached only from the condition callback, because Available has no setter.
        /// </summary>
        private void OnAvailableChanged()
        {
            if (AvailableChanged != null)
            {
                AvailableChanged(this);
            }
        }
    }
}
