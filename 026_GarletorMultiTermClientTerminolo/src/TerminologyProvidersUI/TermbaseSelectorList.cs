/*
 * Lists termbases with check boxes and turns the checked ones into terminology providers. Rows
 * come from two sources: a server, after ShowLogInDialog signs in and RefreshList replaces the
 * list, or local files picked in Browse, which are checked at once. Checking a server row starts a
 * BackgroundWorker that connects its provider into a shared dictionary keyed by physical name,
 * while the checked entities keep their order of selection. SelectedTermbases waits on a static
 * event until the last worker has finished, then pairs each checked entity with its provider.
 * SetCurrentProjectTermbases must be called before Browse, which reads that list to spot termbases
 * already in the project.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using log4net;
	using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
	using Garletor.MultiTerm.Core.Common.DataContainers;
	using Garletor.MultiTerm.Core.Common.Utilities;
	using Garletor.MultiTerm.Core.Entities;
	using Garletor.MultiTerm.Core.Resources;
	using Garletor.MultiTerm.Core.Settings;
	using Garletor.MultiTerm.Core.Utilities;
	using Garletor.MultiTerm.Desktop.Platform.Services;
	using Garletor.Terminology.TerminologyProvider.Core;

	public class TermbaseSelectorList : UserControl
	{
		private const String TermbaseBrowseDialog = "TermbaseBrowse";
		/// <summary>
		/// Static, so all instances of the control share it. The last finishing worker sets it, and
		/// being an AutoResetEvent it resets after releasing the one waiter in SelectedTermbases.
		/// </summary>
		private static readonly AutoResetEvent selectedTermbasesReady = new AutoResetEvent(false);
		private IMultiTermTerminologyProvider _terminologyProvider;
		private TerminologyProviderCredential _credential;
		/// <summary>
		/// Checked termbases in the order they were checked; SelectedTermbases returns providers in
		/// this order.
		/// </summary>
		private readonly List<TermbaseEntity> _selectedTermbasesEntities = new List<TermbaseEntity>();
		/// <summary>
		/// Providers keyed by PhysicalName. AddTermbaseToListView fills it for browsed files, and
		/// background workers fill it for server termbases. Entries are not removed on uncheck or
		/// refresh, so a recheck reuses the provider.
		/// </summary>
		private readonly ConcurrentDictionary<string,ITerminologyProvider> _selectedTermbasesDictionary = new ConcurrentDictionary<string, ITerminologyProvider>();
		/// <summary>
		/// Workers still connecting; while it is non-empty, SelectedTermbases blocks.
		/// </summary>
		private readonly List<BackgroundWorker> _backgroundWorkers = new List<BackgroundWorker>();
		private IList<string> _currentProjectTermbases;
		/// <summary>
		/// Column last sorted ascending, or -1 so that the next sort of any column is ascending.
		/// </summary>
		private int _sortColumn;
		/// <summary>
		/// Set while the ItemCheck handler runs, so the Checked changes it makes itself are ignored
		/// when they raise ItemCheck again.
		/// </summary>
		private bool _internalChange;
		private IContainer components = null;
		private ColumnHeader ColName;
		private ColumnHeader Description;
		private ListView lstTermbases;
		private ImageList imgIcons;

		public TermbaseSelectorList()
		{
			InitializeComponent();
		}
		
		#region Public Properties

		/// <summary>
		/// Server chosen in the last login dialog, or null after that dialog was cancelled; server
		/// workers and the tooltips of server rows read it.
		/// </summary>
		public ServerInfo ServerInfo
		{ 
			get; 
			private set;
		}

		public bool MultiSelect
		{
			get{ return lstTermbases.MultiSelect; }
			set{ lstTermbases.MultiSelect = value; }
		}

		public IList<ITerminologyProvider> SelectedTermbases
		{
			get {
				// Blocks the calling thread until the last pending worker signals. Failed
				// connections add no provider, so their entities are filtered out below.
				if (_backgroundWorkers.Count > 0)
				{
					selectedTermbasesReady.WaitOne();
				}
				return _selectedTermbasesEntities.Where(a => _selectedTermbasesDictionary.ContainsKey(a.PhysicalName)).Select(a=> _selectedTermbasesDictionary[a.PhysicalName]).ToList();
			}
		}
		#endregion

		#region private functions
		#region RefreshList functions

		/// <summary>
		/// Refresh the entire list controll
		/// </summary>
		/// <param name="termbases">Content of the list control</param>
		void RefreshList(IEnumerable<TermbaseEntity> termbases)
		{
			lstTermbases.Items.Clear();
			// Check state belongs to the old rows, so the selection starts empty with the new
			// list.
			_selectedTermbasesEntities.Clear();

			foreach (TermbaseEntity termbase in termbases)
			{
				AddTermbaseToListView(termbase);
			}

			// Resetting to -1 makes the call below sort column 0 ascending instead of toggling it
			// to descending.
			_sortColumn = -1;
			GetListViewSorter(0);

			lstTermbases.Focus();
		}
		
		#endregion RefreshList functions

		#endregion

		#region Public functions
		/// <summary>
		/// Called when the browse for termbase button is clicked
		/// </summary>
		public void Browse()
		{
			// Chosen files are handled one by one. A read-only file is reported and skipped, but a
			// No in a later prompt, or a termbase that cannot be updated, ends the loop and skips
			// the remaining files.
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Multiselect = true;
			ofd.Filter = ResourceLibrary.GetString("Filter_Open_Termbase");
			ofd.Title = ResourceLibrary.GetString("Open_Termbase_Dialog_Title");

			// Setup start folder
			GuiSettings.LoadFileDialog(ofd, TermbaseBrowseDialog);
			// Falls back to Drarovex\MultiTerm under My Documents only when no folder was saved for
			// this dialog and that folder exists.
			if (String.IsNullOrEmpty(ofd.InitialDirectory))
			{
				String defaultProject = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Drarovex\MultiTerm\");

				if (Directory.Exists(defaultProject))
					ofd.InitialDirectory = defaultProject;
			}

			if (DialogResult.OK == ofd.ShowDialog())
			{
				ActivityBar.ShowActivityBar();

				try
				{
					foreach (String path in ofd.FileNames)
					{
						if (IOUtilities.IsFileReadOnly(path))
						{
							string errMessage = ResourceLibrary.GetString("Local_Termbase_Is_Read_Only_Message");
							string caption = ResourceLibrary.GetString("Local_Termbase_Is_Read_Only_Caption");
							errMessage = string.Format(errMessage, path);

							ActivityBar.HideActivityBar();
							MessageBox.Show(errMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
							ActivityBar.ShowActivityBar();
						}
						else
						{
							String appendMessage = "\r\n\r\n" + ResourceLibrary.GetString("Termbase_Error_Continue_Opening");
							Uri outputPath = new Uri(path);
							if (outputPath.IsUnc) outputPath = new Uri("sdltb." + outputPath.AbsoluteUri);
							else outputPath = new Uri("sdltb.file://" + path);

							_terminologyProvider = TerminologyProviderManager.Instance.GetTerminologyProvider(outputPath) as IMultiTermTerminologyProvider;
							// Initialized before the version check below uses the provider.
							_terminologyProvider.Initialize();

							// already in project
							if (_currentProjectTermbases.Any(ptm => ptm == path))
							{
								ActivityBar.HideActivityBar();
								string completeString = string.Format(ResourceLibrary.GetString("Termbase_Already_Open_Text"), path) + appendMessage;

								// Yes skips this file and goes on with the next one.
								DialogResult result = GlobalServices.MessageService.ShowYesNoError(this, completeString);
								if (result == DialogResult.No)
									break;

								ActivityBar.ShowActivityBar();
							}
							else
							{
								try
								{
									bool canBeUpdated = false;
									bool isNewerVersion = false;
									// canBeUpdated and isNewerVersion are read only when the
									// termbase is not up to date.
									bool upToDate = _terminologyProvider.IsTermbaseUpToDate(path, ref canBeUpdated, ref isNewerVersion);
									if (!upToDate)
									{
										if (!canBeUpdated)
										{
											ActivityBar.HideActivityBar();
											if (isNewerVersion)
												GlobalServices.MessageService.ShowError(this, ResourceLibrary.GetString("Termbase_Error_NewerVersion_Local_Tb"));
											else
												GlobalServices.MessageService.ShowError(this, ResourceLibrary.GetString("Termbase_Error_Unupdateable_Local_Tb"));
											ActivityBar.ShowActivityBar();
											break;
										}

										ActivityBar.HideActivityBar();
										var messageString = String.Format(ResourceLibrary.GetString("Termbase_Open_Outdated_Local_Tb"), path) + appendMessage;

										// Yes falls through and adds the termbase to the list; No
										// ends the loop.
										var result = GlobalServices.MessageService.AskYesNoQuestion(this, messageString);
										if (result == DialogResult.No)
											break;

										ActivityBar.ShowActivityBar();
									}

									if (_terminologyProvider != null)
									{
										// Checking the new row raises ItemCheck, which selects it;
										// its provider is already in the dictionary, so no worker
										// is started.
										var lvItem = AddTermbaseToListView(_terminologyProvider);
										lvItem.Checked = true;
									}
								}
								catch
								{
									// Any failure in the version check or in adding the row is
									// reported for this file; Yes goes on with the next one.
									ActivityBar.HideActivityBar();
									string messageString = String.Format(ResourceLibrary.GetString("Termbase_Open_Error_Text"), path) + appendMessage;

									DialogResult result = GlobalServices.MessageService.ShowYesNoError(this, messageString);
									if (result == DialogResult.No)
										break;

									ActivityBar.ShowActivityBar();
								}
							}
						}
					}
				}
				finally
				{
					// Every way out of the loop, breaks included, ends with the bar hidden.
					ActivityBar.HideActivityBar();
				}

				// The dialog's folder is saved only after OK, once the files were handled.
				GuiSettings.SaveFileDialog(ofd, TermbaseBrowseDialog);
			}

			lstTermbases.Focus();
		}

		/// <summary>
		/// Dialog that allows the user to select remote termbases
		/// </summary>
		public void ShowLogInDialog()
		{
			// Repeats the login until the user cancels it or a server lists at least one termbase;
			// an empty list or a connection error shows a message and opens the login again.
			while (true)
			{
				ServerInfo = ServerLogin.ShowLoginDialog();
				
				if (ServerInfo == null) return;
				ActivityBar.ShowActivityBar(this.FindForm());
				Uri outputPath = new Uri("sdltb." + ServerInfo.BusinessServerConnection?.ToString());

				// Token users get credentials from the SAML and auth tokens; other users from name
				// and password, with their tokens copied on.
				if (ServerInfo.User.UserType == TerminologyUserManagerTokenType.DrarovexToken)
				{
					_credential = new TerminologyProviderCredential(new TerminologyUserCredentials(ServerInfo.User.UserName, ServerInfo.User.SamlToken, ServerInfo.User.AuthToken, ServerInfo.User.ExpirationDate, ServerInfo.User.UserType), false);
				}
				else
				{
					_credential = new TerminologyProviderCredential(new TerminologyUserCredentials(ServerInfo.User.UserName, ServerInfo.User.Password, ServerInfo.User.UserType) { AuthToken = ServerInfo.User.AuthToken, SamlToken = ServerInfo.User.SamlToken, ExpirationDate = ServerInfo.User.ExpirationDate }, false);
				}
				// Stored before connecting only when the store has no entry for this server, so an
				// existing entry stays until the connection below has worked and replaces it.
				if (TerminologyProviderManager.DefaultTerminologyCredentialStore.GetCredential(TermbaseSettings.GetProviderUnqualifiedUri(outputPath)) == null)
				{
					TerminologyProviderManager.DefaultTerminologyCredentialStore.AddCredential(TermbaseSettings.GetProviderUnqualifiedUri(outputPath), _credential);
				}
				try
				{					
					var serverConnector = new ServerTerminologyConnector(LogManager.GetLogger(typeof(ServerTerminologyConnector).FullName));
					serverConnector.ConnectToServer(outputPath, _credential);

					var termbases = serverConnector.GetTermbases();
				
					if (termbases != null && termbases.Any())
					{
						// Update the valid returned credential
						TerminologyProviderManager.DefaultTerminologyCredentialStore.AddOrUpdateCredential(TermbaseSettings.GetProviderUnqualifiedUri(outputPath), _credential);
						RefreshList(termbases);
					}
					else
					{
						ActivityBar.HideActivityBar();
						GlobalServices.MessageService.ShowInformation(this, ResourceLibrary.GetString("No_Termbases_On_Server"));
						// continue passes through finally, which hides the bar, and back to the
						// login dialog.
						continue;
					}

					break;
				}
				catch (Exception ex)
				{
					// After the error is shown the loop goes on and the login dialog opens again.
					Uri server = ServerInfo.BusinessServerConnection;
					ActivityBar.HideActivityBar();
					ServerLogin.ShowConnectionException(ex, server, null, true);
				}
				finally
				{
					ActivityBar.HideActivityBar();
				}
			}
		}

		/// <summary>
		/// Dialog to manage the list of trusted servers
		/// </summary>
		public void ShowServersDialog()
		{
			ServerLogin.ShowServersDialog();
		}
		#endregion

		/// <summary>
		/// Keeps the selection in step with the check boxes; the termbase entity comes from each
		/// row's Tag.
		/// </summary>
		private void lstTermbases_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (_internalChange) return;
			_internalChange = true;

			ListViewItem lvItem = lstTermbases.Items[e.Index];
			// ItemCheck is raised before the box changes, so NewValue is the state being set.
			if (e.NewValue == CheckState.Checked)
			{
				// With single selection the earlier choice is dropped here, and the other rows are
				// unchecked below while _internalChange keeps their events from being handled.
				if (!lstTermbases.MultiSelect)
				{
					_selectedTermbasesEntities.Clear();
				}
				var termbaseEntity = lvItem.Tag as TermbaseEntity;
				var found = _selectedTermbasesEntities.Any(termbaseItem => termbaseItem.Name == termbaseEntity.PhysicalName);
				if (!found)
				{
					_selectedTermbasesEntities.Add(termbaseEntity);
					// store in the dictionary
					if (!_selectedTermbasesDictionary.ContainsKey(termbaseEntity.PhysicalName))
					{
						// One worker per server termbase that is not yet connected. Its DoWork
						// removes itself from _backgroundWorkers and signals
						// selectedTermbasesReady when it is the last one, also when connecting
						// fails; a termbase that fails to connect is left out of the selection.
						var backgroundWorker = new BackgroundWorker();
						_backgroundWorkers.Add(backgroundWorker);
						backgroundWorker.DoWork += (send, args) =>
						{
							try
							{
								var termbaseSettings = new TermbaseSettings();
								// Runs off the UI thread: builds the termbase path from the
								// current server and the termbase name, and connects with the
								// credential from the last login.
								termbaseSettings.CreatePath(ServerInfo.BusinessServerConnection, termbaseEntity.Name);
								AbstractMultiTermTerminologyProvider ttp = new ServerBasedMultiTermTerminologyProvider(new Uri(termbaseSettings.Path), _credential);
								ttp.Initialize(_credential);
								_selectedTermbasesDictionary.TryAdd(termbaseEntity.PhysicalName, ttp);
							}
							finally
							{
								var bkGrndWkr = send as BackgroundWorker;
								_backgroundWorkers.Remove(bkGrndWkr);
								bkGrndWkr.Dispose();
								if (_backgroundWorkers.Count == 0)
								{
									selectedTermbasesReady.Set();
									// release the lock
								}
							}
						};
						backgroundWorker.RunWorkerAsync();
					}
				}
				if (!lstTermbases.MultiSelect)
				{
					for (int i = 0; i < lstTermbases.Items.Count; i++)
					{
						lvItem = lstTermbases.Items[i];
						if (e.Index != i) lvItem.Checked = false;
					}
				}
			}
			else
			{
				var termbaseEntity = lvItem.Tag as TermbaseEntity;
				// Removes every entity with this physical name from the selection.
				_selectedTermbasesEntities.RemoveAll(termbaseItem => termbaseItem.PhysicalName == termbaseEntity.PhysicalName);
			}

			_internalChange = false;
		}

		/// <summary>
		/// Adds a row for an already opened provider and returns it so the caller can check it;
		/// icon 0 marks a file-based provider, 1 any other.
		/// </summary>
		private ListViewItem AddTermbaseToListView(ITerminologyProvider provider)
		{
			ListViewItem lvItem = new ListViewItem(new String[] { provider.Name, provider.Description });
			lvItem.ImageIndex = !(provider is FileBasedMultiTermTerminologyProvider) ? 1 : 0;
			// Tagged like a listed termbase, named by the provider's Uri, with the provider already
			// kept under that name, so checking the item selects it without a server connection.
			var termbase = new TermbaseEntity(provider.Name, provider.Description, provider.Uri.ToString(), true, provider is FileBasedMultiTermTerminologyProvider);
			lvItem.Tag = termbase;
			_selectedTermbasesDictionary[termbase.PhysicalName] = provider;

			// Other rows show the server name from ServerInfo as their tooltip.
			if (provider is FileBasedMultiTermTerminologyProvider && provider.Uri != null)
				lvItem.ToolTipText = provider.Uri.ToString();
			else
				lvItem.ToolTipText = ServerInfo.Server;

			lstTermbases.Items.Add(lvItem);
			return lvItem;
		}

		/// <summary>
		/// Adds a row for a listed termbase without creating a provider; that happens only when the
		/// row is checked.
		/// </summary>
		private void AddTermbaseToListView(TermbaseEntity termbase)
		{
			ListViewItem lvItem = new ListViewItem(new String[] { termbase.Name, termbase.Description });
			lvItem.ImageIndex = termbase.IsLocalTermbase ? 0 : 1;

			lvItem.Tag = termbase;

			if (termbase.IsLocalTermbase && termbase.PhysicalName != null)
				lvItem.ToolTipText = termbase.PhysicalName;
			else
				lvItem.ToolTipText = ServerInfo.Server;

			lstTermbases.Items.Add(lvItem);
		}

		/// <summary>
		/// This is sent in so that we don't need to load a Project
		/// to tell if it is currently open
		/// </summary>
		internal void SetCurrentProjectTermbases(IList<string> termbases)
		{
			_currentProjectTermbases = termbases;
		}

		private void lstTermbases_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			GetListViewSorter(e.Column);
		}

		/// <summary>
		/// Repeated sorts on one column alternate: the first on column 1 sorts ascending and stores
		/// 1, the second sorts descending and stores -1, the third sorts ascending again.
		/// </summary>
		private void GetListViewSorter(int column)
		{
			SortOrder currentOrder = SortOrder.Ascending;
			if (_sortColumn == column)
			{
				currentOrder = SortOrder.Descending;
				_sortColumn = -1;
			}
			else
			{
				_sortColumn = column;
			}
			SortingItemsByColumn(currentOrder, column);
		}

		private void SortingItemsByColumn(SortOrder order, int column)
		{
			lstTermbases.ListViewItemSorter = new ItemComparer(order, column);
			lstTermbases.Sort();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components owns the image list, so disposing it releases the icons.
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermbaseSelectorList));
			this.ColName = new System.Windows.Forms.ColumnHeader();
			this.Description = new System.Windows.Forms.ColumnHeader();
			this.lstTermbases = new System.Windows.Forms.ListView();
			this.imgIcons = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// ColName
			// 
			resources.ApplyResources(this.ColName, "ColName");
			// 
			// Description
			// 
			resources.ApplyResources(this.Description, "Description");
			// 
			// lstTermbases
			// 
			this.lstTermbases.CheckBoxes = true;
			this.lstTermbases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColName,
            this.Description});
			resources.ApplyResources(this.lstTermbases, "lstTermbases");
			this.lstTermbases.Name = "lstTermbases";
			this.lstTermbases.ShowItemToolTips = true;
			this.lstTermbases.SmallImageList = this.imgIcons;
			this.lstTermbases.UseCompatibleStateImageBehavior = false;
			this.lstTermbases.View = System.Windows.Forms.View.Details;
			this.lstTermbases.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstTermbases_ColumnClick);
			this.lstTermbases.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstTermbases_ItemCheck);
			// 
			// imgIcons
			// 
			this.imgIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIcons.ImageStream")));
			this.imgIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imgIcons.Images.SetKeyName(0, "termbase.ico");
			this.imgIcons.Images.SetKeyName(1, "termbase-server.ico");
			this.imgIcons.Images.SetKeyName(2, "refresh.png");
			this.imgIcons.Images.SetKeyName(3, "empty.png");
			// 
			// TermbaseSelectorList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lstTermbases);
			this.Name = "TermbaseSelectorList";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
