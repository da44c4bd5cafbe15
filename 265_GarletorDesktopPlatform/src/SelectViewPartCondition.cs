/*
 * Condition that is true only while the studio window's active view implements IViewWithParts and
 * holds at least one view part. The constructor subscribes to active-view changes and to the
 * aggregated ViewPartCollectionModifiedEvent. Both handlers call UpdateValue, so the value is
 * refreshed when either the view or its parts change.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public class SelectViewPartCondition : AbstractCondition,ISelectViewPartCondition
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        
        public SelectViewPartCondition(IStudioWindow studioWindow,IEventAggregator eventAggregator)
        {
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _studioWindow.ActiveViewChanged += Window_ActiveViewChanged;

            _eventAggregator.GetEvent<ViewPartCollectionModifiedEvent>().Subscribe(OnViewPartCollectionModified);
        }
        
        private void OnViewPartCollectionModified(ViewPartCollectionModifiedEvent modified)
        {
            UpdateValue();
        }

        protected void Window_ActiveViewChanged(object sender, EventArgs eventArgs)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return ActiveDockingView != null && ActiveDockingView.ViewParts.Any();
        }

        /// <summary>
        /// Returns null both when no view is active and when the active view does not implement
        /// IViewWithParts, since the as cast yields null for other types.
        /// </summary>
        private IViewWithParts ActiveDockingView
        {
            get
            {
                if (_studioWindow.ActiveView == null)
                {
                    return null;
                }

                return _studioWindow.ActiveView as IViewWithParts;
            }
        }
    }
}
