/*
 * Keeps a status-bar label in step with the overwrite mode of whichever maintenance session is
 * currently active. The constructor creates the session listener, adds the label, sets its first
 * text and subscribes to the current session's OverwriteModeChanged event. When the active session
 * switches, the handler moves that subscription from the old session to the new one and refreshes
 * the label. Any overwrite toggle also refreshes it. Dispose removes the subscription on the
 * current session.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class StatusBarLabels : IDisposable
    {
        ActiveMaintenanceSessionListener _activeMaintenanceSessionListener;
        private readonly IStatusBar _statusBar;
        private readonly ICommandBarLabel _overwriteLabel;
        private readonly ITranslationMemoryManagementService _tmmService;

        public StatusBarLabels(IStatusBar statusBar, IInternalUIFactory internalUIFactory, ITranslationMemoryManagementService tmmService)
        {
            _tmmService = tmmService;
            // Must run after _tmmService is assigned, because the listener is built from that
            // field.
            InitializeActiveMaintenanceSessionListener();
            _statusBar = statusBar;
            _overwriteLabel = internalUIFactory.CreateStatusBarLabel("TmManagerView_OverwriteStatusBarLabel");           
            _statusBar.Add(_overwriteLabel);
            // Runs only after _overwriteLabel exists. It shows the right text at once rather than
            // waiting for the first change.
            UpdateOverwriteLabel();
            // The change handler only attaches to sessions that become active later, so the
            // session already active at construction is attached here.
            AttachToOverwriteModeChanged(_activeMaintenanceSessionListener.ActiveMaintenanceSession);
            _tmmService = tmmService;
        }

        private void InitializeActiveMaintenanceSessionListener()
        {
            _activeMaintenanceSessionListener = new ActiveMaintenanceSessionListener(_tmmService);
            _activeMaintenanceSessionListener.ActiveMaintenanceSessionChanged += _activeMaintenanceSessionListener_ActiveMaintenanceSessionChanged;
        }

        /// <summary>
        /// Detaching before attaching leaves exactly one subscription. With no active session, the
        /// old and new sessions may be null, and both helpers skip null.
        /// </summary>
        void _activeMaintenanceSessionListener_ActiveMaintenanceSessionChanged(object sender, ActiveMaintenanceSessionChangedEventArgs e)
        {
            DetachFromOverwriteModeChanged(e.OldMaintenanceSession);
            AttachToOverwriteModeChanged(e.NewMaintenanceSession);
            UpdateOverwriteLabel();
        }

        private void DetachFromOverwriteModeChanged(IMaintenanceSession maintenanceSession)
        {
            if (maintenanceSession != null)
            {
                maintenanceSession.OverwriteModeChanged -= maintenanceSession_OverwriteModeChanged;
            }  
        }

        private void AttachToOverwriteModeChanged(IMaintenanceSession maintenanceSession)
        {
            if (maintenanceSession != null)
            {
                maintenanceSession.OverwriteModeChanged += maintenanceSession_OverwriteModeChanged;
            }  
        } 

        void maintenanceSession_OverwriteModeChanged(IMaintenanceSession session)
        {
            UpdateOverwriteLabel();
        }

        /// <summary>
        /// With no active session, both texts are cleared so the label shows nothing. Otherwise the
        /// session's OverwriteMode flag picks the overwrite strings when true and the insert
        /// strings when false.
        /// </summary>
        private void UpdateOverwriteLabel()
        {
            if (_activeMaintenanceSessionListener.ActiveMaintenanceSession == null)
            {
                _overwriteLabel.Text = string.Empty;
                _overwriteLabel.ToolTipText = string.Empty;
                return;
            }

            if (_activeMaintenanceSessionListener.ActiveMaintenanceSession != null)
            {
                if(_activeMaintenanceSessionListener.ActiveMaintenanceSession.OverwriteMode)
                {
                    _overwriteLabel.Text = StringResources.TMMaintenanceView_StatusBar_OverwriteLabel;
                    _overwriteLabel.ToolTipText = StringResources.TMMaintenanceView_StatusBar_OverwriteToolTip;
                }
                else
                {
                    _overwriteLabel.Text = StringResources.TMMaintenanceView_StatusBar_InsertLabel;
                    _overwriteLabel.ToolTipText = StringResources.TMMaintenanceView_StatusBar_InsertTooltip;
                }
            }
        }


        /// <summary>
        /// Removes the handler from the current session, so that session stops calling
        /// UpdateOverwriteLabel on this object.
        /// </summary>
        public void Dispose()
        {
            DetachFromOverwriteModeChanged(_activeMaintenanceSessionListener.ActiveMaintenanceSession);
        }       
    }
}
