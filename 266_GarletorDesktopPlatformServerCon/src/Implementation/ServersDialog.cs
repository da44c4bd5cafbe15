/*
 * Shows the servers held in the identity cache in a grid and lets the user add, edit, delete and
 * connect to them, clear cached credentials and change a password. The grid is bound to the
 * cache's identity keys, and each row's Name and Status cells are filled in from the cache's base
 * address and connection info whenever a row is initialized or reloaded. Connecting first gets
 * credentials, from the cache or a login dialog, and then schedules a ServerConnectionWorker job
 * that pings the server. While the ping runs, the job sets a Connecting flag in a static per-key
 * state table, which the status text reads. When the job finishes, rows are refreshed and toolbar
 * buttons are re-enabled from the current selection and the cached credentials.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using Garletor.Platform.UI.Wizard.Framework;
// The user type the server reports for a user (a Windows user, or one of an outside identity manager).
using UserType = GARLETOR.ApiClientSDK.GS.Models.UserType;

#endregion Using Directives

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	internal class ServersDialog : DisplayForm
	{
		#region Variables

		private Garletor.Platform.UI.ButtonPanel _buttonPanel;
		private TableLayoutPanel _tableLayoutPanel;
		private Infragistics.Win.UltraWinGrid.UltraGrid _grid;
		private ToolStrip _toolStrip;
		private ToolStripButton _addToolStripButton;
		private ToolStripButton _editToolStripButton;
		private ToolStripButton _deleteToolStripButton;
		private ToolStripSeparator _toolStripSeparator1;
		private ToolStripButton _connectToolStripButton;
		private ToolStripButton _clearCredentialsCacheToolStripButton;
		private ToolStripSeparator _toolStripSeparator2;
		private ToolStripSeparator _toolStripSeparator3;
		private ToolStripButton _changePasswordToolstripButton;
		private readonly System.ComponentModel.IContainer components;

		private readonly IJobService _jobService;
		private readonly IHelpService _helpService;
		private readonly IMessageService _messageService;
		private readonly IDisplayService _displayService;
		private readonly IExceptionHandlingService _exceptionHandlerService;
		private readonly IExceptionDisplayFilterManager _exceptionDisplayFilterManager;
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly IWizardBuilder _wizardBuilder;
		private readonly IUserManagerClientFactory _userManagerClientFactory;

		/// <summary>
		/// Static, so it is shared by every dialog instance and by the background worker jobs. It
		/// is keyed by server key, the worker adds an entry on its first connect, and nothing here
		/// removes entries.
		/// </summary>
		private static readonly Dictionary<string, ServerStateInfo> _serverStateInfo = new Dictionary<string, ServerStateInfo>();

		#endregion Variables

		#region Constructors

		public ServersDialog(IJobService jobService, IHelpService helpService, IMessageService messageService, IDisplayService displayService, IExceptionHandlingService exceptionHandlerService, IExceptionDisplayFilterManager exceptionDisplayFilterManager, IIdentityInfoCache identityInfoCache, IWizardBuilder wizardBuilder, IUserManagerClientFactory userManagerClientFactory)
		{
			InitializeComponent();
			// Must follow InitializeComponent, because that is where _grid is created; subscribing
			// earlier would throw on a null grid.
			Init();

			_jobService = jobService;
			_helpService = helpService;
			_messageService = messageService;
			_displayService = displayService;
			_exceptionHandlerService = exceptionHandlerService;
			_exceptionDisplayFilterManager = exceptionDisplayFilterManager;
			_identityInfoCache = identityInfoCache;
			_wizardBuilder = wizardBuilder;
			_userManagerClientFactory = userManagerClientFactory;
		}

		private void Init()
		{
			_grid.AfterSelectChange += _grid_AfterSelectChange;
			_grid.InitializeRow += _grid_InitializeRow;
		}

		#endregion Constructors


		#region Override Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Binding happens here rather than in the constructor, so InitializeRow, which uses
			// _identityInfoCache, only fires once all services are assigned.
			ReloadServerList( false );
			// Runs after binding so that band 0 has its columns; a key missing from the band is
			// skipped by SetColumnCaption.
			SetHeaderCaptions();
		}

		#endregion Override Methods


		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ServersDialog));
			var appearance1 = new Infragistics.Win.Appearance();
			var band0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			var nameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name", 0, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.None, false);
			var statusColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status", 1);
			var usernameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Username", 2);
			var appearance2 = new Infragistics.Win.Appearance();
			var appearance3 = new Infragistics.Win.Appearance();
			var appearance4 = new Infragistics.Win.Appearance();
			var appearance5 = new Infragistics.Win.Appearance();
			var appearance6 = new Infragistics.Win.Appearance();
			var appearance7 = new Infragistics.Win.Appearance();
			var appearance8 = new Infragistics.Win.Appearance();
			var appearance9 = new Infragistics.Win.Appearance();
			var appearance10 = new Infragistics.Win.Appearance();

			_buttonPanel = new Garletor.Platform.UI.ButtonPanel();
			_tableLayoutPanel = new TableLayoutPanel();
			_grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			_toolStrip = new ToolStrip();
			_addToolStripButton = new System.Windows.Forms.ToolStripButton();
			_editToolStripButton = new System.Windows.Forms.ToolStripButton();
			_deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
			_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			_connectToolStripButton = new System.Windows.Forms.ToolStripButton();
			_toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			_clearCredentialsCacheToolStripButton = new System.Windows.Forms.ToolStripButton();
			_toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			_changePasswordToolstripButton = new System.Windows.Forms.ToolStripButton();
			_tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (_grid)).BeginInit();
			_toolStrip.SuspendLayout();
			SuspendLayout();
			// 
			// _buttonPanel
			// 
			_buttonPanel.AcceptButton = Garletor.Platform.Interfaces.UI.Buttons.OK;
			_buttonPanel.ButtonHeight = 23;
			_buttonPanel.ButtonMargin = 8;
			_buttonPanel.ButtonRightMargin = 8;
			_buttonPanel.Buttons = Garletor.Platform.Interfaces.UI.Buttons.CancelCloseNone;
			_buttonPanel.ButtonTopMargin = 8;
			_buttonPanel.ButtonWidth = 75;
			_buttonPanel.CancelButton = Garletor.Platform.Interfaces.UI.Buttons.OK;
			resources.ApplyResources(_buttonPanel, "_buttonPanel");
			_buttonPanel.Name = "_buttonPanel";
			_buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
			_tableLayoutPanel.Controls.Add(_grid, 0, 1);
			_tableLayoutPanel.Controls.Add(_buttonPanel, 0, 9);
			_tableLayoutPanel.Controls.Add(_toolStrip, 0, 0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _grid
			// 
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			_grid.DisplayLayout.Appearance = appearance1;
			_grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			nameColumn.Header.VisiblePosition = 0;
			nameColumn.Width = 201;
			statusColumn.Header.VisiblePosition = 1;
			statusColumn.Width = 176;
			usernameColumn.Header.Caption = resources.GetString("resource.Caption");
			usernameColumn.Header.VisiblePosition = 2;
			usernameColumn.Hidden = true;
			band0.Columns.AddRange(new object[] {
            nameColumn,
            statusColumn,
            usernameColumn});
			_grid.DisplayLayout.BandsSerializer.Add(band0);
			_grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			_grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			_grid.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			_grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			_grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			_grid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			_grid.DisplayLayout.MaxColScrollRegions = 1;
			_grid.DisplayLayout.MaxRowScrollRegions = 1;
			_grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			_grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			_grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			_grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			_grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			_grid.DisplayLayout.Override.CardAreaAppearance = appearance5;
			appearance6.BorderColor = System.Drawing.Color.Silver;
			appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			_grid.DisplayLayout.Override.CellAppearance = appearance6;
			_grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			_grid.DisplayLayout.Override.CellPadding = 0;
			_grid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance7.BackColor = System.Drawing.SystemColors.Control;
			appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance7.BorderColor = System.Drawing.SystemColors.Window;
			_grid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
			resources.ApplyResources(appearance8, "appearance8");
			_grid.DisplayLayout.Override.HeaderAppearance = appearance8;
			_grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			_grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance9.BackColor = System.Drawing.SystemColors.Window;
			appearance9.BorderColor = System.Drawing.Color.Silver;
			_grid.DisplayLayout.Override.RowAppearance = appearance9;
			_grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			_grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			_grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			_grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
			_grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
			_grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			_grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			_grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			_grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			resources.ApplyResources(_grid, "_grid");
			_grid.Name = "_grid";
			_tableLayoutPanel.SetRowSpan(_grid, 8);
			_grid.DoubleClickRow += _grid_DoubleClickRow;
			// 
			// _toolStrip
			// 
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Items.AddRange(new ToolStripItem[] {
            _addToolStripButton,
            _editToolStripButton,
            _deleteToolStripButton,
            _toolStripSeparator1,
            _connectToolStripButton,
            _toolStripSeparator2,
            _clearCredentialsCacheToolStripButton,
            _toolStripSeparator3,
            _changePasswordToolstripButton});
			resources.ApplyResources(_toolStrip, "_toolStrip");
			_toolStrip.Name = "_toolStrip";
			_toolStrip.RenderMode = ToolStripRenderMode.System;
			_toolStrip.TabStop = true;
			// 
			// _addToolStripButton
			// 
			resources.ApplyResources(_addToolStripButton, "_addToolStripButton");
			_addToolStripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.server_add;
			_addToolStripButton.Name = "_addToolStripButton";
			_addToolStripButton.Click += _addToolStripButton_Click;
			// 
			// _editToolStripButton
			// 
			resources.ApplyResources(_editToolStripButton, "_editToolStripButton");
			_editToolStripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.server_edit;
			_editToolStripButton.Name = "_editToolStripButton";
			_editToolStripButton.Click += _editButton_Click;
			// 
			// _deleteToolStripButton
			// 
			_deleteToolStripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.server_delete;
			resources.ApplyResources(_deleteToolStripButton, "_deleteToolStripButton");
			_deleteToolStripButton.Name = "_deleteToolStripButton";
			_deleteToolStripButton.Click += _deleteButton_Click;
			// 
			// _toolStripSeparator1
			// 
			_toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(_toolStripSeparator1, "toolStripSeparator1");
			// 
			// _connectToolStripButton
			// 
			_connectToolStripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.server_connect;
			resources.ApplyResources(_connectToolStripButton, "_connectToolStripButton");
			_connectToolStripButton.Name = "_connectToolStripButton";
			_connectToolStripButton.Click += _connectToolStripButton_Click;
			// 
			// _toolStripSeparator2
			// 
			_toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(_toolStripSeparator2, "toolStripSeparator2");
			// 
			// _clearCredentialsCacheToolStripButton
			// 
			_clearCredentialsCacheToolStripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.ClearCredentials;
			resources.ApplyResources(_clearCredentialsCacheToolStripButton, "_clearCredentialsCacheToolStripButton");
			_clearCredentialsCacheToolStripButton.Name = "_clearCredentialsCacheToolStripButton";
			_clearCredentialsCacheToolStripButton.Click += _clearCredentialsCacheToolStripButton_Click;
			// 
			// _toolStripSeparator3
			// 
			_toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(_toolStripSeparator3, "toolStripSeparator3");
			// 
			// _changePasswordToolstripButton
			// 
			_changePasswordToolstripButton.Image = global::Garletor.Desktop.Platform.ServerConnectionPlugin.ImageResources.server_id_card16;
			resources.ApplyResources(_changePasswordToolstripButton, "_changePasswordToolstripButton");
			_changePasswordToolstripButton.Name = "_changePasswordToolstripButton";
			_changePasswordToolstripButton.Click += _changePasswordToolstripButton_Click;
			// 
			// ServersDialog
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(_tableLayoutPanel);
			ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ServersDialog";
			ShowIcon = false;
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (_grid)).EndInit();
			_toolStrip.ResumeLayout(false);
			_toolStrip.PerformLayout();
			ResumeLayout(false);

		}
		#endregion

		#region Private Methods


		private void SetHeaderCaptions()
		{
			UltraGridBand band = _grid.DisplayLayout.Bands[0];
			SetColumnCaption(band, "Name", StringResources.ServersDialog_NameHeaderCaption);
			SetColumnCaption(band, "Status", StringResources.ServersDialog_StatusHeaderCaption);
		}

		private static void SetColumnCaption(UltraGridBand band, string columnKey, string caption)
		{
			UltraGridColumn column = band.Columns[columnKey];
			if (column != null)
			{
				column.Header.Caption = caption;
			}
		}

		/// <summary>
		/// Does nothing if no credentials can be had, for example when the login dialog is
		/// cancelled. The worker gets only the key and client factory, not the credentials found
		/// here. If the job has already finished by the time Finished is subscribed, the handler is
		/// called directly so the dialog does not stay in its connecting state.
		/// </summary>
		private void CheckServerConnection(string serverKey)
		{
			if( GetUserCredentials(serverKey) != null )
			{
				var serverConnectionWorker = new ServerConnectionWorker( serverKey, _userManagerClientFactory );
				SetConnecting(true);
				var job = _jobService.ScheduleJob(serverConnectionWorker);
				job.Finished += HandleLoginFinished;
				if (job.IsFinished)
			{
				HandleLoginFinished(job);
			}
		}
	}

	/// <summary>
	/// Unsubscribes first so a reused job does not call back into this dialog again. It restores
	/// the UI and reloads every row so the new connection state shows, and only then reports any
	/// job exception.
	/// </summary>
	private void HandleLoginFinished(IJob job)
	{
		job.Finished -= HandleLoginFinished;
		SetConnecting(false);
		OnConnectedServersChanged();
		if( job.Exception != null )
		{
				_exceptionHandlerService.HandleException( job.Exception );
			}
		}

		/// <summary>
		/// Cached credentials are used as they are unless they are missing, or are a CustomUser
		/// with an empty password. For example, a cached CustomUser with no password falls through
		/// to the login dialog, prefilled with that user and the cache's remember flag.
		/// </summary>
		private UserCredentials GetUserCredentials( string serverKey )
		{
			// The key must be an absolute URI string; otherwise the Uri constructor throws before
			// the cache is consulted.
			var serverUri = new Uri( serverKey );
			var cachedCredentials = _identityInfoCache.GetUserCredentials( serverUri );
			if( ( cachedCredentials != null ) &&
				( ( cachedCredentials.UserType != UserManagerTokenType.CustomUser ) || 
				  ( !string.IsNullOrEmpty( cachedCredentials.Password ) ) ) )
			{
				return cachedCredentials;
			}

			// Show login dialog
			var loginSettings = new LoginSettings
			{
				Server = serverUri,
				UserCredentials = cachedCredentials,
				ShowRememberCredential = true,
				RememberCredential = _identityInfoCache.AreUserCredentialsPersisted( serverUri ),
			};

			var loginDialogController = new ServerLoginDialogController( _displayService );
			var result = loginDialogController.ShowDialog(loginSettings);
			// A null DialogResult counts as a cancel, just like false, and the caller then skips
			// the connection.
			if (!result.DialogResult.HasValue || !result.DialogResult.Value)
				return null;

			// Stored under the server the dialog returns, which may differ from serverKey if the
			// user changed it in the dialog.
			_identityInfoCache.SetCredentials( result.Server.ToString(), result.UserCredentials, result.RememberCredential );
			return result.UserCredentials;
		}

		/// <summary>
		/// Leaves the clear-credentials and change-password buttons as they are; UpdateButtons
		/// resets every button once the connection ends.
		/// </summary>
		private void SetConnecting(bool isConnecting)
		{
			Cursor = isConnecting ? Cursors.WaitCursor : Cursors.Default;

			_addToolStripButton.Enabled = !isConnecting;
			_deleteToolStripButton.Enabled = !isConnecting && CanDelete();
			_editToolStripButton.Enabled = !isConnecting && CanEdit();

			_buttonPanel.Enabled = !isConnecting;

			_connectToolStripButton.Enabled = !isConnecting && CanConnect();

			Text = isConnecting ?
				StringResources.ServersDialog_Title_Connecting : StringResources.ServersDialog_Title_Setup;
		}

		private bool CanEdit()
		{
			return SelectedServerKey != null;
		}

		/// <summary>
		/// A key missing from the cache counts as no credentials. Any credential type other than
		/// the three listed returns true, so a CustomUser enables the button, although
		/// ChangePassword may still refuse once it checks the server's user type.
		/// </summary>
		private bool CanChangePassword()
		{
			if (!CanEdit())
				return false;

			UserCredentials serverCredentials = null;
			try
			{
				serverCredentials = _identityInfoCache.GetUserCredentials(SelectedServerKey);
			}
			catch (KeyNotFoundException)
			{
			}

			if (serverCredentials == null)
				return false;
			return ((serverCredentials.UserType != UserManagerTokenType.WindowsUser) &&
					(serverCredentials.UserType != UserManagerTokenType.CustomWindowsUser) &&
					(serverCredentials.UserType != UserManagerTokenType.Saml2User));
		}

		private bool CanDelete()
		{
			return SelectedServerKey != null;
		}

		private bool CanConnect()
		{
			return SelectedServerKey != null;
		}

		private bool CanClearAll()
		{
			return _grid.Rows.Count > 0;
		}

		/// <summary>
		/// Reloading each row re-runs InitializeRow, which recomputes the Name and Status cells
		/// from the cache.
		/// </summary>
		private void OnConnectedServersChanged()
		{
			foreach (UltraGridRow row in _grid.Rows)
			{
				row.Refresh(RefreshRow.ReloadData);
			}
			UpdateButtons();
		}

		/// <summary>
		/// The active row is captured before rebinding. If nothing ends up selected, the current
		/// active row is selected first; otherwise the old row is used when keepSelected is true,
		/// and otherwise the first row. With an empty list nothing is selected and the
		/// selection-based buttons are disabled.
		/// </summary>
		private void ReloadServerList(bool keepSelected)
		{
			var selectedRow = _grid.ActiveRow;
			_grid.SetDataBinding(_identityInfoCache.IdentityKeys, null, true, true);

			if (_grid.Rows.Count > 0 && _grid.Selected.Rows.Count == 0)
			{
				if (_grid.ActiveRow != null)
				{
					_grid.ActiveRow.Selected = true;
				}
				else if (keepSelected && (selectedRow != null))
				{
					selectedRow.Selected = true;
				}
				else
				{
					_grid.Rows[0].Selected = true;
				}
			}

			UpdateButtons();
		}

		private void UpdateButtons()
		{
			_editToolStripButton.Enabled = CanEdit();
			_deleteToolStripButton.Enabled = CanDelete();
			_connectToolStripButton.Enabled = CanConnect();
			_clearCredentialsCacheToolStripButton.Enabled = CanClearAll();
			_changePasswordToolstripButton.Enabled = CanChangePassword();
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			_helpService.ShowContextHelp(HelpID_Desktop.Servers);
			// Handled is set before the base call so the event is marked as dealt with by the time
			// it is raised to other handlers.
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		/// <summary>
		/// Checks run in a fixed order, and the Connecting flag wins over the cache. Connected with
		/// Valid credentials gives Available. ConnectionFailed uses the filtered display message of
		/// LastError and falls back to CommunicationError when there is no error or the message is
		/// empty. Connected with Invalid credentials gives InvalidCredentials, and any other mix
		/// gives NotAvailable.
		/// </summary>
		private void GetServerInfo( string serverKey, out string status, out Image statusImage )
		{
			var serverState = GetServerStateInfo(serverKey);
			if (serverState != null && serverState.Connecting)
			{
				status = StringResources.ServersDialog_ContactingServer;
				statusImage = ImageResources.ServerStatus_Connecting;
				return;
			}

			var connectionInfo = _identityInfoCache.GetConnectionInfo(serverKey);
			if ((connectionInfo.ConnectionStatus != ConnectionState.Connected) ||
				(connectionInfo.AuthenticationStatus != CredentialState.Valid))
			{
				if (connectionInfo.ConnectionStatus == ConnectionState.ConnectionFailed)
				{
					var error = connectionInfo.LastError;
					if (error != null)
					{
						var exceptionDisplayInfo = _exceptionDisplayFilterManager.GetExceptionDisplayInfo(error);
						if ((exceptionDisplayInfo != null) && !string.IsNullOrEmpty(exceptionDisplayInfo.DisplayMessage))
							status = exceptionDisplayInfo.DisplayMessage;
						else
							status = StringResources.ServersDialog_CommunicationError;
					}
					else
					{
						status = StringResources.ServersDialog_CommunicationError;
					}
					statusImage = ImageResources.ServerStatus_FailedToConnect;
				}
				else if ((connectionInfo.ConnectionStatus == ConnectionState.Connected) &&
					     (connectionInfo.AuthenticationStatus == CredentialState.Invalid))
				{
					status = StringResources.ServersDialog_InvalidCredentials;
					statusImage = ImageResources.ServerStatus_FailedToConnect;
				}
				else
				{
					status = StringResources.ServersDialog_NotAvailable;
					statusImage = ImageResources.ServerStatus_NotConnected;
				}
				return;
			}
			status = StringResources.ServersDialog_Available;
			statusImage = ImageResources.ServerStatus_Connected;
		}

		/// <summary>
		/// After a successful wizard, credentials are stored under the server's string form, and
		/// the connection check uses the identity key derived from the same Uri. The reload keeps
		/// the selection only when a server was added.
		/// </summary>
		private void AddServerConnection()
		{
			var wizard = new ServerConnectionWizard(_wizardBuilder, _identityInfoCache, _messageService)
			{
				WizardMode = WPF.Wizards.AddEditServerWizardMode.AddServer
			};

			var result = wizard.ShowWizard();
			if (result)
			{
				_identityInfoCache.SetCredentials( wizard.Server.ToString(), wizard.UserCredentials, wizard.RememberCredentials );
				CheckServerConnection(IdentityHelpers.GetIdentityKey(wizard.Server));
			}

			ReloadServerList(result);
		}

		/// <summary>
		/// Needs a selected row, since the key is turned into a Uri for the wizard.
		/// </summary>
		private void EditServerConnection()
		{
			var IdentityKey = SelectedServerKey;

			var wizard = new ServerConnectionWizard(_wizardBuilder, _identityInfoCache, _messageService)
			{
				WizardMode = WPF.Wizards.AddEditServerWizardMode.EditServer,
				Server = new Uri(IdentityKey),
				RememberCredentials = _identityInfoCache.IsUserCredentialPersisted(IdentityKey)
			};

			var result = wizard.ShowWizard();
			if (result)
			{
				try
				{
					var baseAddress = _identityInfoCache.GetBaseAddress(IdentityKey);
					// If the address was changed in the wizard, the old identity is removed so the
					// server is not listed twice, once under each address. Failures are reported,
					// and the list is reloaded either way.
					if (baseAddress != wizard.Server)
					{
						_identityInfoCache.RemoveIdentity(IdentityKey);
					}
					_identityInfoCache.SetCredentials( wizard.Server.ToString(), wizard.UserCredentials, wizard.RememberCredentials );
					CheckServerConnection(IdentityHelpers.GetIdentityKey(wizard.Server));
				}
				catch (Exception ex)
				{
					_exceptionHandlerService.HandleException(ex, ex.Message);
				}
			}
			ReloadServerList(result);
		}

		/// <summary>
		/// Errors are reported through the exception service and not rethrown, so the caller goes
		/// on to reload the list.
		/// </summary>
		private void RemoveServerConnection(string selectedServerKey)
		{
			try
			{
				_identityInfoCache.RemoveIdentity(selectedServerKey);
			}
			catch (Exception ex)
			{
				_exceptionHandlerService.HandleException(ex, ex.Message);
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The row's bound object is the identity key string. The status image is put on the Name
		/// cell, which shows the absolute URI. A key no longer in the cache leaves the row's cells
		/// unchanged.
		/// </summary>
		private void _grid_InitializeRow( object sender, InitializeRowEventArgs e )
		{
			try
			{
				var serverKey = (string)e.Row.ListObject;
				var serverUri = _identityInfoCache.GetBaseAddress(serverKey);
				GetServerInfo(serverKey, out string status, out Image image);
				e.Row.Cells["Name"].Value = serverUri.AbsoluteUri;
				e.Row.Cells["Name"].Appearance.Image = image;
				e.Row.Cells["Status"].Value = status;
			}
			catch (KeyNotFoundException)
			{
			}
		}

		private void _grid_AfterSelectChange( object sender, AfterSelectChangeEventArgs e )
		{
			UpdateButtons();
		}

		private void _addToolStripButton_Click(object sender, EventArgs e)
		{
			AddServerConnection();
		}

		private void _editButton_Click( object sender, EventArgs e )
		{
			EditServerConnection();
		}

		private void _grid_DoubleClickRow( object sender, DoubleClickRowEventArgs e )
		{
			EditServerConnection();
		}

		private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Garletor.Platform.Interfaces.UI.Buttons buttonType)
		{
		}

		private void _connectToolStripButton_Click(object sender, EventArgs e)
		{
			CheckServerConnection(SelectedServerKey);
		}

		/// <summary>
		/// After a confirmed clear, rows and buttons are refreshed so the statuses and
		/// change-password state reflect the missing credentials.
		/// </summary>
		private void _clearCredentialsCacheToolStripButton_Click( object sender, EventArgs e )
		{
			if (_messageService.AskYesNoQuestion(StringResources.ServersDialog_ClearCredentials) == Garletor.Platform.Interfaces.UI.Buttons.Yes)
			{
				_identityInfoCache.ClearAllUserCredentials();
				OnConnectedServersChanged();
			}
		}

		/// <summary>
		/// The reload does not keep the selection, so the first remaining row becomes selected.
		/// </summary>
		private void _deleteButton_Click( object sender, EventArgs e )
		{
			if (_messageService.AskYesNoQuestion(StringResources.ServersDialog_Questions_ReallyDeleteServer) == Garletor.Platform.Interfaces.UI.Buttons.Yes)
			{
				RemoveServerConnection(SelectedServerKey);
				ReloadServerList(false);
			}
		}

		private void _changePasswordToolstripButton_Click(object sender, EventArgs e)
		{
			ChangePassword();
		}
	#endregion

	#region Properties

		/// <summary>
		/// Grid row selection is single, so this is the one selected row's identity key, or null
		/// when no row is selected.
		/// </summary>
		private string SelectedServerKey
		{
			get
			{
				if (_grid.Selected.Rows.Count > 0)
					return (string)_grid.Selected.Rows[0].ListObject;
				return null;
			}
		}

	#endregion Properties

	#region Nested Types

	private class ServerStateInfo
	{
		public ServerStateInfo()
		{
			Connecting = false;
		}

		public bool Connecting { get; set; }
	}

	/// <summary>
	/// Executed by the job service. Connect creates the state entry for this key if none exists and
	/// holds Connecting true during the ping, so GetServerInfo shows the contacting status. The
	/// finally block clears the flag even when Ping throws, and that exception then propagates out
	/// of Execute.
	/// </summary>
	private class ServerConnectionWorker : AbstractJobRequest
	{
		private readonly string _serverAddress;
		private readonly IUserManagerClientFactory _userManagerClientFactory;

		public ServerConnectionWorker( string serverAddress, IUserManagerClientFactory userManagerClientFactory )
			: base( StringResources.ServersDialog_Connecting )
		{
			_serverAddress = serverAddress;
			_userManagerClientFactory = userManagerClientFactory;
		}

		public override void Execute(IJobExecutionContext context)
		{
			Connect();
		}

		private void Connect()
		{
			var serverState = GetServerStateInfo(_serverAddress);
			if (serverState == null)
			{
				serverState = new ServerStateInfo();
				SetServerStateInfo(_serverAddress, serverState);
			}
			try
			{
				serverState.Connecting = true;
				// The client is created with null credentials and used only for Ping, then
				// disposed.
				using (var userManagerClient = _userManagerClientFactory.Create(_serverAddress, null))
					userManagerClient.Ping();
			}
			finally
			{
				serverState.Connecting = false;
			}
		}
	}

	#endregion Nested Types

	private static ServerStateInfo GetServerStateInfo(string serverKey)
	{
		// Leaves stateInfo null when the key is absent, and callers treat null as not connecting.
		_serverStateInfo.TryGetValue(serverKey, out ServerStateInfo stateInfo);
		return stateInfo;
	}

	private static void SetServerStateInfo(string serverKey, ServerStateInfo serverStateInfo)
	{
		_serverStateInfo[serverKey] = serverStateInfo;
	}

	/// <summary>
	/// A missing base address shows an error and reloads the list. If the server is not connected
	/// with valid credentials, a connection check is scheduled and the state is read again; the
	/// method returns silently if it is still not connected and valid.
	/// </summary>
	private void ChangePassword()
	{
		var identityKey = SelectedServerKey;
		var baseAddress = _identityInfoCache.GetBaseAddress(identityKey);
		if (baseAddress == null)
		{
			_messageService.ShowError(StringResources.ServersDialog_Error_FailureToRetrieveServerDetails);
			ReloadServerList(false);
			return;
		}
		var connectionInfo = _identityInfoCache.GetConnectionInfo(identityKey);
		var currentCredentials = _identityInfoCache.GetUserCredentials(identityKey);
		if ( (connectionInfo == null) ||
			 (connectionInfo.ConnectionStatus != ConnectionState.Connected) ||
			 (connectionInfo.AuthenticationStatus != CredentialState.Valid) )
		{
			CheckServerConnection(SelectedServerKey);
			connectionInfo = _identityInfoCache.GetConnectionInfo(identityKey);
			currentCredentials = _identityInfoCache.GetUserCredentials(identityKey);
			if ( (connectionInfo == null) ||
				 (connectionInfo.ConnectionStatus != ConnectionState.Connected) ||
				 (connectionInfo.AuthenticationStatus != CredentialState.Valid) )
			{
				return;
			}
		}

		UserType userType;
		// The user type comes from the server, looked up by user name with the current
		// credentials.
		using (var userManagerClient = _userManagerClientFactory.Create(baseAddress.AbsoluteUri, currentCredentials))
		{
			var user = userManagerClient.GetUserByUserName(currentCredentials.UserName);
			userType = user.UserType;
		}
		if (userType == UserType.WindowsUser)
		{
			_messageService.ShowInformation(StringResources.ChangePasswordUserError_Text, StringResources.ChangePasswordUserError_Title);
			return;
		}
		else if (userType == UserType.CustomUser)
		{
			_messageService.ShowInformation(StringResources.ChangePasswordCustomUserError_Text, StringResources.ChangePasswordUserError_Title);
			return;
		}
		else if (currentCredentials.UserName.ToLower() == "guest" || currentCredentials.UserName.ToLower() == "super" || currentCredentials.UserName.ToLower() == "sa")
		{
			_messageService.ShowInformation(StringResources.ChangePasswordBuiltInUserError_Text, StringResources.ChangePasswordBuiltInUserError_Title);
			return;
		}
		using (var form = new ChangePasswordDialog())
		{
			form.Server = new Uri(baseAddress.OriginalString);
			form.OldPassword = currentCredentials.Password;
			form.User = currentCredentials.UserName;
			var dialogResult = form.ShowDialog(this);
			if (dialogResult != DialogResult.OK)
				return;

			try
			{
				// The new credentials are always stored as CustomUser, and with remember set to
				// false. The change itself is authorised with the old credentials.
				var updatedCredentials = new UserCredentials
				{
					UserName = currentCredentials.UserName,
					Password = form.NewPassword,
					UserType = UserManagerTokenType.CustomUser,
				};
				using (var userManagerClient = _userManagerClientFactory.Create(baseAddress.AbsoluteUri, currentCredentials))
				{
					userManagerClient.ChangePassword(updatedCredentials.UserName, updatedCredentials.Password);
				}
				_identityInfoCache.SetCredentials(baseAddress.ToString(), updatedCredentials, false);
			}
			catch (Exception ex)
			{
				_exceptionHandlerService.HandleException(ex, ex.Message);
				return;
			}
			// Yes reconnects to the selected server, which uses the credentials just stored.
			var buttonPressed = _messageService.ShowYesNoInformation( StringResources.ChangePassword_Success );
			if (buttonPressed == Garletor.Platform.Interfaces.UI.Buttons.Yes)
			{
				CheckServerConnection(SelectedServerKey);
			}
		}
	}
}
}
