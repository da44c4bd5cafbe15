/*
 * Keeps a status-bar label in step with the server manager's synchronization events. Create builds
 * the label and subscribes the three handlers, so no event reaches the label before Create runs.
 * Each handler moves its label change onto the studio's UI thread. A start clears the gathered
 * errors and stops any pending clear. Operation events update the text or record errors.
 * Completion shows the final state, then starts a 3000 ms timer that blanks the label. The tooltip
 * is rebuilt from the current text plus every error gathered since the last start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.ProjectApi.Server;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    public class SynchronizationStatusBarLabel : IDisposable
	{
        private ICommandBarLabel _label;
        /// <summary>
        /// Holds the errors gathered since the last sync start. Initialise clears it;
        /// SetSyncComplete and GetToolTipText read it.
        /// </summary>
        private readonly List<SyncOperationEventArgs> _errorEvents = new List<SyncOperationEventArgs>(); 
        private IStudio _studio;

        /// <summary>
        /// Each icon is created once at 16 by 16 and reused for every update; Dispose releases all
        /// three.
        /// </summary>
        private readonly Icon _syncingInProgressIcon = new Icon(ImageResources.syncing_inprogress, 16, 16);
        private readonly Icon _syncingCompletedIcon = new Icon(ImageResources.syncing_complete, 16, 16);
        private readonly Icon _syncingErrorsIcon = new Icon(ImageResources.syncing_errors, 16, 16);
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        /// <summary>
        /// Stays null until the first delayed clear creates it, and is then reused.
        /// </summary>
        private ITimerWrapper _timer;

        public SynchronizationStatusBarLabel(ITimerWrapperFactory timerWrapperFactory)
        {
            _timerWrapperFactory = timerWrapperFactory;
        }

		public ICommandBarLabel Create(IInternalUIFactory uiFactory, IStudio studio, ICommuteServerManager commuteServerManager)
		{
			_studio = studio;
            _label = uiFactory.CreateStatusBarLabel("ProjectServerSynchronizationStatusBarLabel");
            _label.SizingMode = CommandBarLabelSizingMode.AdjustWidthToContent;
            // Making the CommandBarItem visible first triggers an internal CommandBar
            // layout event resulting in the correct behaviour when subsequently adjusting
            // text or icons, i.e. prevents jumping of the layout/adjacent items
            _label.Visible = true;

            commuteServerManager.SyncStart += commuteServerManager_SyncStart;
            commuteServerManager.SyncOperation += commuteServerManager_SyncOperation;
            commuteServerManager.SyncComplete += commuteServerManager_SyncComplete;
			return _label;
		}

        private void commuteServerManager_SyncStart(object sender, SyncEventArgs e)
        {
            // Initialise runs for every start, but the Synchronizing text appears only for full
            // project updates.
            if (_studio.InvokeRequired)
            {
                _studio.Invoke(new MethodInvoker(Initialise), null);
                if (e.IsFullProjectUpdate)
                    _studio.Invoke(new MethodInvoker(SetSyncStart), null);
            }
            else
            {
                Initialise();
                if (e.IsFullProjectUpdate)
                    SetSyncStart();
            }
        }

        private void commuteServerManager_SyncOperation(object sender, SyncOperationEventArgs e)
        {
            // Only progress from full updates and errors from any sync reach the label; other
            // in-progress events are dropped.
            if (e.IsFullProjectUpdate || e.Status == SyncOperationStatus.Error)
            {
                _studio.Invoke(new MethodInvoker(() => SetSyncOperation(e)), null);
            }
        }

        private void commuteServerManager_SyncComplete(object sender, SyncEventArgs e)
        {
            if (e.IsFullProjectUpdate)
            {
                _studio.Invoke(new MethodInvoker(SetSyncComplete), null);
            }
            // Sync operations never call Finish in the TW so always need to clear the label after a delay.
            _studio.Invoke(new MethodInvoker(ClearLabelDelayed), null);
        }

        private void SetSyncStart()
        {
            _label.Text = StringResources.SynchronizationStatusBarLabel_Synchronizing;
            _label.ToolTipText = StringResources.SynchronizationStatusBarLabel_Synchronizing_ToolTip;
            _label.Icon = _syncingInProgressIcon;
        }

        private void SetSyncOperation(SyncOperationEventArgs e)
        {
            if (e.Status == SyncOperationStatus.InProgress)
            {
                // The text names the current operation. An error leaves the text unchanged,
                // records the event and switches the icon.
                _label.Text = String.Format(StringResources.SynchronizationStatusBarLabel_SynchronizingX, e.Description);
            }
            else if (e.Status == SyncOperationStatus.Error)
            {
                _errorEvents.Add(e);
                _label.Icon = _syncingErrorsIcon;
            }

            // The tooltip is rebuilt on every event, so it always lists all errors recorded so
            // far.
            _label.ToolTipText = GetToolTipText(_label.Text);
        }

        private void SetSyncComplete()
        {
            // One or more errors since the last start turn the final state into "completed with
            // errors".
            if (_errorEvents.Count > 0)
            {
                _label.Text = StringResources.SynchronizationStatusBarLabel_Synchronization_CompletedWithErrors;
                _label.Icon = _syncingErrorsIcon;
            }
            else
            {
                _label.Text = StringResources.SynchronizationStatusBarLabel_Synchronization_Completed;
                _label.Icon = _syncingCompletedIcon;
            }

            _label.ToolTipText = GetToolTipText(_label.Text);
        }

        private void Initialise()
        {
            // Stopping a pending clear keeps the previous completion's timer from blanking a new
            // sync's text.
            if (_timer!=null && _timer.Enabled)
            {
                _timer.Stop();
            }

            _errorEvents.Clear();
        }
        
        private void ClearLabelDelayed()
        {
            if (_timer == null)
            {
                // The Elapsed handler is attached only when the timer is created, so repeated
                // delayed clears never attach it twice.
                _timer = _timerWrapperFactory.GetTimer();
                _timer.Elapsed += _timer_Tick;
                _timer.Interval = 3000;
            }

            // Initialise stops this timer if a new sync starts before it fires.
            _timer.Start();
        }

        /// <summary>
        /// This is raised on the timer's thread, so the label update goes through _studio.Invoke
        /// like the other label updates.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            _studio.Invoke(new MethodInvoker(() =>
            {
                _label.Text = String.Empty;
                _label.Icon = null;
            }), null);
            // Stopping after the first tick makes each delayed clear fire once.
            _timer.Stop();
        }

        /// <summary>
        /// Builds the title line and, when errors exist, a heading plus one tab-indented line per
        /// error with its description and exception message. With two errors the tooltip has four
        /// lines.
        /// </summary>
        private string GetToolTipText(string title)
        {
            var toolTipText = new StringBuilder();
            toolTipText.AppendLine(title);
            if (_errorEvents.Count > 0)
            {
                toolTipText.AppendLine(StringResources.SynchronizationStatusBarLabel_ToolTip_Errors);
                foreach (SyncOperationEventArgs errorEvent in _errorEvents)
                {
                    toolTipText.AppendLine("\t" + String.Format(StringResources.SynchronizationStatusBarLabel_ToolTip_ErrorX, errorEvent.Description, errorEvent.Exception.Message));
                }
            }
            return toolTipText.ToString();
        }

        public void Dispose()
		{
			// The label and timer are disposed only if they were created; the three icons are
			// always disposed.
			_label?.Dispose();
            _timer?.Dispose();
            _syncingCompletedIcon?.Dispose();
            _syncingErrorsIcon?.Dispose();
            _syncingInProgressIcon?.Dispose();

            GC.SuppressFinalize(this);
		}

    }
}
