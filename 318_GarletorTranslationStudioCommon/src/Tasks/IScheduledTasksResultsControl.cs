/*
 * Declares a wizard page control that runs an automatic collaborative task as a compound job.
 * Callers set the task, optionally with job requests to run before and after it, then call Start;
 * Cancel, Restart and ShowResults each have a Can flag that reports availability. Events report
 * restart requests and job creation.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public interface IScheduledTasksResultsControl : IJobWizardPageControl
    {
        event EventHandler RestartRequested;
        event EventHandler JobCreated;

        bool ShowDefaultButtons { set; get; }

        /// <summary>
        /// Browsable(false) hides this from the designer's property grid, and DefaultValue marks
        /// null as its default.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        IAutomaticCollaborativeTask AutomaticTask { get; } 

        void SetTaskToExecute(IAutomaticCollaborativeTask automaticTask);

        void SetTaskToExecute(IAutomaticCollaborativeTask automaticTask, IJobRequest[] executeBeforeTask, IJobRequest[] executeAfterTask);

        bool CanCancel { get; }
        bool CanRestart { get; }
        bool CanShowResults { get; }

        [Browsable(false)]
        [DefaultValue(true)]
        // Whether a click on the task file opens the file.
        bool AllowTaskFileOpen { set; get; }

        ICompoundJob Start();
        void Cancel();
        ICompoundJob Restart();
        void ShowResults();
    }
}
