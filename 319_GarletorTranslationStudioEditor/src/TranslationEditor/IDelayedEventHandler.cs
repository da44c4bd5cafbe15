/*
 * Defines an event that is held back until a delay passes, tracking its trigger time, pending
 * state and the control it belongs to.
 */
using Garletor.DesktopEditor.EditorApi;
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public interface IDelayedEventHandler
    {
        long TriggerTime { get; set; }
        int DelayTime { get; set; }
        Action HandlerModified { get; set; }
        bool HasPendingEvent { get; }
        Control Context { get; set; }
        void FireEvent();
    }
}
