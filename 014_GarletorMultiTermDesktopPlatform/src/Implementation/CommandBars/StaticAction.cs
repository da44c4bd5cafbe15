/*
 * Presents one static command as a UI action: text, tooltip, icon, style, colours and group come
 * straight from its descriptor, while Checked is local state. Enabled and Available are read from
 * conditions that the descriptor resolves through the window's ConditionInitializer. Both
 * conditions are fetched on first read, and their changes are then re-raised as PropertyChanged.
 * The first Execute creates the real action instance from the descriptor, passes it any
 * non-trivial conditions, initializes it with the window, and then delegates to it.
 */
using System;
using System.Drawing;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	internal class StaticAction: IAction, IStaticAction
	{
        private StudioWindow _window;
        private StaticActionDescriptor _descriptor;

		private ICondition _lazyEnabledCondition;
		private ICondition _lazyAvailableCondition;
		private bool _checked;
		private IStaticAction _lazyAction;

		public StaticAction(StudioWindow window, StaticActionDescriptor descriptor)
		{
			_window = window;
			_descriptor = descriptor;
			// The checked state is taken from the descriptor only here, so from then on the
			// Checked setter is the only writer.
			_checked = _descriptor.Checked;
		}

		public StaticActionDescriptor Descriptor
        {
            get { return _descriptor; }
        }

		public event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;

		public string Id
		{
			get { return _descriptor.Id; }
		}

		public string Text
		{
			get { return _descriptor.Name; }
		}

		public string ToolTipText
		{
			get { return _descriptor.Description; }
		}

		public Icon Icon
		{
			get { return _descriptor.Icon; }
		}

		public bool Enabled
		{
			// The first read resolves the condition and subscribes to it, so Enabled change
			// notifications only start once something has read Enabled.
			get { return EnabledCondition.Value; }
		}

		public bool Available
		{
			get { return AvailableCondition.Value; }
		}

		public ActionStyle Style
		{
			get { return _descriptor.Style; }
		}

		public ActionSize Size
		{
			get { return _descriptor.Size; }
		}

		public Color FontColor
		{
			get { return _descriptor.FontColor; }
		}

		public Color BackgroundColor
	    {
	        get { return _descriptor.BackgroundColor; }
	    }

		public Color HoverBackgroundColor
		{
			get { return _descriptor.HoverBackgroundColor; }
		}

		public bool Bold
		{
			get { return _descriptor.Bold; }
		}

		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				// PropertyChanged is raised on every set, even when the new value equals the old
				// one.
				OnPropertyChanged(ActionPropertyChangedEventArgs.Checked);
			}
		}

		public string ActionGroup
		{
			get { return _descriptor.ActionGroup; }
		}

		public void Execute()
		{
            // The instance is created and set up once, on the first Execute, and later calls reuse
            // it.
            if (_lazyAction == null)
            {   
                _lazyAction = _descriptor.CreateInstance();

                IConditionAware action = _lazyAction as IConditionAware;
                if (action != null)
                {
                    // Conditions equal to the shared TrueCondition.Instance are not reported. Any
                    // other condition is passed to a condition-aware action together with the
                    // ConditionResult that says which property it controls.
                    ICondition enabledCondition = _descriptor.GetEnabledCondition(_window.ConditionInitializer);
                    if (enabledCondition != TrueCondition.Instance)
                    {
                        action.OnConditionAdded(enabledCondition, ConditionResult.Enabled);
                    }

                    ICondition availableCondition = _descriptor.GetAvailableCondition(_window.ConditionInitializer);
                    if (availableCondition != TrueCondition.Instance)
                    {
                        action.OnConditionAdded(availableCondition, ConditionResult.Available);
                    }
                }

                // Init runs after the conditions have been added, and only once, because this
                // whole block is skipped once _lazyAction is set.
                _lazyAction.Init(_window);
            }
			      
			_lazyAction.Execute();
		}

		private ICondition EnabledCondition
		{
			get
			{
				if (_lazyEnabledCondition == null)
				{
					_lazyEnabledCondition = _descriptor.GetEnabledCondition(_window.ConditionInitializer);
                    // The handler is attached once, when the field is first filled, and stays
                    // attached for the life of this object.
                    _lazyEnabledCondition.ValueChanged += new ConditionValueChangedEventHandler(_lazyEnabledCondition_ValueChanged);                   
				}

				return _lazyEnabledCondition;
			}
		}

		private ICondition AvailableCondition
		{
			get
			{
				if (_lazyAvailableCondition == null)
				{
					_lazyAvailableCondition = _descriptor.GetAvailableCondition(_window.ConditionInitializer);
                    _lazyAvailableCondition.ValueChanged += new ConditionValueChangedEventHandler(_lazyAvailableCondition_ValueChanged);
				}

				return _lazyAvailableCondition;
			}
		}

		private void _lazyEnabledCondition_ValueChanged(ICondition condition)
		{
			OnPropertyChanged(ActionPropertyChangedEventArgs.Enabled);
		}

		private void _lazyAvailableCondition_ValueChanged(ICondition condition)
		{
			OnPropertyChanged(ActionPropertyChangedEventArgs.Available);
		}

		protected virtual void OnPropertyChanged(ActionPropertyChangedEventArgs e)
		{
			// With no subscribers, raising the event does nothing.
			if(PropertyChanged!=null)
			{
				PropertyChanged(this, e);
			}
		}

        /// <summary>
        /// Init does nothing here, because the window is already supplied to the constructor.
        /// </summary>
        public void Init(IStudioWindow window)
        {            
        }
    }
}
