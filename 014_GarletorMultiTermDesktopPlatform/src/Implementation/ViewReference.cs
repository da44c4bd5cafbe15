/*
 * Holds one view for a studio window: descriptor data, enabled and available state, and the view
 * instance. The view is created only on first access. In the constructor it takes the descriptor's
 * enabled and available conditions, built with the window's condition initializer, and subscribes
 * to their value changes. Each change is passed on as this reference's EnabledChanged or
 * AvailableChanged event.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System.Drawing;
    using System.Windows.Forms;
    using Extensions;

    internal class ViewReference : IViewReference
    {
        private StudioWindow _window;
        private ViewDescriptor _descriptor;
        private IView _lazyView;
        private ICondition _availableCondition;
        private ICondition _enabledCondition;

        public ViewReference(StudioWindow window, ViewDescriptor descriptor)
        {
            _window = window;
            _descriptor = descriptor;
            // The descriptor caches its conditions, so these are the same condition objects the
            // descriptor returns to every later caller.
            _availableCondition = descriptor.GetAvailableCondition(
               window.ConditionInitializer);
            _availableCondition.ValueChanged += new ConditionValueChangedEventHandler(AvailableCondition_ValueChanged);
            _enabledCondition = descriptor.GetEnabledCondition(
               window.ConditionInitializer);
            _enabledCondition.ValueChanged += new ConditionValueChangedEventHandler(EnabledCondition_ValueChanged);
        }

        public event ViewReferenceEventHandler EnabledChanged;
        public event ViewReferenceEventHandler AvailableChanged;

        public IStudioWindow Window { 
            get { return _window; } 
        }

        public string Id {
            get { return _descriptor.Id; }
        }

        public string Name {
            get { return _descriptor.Name; }
        }

        public string Description {
            get { return _descriptor.Description; }
        }

        public Icon Icon {
            get { return _descriptor.Icon;}
        }

        public string HelpTopic {
            get { return _descriptor.HelpTopic; }
        }

        public Keys Shortcut {
            get { return _descriptor.Shortcut; }
        }

        public bool Enabled {
            get { return _enabledCondition.Value;}
        }

        public bool Available
        {
            get { return _availableCondition.Value;}
        }
 
        /// <summary>
        /// Reports whether the view exists without creating it, unlike reading View.
        /// </summary>
        public bool IsInitialized
        {
            get { return _lazyView != null; }
        }
 
        public IView View
        {
            get
            {
                // The descriptor creates a new view on each call, so this field is what keeps one
                // view per reference.
                if (_lazyView == null)
                {
                    _lazyView = _descriptor.CreateInstance();
                }

                return _lazyView;
            }
        }

        protected virtual void OnEnabledChanged()
        {
            if (EnabledChanged != null)
            {
                EnabledChanged(this);
            }
        }

        protected virtual void OnAvailableChanged()
        {
            if (AvailableChanged != null)
            {
                AvailableChanged(this);
            }
        }

        private void EnabledCondition_ValueChanged(ICondition condition)
        {
           OnEnabledChanged();
        }

        private void AvailableCondition_ValueChanged(ICondition condition)
        {
            OnAvailableChanged();
        }
    }
}
