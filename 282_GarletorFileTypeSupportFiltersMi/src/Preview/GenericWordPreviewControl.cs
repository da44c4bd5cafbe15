using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSOFramer;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using TrackBar = System.Windows.Forms.TrackBar;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    /// <summary>
    /// Base class for any Word-based preview control.
    /// </summary>
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        /// <summary>
        /// Opens the WORD file specified by filePath in MS-WORD.
        /// </summary>
        /// <param name="filePath">The filePath for the WORD document to be opened.</param>
        protected abstract object OpenWordFile(string filePath);

        protected dynamic Application;
        private dynamic _document;
        protected object View;
        private PreviewControlHandler _windowSelectionChanged;

        protected GenericWordPreviewControl()
        {
            _currentHightlightedRangeIndexes = new List<int>();
        }

        /// <summary>
        /// Event fired when the highlighted range is changed.
        /// </summary>
        public event PreviewControlHandler WindowSelectionChanged
        {
            add { _windowSelectionChanged += value; }
            remove { _windowSelectionChanged -= value; }
        }

        /// <summary>
        /// Method passed to preview server responsible for calling
        /// refresh on the control.
        /// </summary>
        public Action<bool> RefreshPreview { private get; set; }

        /// <summary>
        /// Closes the application window.
        /// </summary>
        protected abstract void CloseApplication();

        /// <summary>
        /// Called by MS-Word when the selection/position in MS-WORD changes.
        /// </summary>
        public void _WindowSelectionChanged(dynamic selection)
        {
            // Selection changes from other documents open in the same application are ignored by
            // comparing full names.
            if (_document.FullName.Equals(selection.Document.FullName) && _windowSelectionChanged != null)
            {
                // Listeners get no selection payload and must query the current state themselves.
                _windowSelectionChanged(null);
            }
        }

        private dynamic _currentHightlightedRange;

        /// <summary>
        /// Parses a marker of the form prefix:paragraphUnitId:rest. Returns null when there are
        /// fewer than two colons. Only the leading digits of the third part become the segment id,
        /// so "GARLETOR:pu1:12t" gives paragraph unit "pu1" and segment "12".
        /// </summary>
        private static SegmentReference ParseSegmentReference(string markerText)
        {
            // the format is GARLETOR:<pargraph unit id>:<segment id>:<#|t|s>
            var text = markerText.Split(new[] { ':' }, 3);

            // Split is capped at three parts, so any colons after the second stay inside text[2]
            // and never add parts.
            if (text.Length < 3)
            {
                return null;
            }

            var paragraphUnitId = text[1];
            // If text[2] starts with no digit, the match fails and the segment id is an empty
            // string.
            var result = Regex.Match(text[2], @"^[0-9]+");
            var segmentId = result.ToString();
            // The file id is always a new FileId; only the paragraph unit and segment come from
            // the marker.
            return new SegmentReference(new FileId(), new ParagraphUnitId(paragraphUnitId), new SegmentId(segmentId));
        }

        #region Event handling

        /// <summary>
        /// This method does nothing but add sonething to the event handler list.
        /// </summary>
        protected void AddApplicationEventHandler(string eventName, string methodName)
        {
            var eventInfo = GetWindowSelectionEventInfo(eventName);
            var d = GetWindowSelectionEventHandler(methodName, eventInfo);
            // Application must be set before attaching, since the event is resolved from its
            // runtime type.
            eventInfo.AddEventHandler(Application, d);
        }

        /// <summary>
        /// This method does nothing but remove something from the event handler list.
        /// </summary>
        protected void RemoveApplicationEventHandler(string eventName, string methodName)
        {
            var eventInfo = GetWindowSelectionEventInfo(eventName);
            var d = GetWindowSelectionEventHandler(methodName, eventInfo);
            eventInfo.RemoveEventHandler(Application, d);
        }

        private dynamic GetWindowSelectionEventInfo(string eventName)
        {
            var type = Application.GetType();
            return type.GetEvent(eventName);
        }

        private object GetWindowSelectionEventHandler(string methodName, dynamic eventInfo)
        {
            // The method is looked up by name among public members of the runtime type, so
            // handlers passed by name must be public.
            var methodInfo = GetType().GetMethod(methodName);
            var t = eventInfo.EventHandlerType;
            // Create delegate instance.
            var allocate = Delegate.CreateDelegate(t, this, methodInfo);
            return allocate;
        }

        #endregion
    }
}
