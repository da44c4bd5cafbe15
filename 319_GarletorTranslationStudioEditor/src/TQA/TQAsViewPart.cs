using System;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TQA
{
    /// <summary>
    /// The editor's TQA window over the TQA tracker: it lists the TQAs of the active document (or of every open
    /// document) again whenever they change, and opens their chart.
    /// </summary>
    internal class TQAsViewPart : AbstractViewPart
    {
        private readonly ITQATracker _tracker;
        private TQAsViewPartControl _control;

        public TQAsViewPart(ITQATracker tracker)
        {
            _tracker = tracker;
        }

        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new TQAsViewPartControl(_tracker);
                _tracker.OnNotifyViewpartUpdate += Tracker_OnNotifyViewpartUpdate;
                _control.UpdateTQAs();
            }
            return _control;
        }

        private void Tracker_OnNotifyViewpartUpdate(object sender, EventArgs e)
        {
            _control?.UpdateTQAs();
        }
    }
}
