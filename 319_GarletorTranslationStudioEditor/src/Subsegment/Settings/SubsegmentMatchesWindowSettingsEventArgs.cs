/*
 * Event arguments carrying a subsegment matches window settings object in a settable property.
 */
using Garletor.TranslationStudio.Api.Editor;
using System;

namespace Garletor.TranslationStudio.Editor.Subsegment.Settings
{
    public class SubsegmentMatchesWindowSettingsEventArgs : EventArgs
    {
        public ISubsegmentMatchesWindowSettings Properties { get; set; }
    }
}
