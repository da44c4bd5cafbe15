/*
 * Lists the available termbases with per-termbase icons and tooltips, and turns clicks on that
 * list into termbase activation or context-menu actions. Refresh rebuilds every row from the
 * termbase service whenever the service reports a changed list. For each termbase it first adds
 * three images to the shared image list: one under the termbase id, one under the id plus
 * "_Selected" and one under the id plus "_Disabled". It then picks one of those keys by the
 * termbase's state. Activation and search-enable events only swap icon keys and text colours on
 * rows that already exist. OnInit subscribes to these events and creates the context menu, which
 * both mouse handlers clear and refill before each show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView;

namespace Garletor.MultiTerm.Studio.Editor.ViewParts
{
	/// <summary>
	/// View part which displays a list of available termbases.
	/// </summary>
	[ViewPart(
			  Id = "MultiTerm.Studio.TermbasesViewPart",
			  Name = "TermbasesViewPart_Name",
			  Description = "TermbasesViewPart_Description",
			  Icon = "Termbases_Icon",
			  TargetViewId = "MultiTerm.Studio.EditorView"
		  )]
	[DockingViewPartLayout(
							  DockedArea = DockedArea.Left | DockedArea.Right,
							  Visible = true,
							  PreferredGroupStyle = DockingGroupStyle.Tabbed,
							  PreferredHeight = 200,
							  PreferredLocation = DockedLocation.DockedBottom,
							  InsertAfter = "MultiTerm.Studio.HitlistViewPart"
						  )]
	internal class TermbasesViewPart : GenericViewPart
	{
		#region Private Members

		private IContextMenu _TermbasesContextMenu;

		/// <summary>
		/// Each row's Tag holds its TermbaseStatus, which the event and mouse handlers cast back to
		/// find the row's termbase.
		/// </summary>
		private TermbaseList _List = new TermbaseList();

		#endregion

		#region Constructors

		public TermbasesViewPart()
		{
			_Control = _List;
		}
		#endregion

		#region Tool Window Events

		protected override void OnInit(IViewPartSite site, Garletor.Core.Settings.ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);

			MultiTermServices.TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
			MultiTermServices.TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
			_List.List.MouseClick += List_MouseClick;
			_List.List.MouseDown += List_MouseDown;
			MultiTermServices.TermbaseService.TermbaseSearchEnabled += _TermbaseService_TermbaseEnabled;

			_TermbasesContextMenu = ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.TermbasesContextMenu");
		}

		private void List_MouseClick(object sender, MouseEventArgs e)
		{
            var termbasesListView = (ListView)sender;
		    // Clicks with no selected row are left to List_MouseDown, which offers the open and
		    // create menu for empty space.
		    if (termbasesListView.SelectedItems.Count == 0)
		        return;

            var item = termbasesListView.GetItemAt(e.Location.X, e.Location.Y);

			var termbase = (TermbaseStatus)item.Tag;

			if (e.Button == MouseButtons.Right)
			{
				_TermbasesContextMenu.Clear();
				// A row whose icon key contains "Selected" belongs to the active termbase, so the
				// activate and enable/disable entries are left out for it.
				if (!item.ImageKey.Contains("Selected"))
				{
					_TermbasesContextMenu.Add(new SetActiveDynamicAction(termbase));
					// Offers the opposite of the termbase's current search state: disable when
					// enabled, enable otherwise.
					if (termbase.Information.SearchEnabled == true)
						_TermbasesContextMenu.Add(new DisableTermbaseDynamicAction(termbase));
					else
						_TermbasesContextMenu.Add(new EnableTermbaseDynamicAction(termbase));
				}

				_TermbasesContextMenu.Add(new CloseTermbaseDynamicAction(termbase));
				_TermbasesContextMenu.Add(new DeleteTermbaseDynamicAction(termbase));
				_TermbasesContextMenu.Add("MultiTerm.Studio.TermbaseOpenAction");
				_TermbasesContextMenu.Add("MultiTerm.Studio.TermbaseCreateAction");
				_TermbasesContextMenu.Add(new ExportTermbaseDynamicAction(termbase));
				_TermbasesContextMenu.Add(new ImportTermbaseDynamicAction(termbase));
				_TermbasesContextMenu.Show();
			}
			else if (e.Button == MouseButtons.Left)
			{
				// Left mouse click, not for active termbase
				if (termbase != MultiTermServices.TermbaseService.ActiveTermbase)
					MultiTermServices.TermbaseService.ActivateTermbase(termbase);
			}
		}

		private void List_MouseDown(object sender, MouseEventArgs e)
		{
		    var termbasesListView = (ListView)sender;
            // Acts only when nothing is selected, the reverse of the check in List_MouseClick, so
            // the two handlers never both show a menu for the same state.
            if (termbasesListView.SelectedItems.Count != 0)
                return;

            var item = termbasesListView.GetItemAt(e.Location.X, e.Location.Y);
			// No termbase selected
			if (e.Button == MouseButtons.Right && item == null)
			{
				_TermbasesContextMenu.Clear();
				_TermbasesContextMenu.Add("MultiTerm.Studio.TermbaseOpenAction");
				_TermbasesContextMenu.Add("MultiTerm.Studio.TermbaseCreateAction");
				_TermbasesContextMenu.Show();
			}
		}

		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			// Every row's icon is recomputed because the previously active termbase loses its
			// "_Selected" key. The newly active one is also forced to search-enabled and drawn in
			// black.
			foreach (ListViewItem item in _List.Items)
			{
				var tb = (TermbaseStatus)item.Tag;
				item.ImageKey = SelectTermbaseIcon(tb);
				if (tb == termbase)
				{
					termbase.Information.SearchEnabled = true;
					item.ForeColor = Color.Black;
				}
			}
			MultiTermServices.TermbaseService.SetDefaultFocus();
		}

		private void _TermbaseService_TermbaseEnabled(TermbaseStatus termbase, Boolean enabled)
		{
			foreach (ListViewItem item in _List.Items)
			{
				var tb = (TermbaseStatus)item.Tag;
				// Only the matching row changes: gray text when search is disabled, black when
				// enabled. The loop stops at the first match.
				if (tb == termbase)
				{
					item.ImageKey = SelectTermbaseIcon(termbase);
					if (enabled)
						item.ForeColor = Color.Black;
					else
						item.ForeColor = Color.Gray;
					break;
				}
			}
			MultiTermServices.TermbaseService.SetDefaultFocus();
		}

		private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
		{
			Refresh();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Refreshes the termbase list
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			// Rows are rebuilt from scratch. Icons are built before each row is added, so the
			// row's key already exists in the image list.
			_List.Clear();
			foreach (TermbaseStatus termbase in MultiTermServices.TermbaseService.Termbases)
			{
				BuildTermbaseIcons(termbase);
				string iconKey = SelectTermbaseIcon(termbase);
				ListViewItem item = _List.AddRow(termbase.Information.Name, iconKey);
				item.ToolTipText = BuildTermbaseTooltip(termbase);
				item.Tag = termbase;
			}
		}

		/// <summary>
		/// Builds new icons for the supplied termbase
		/// </summary>
		/// <param name="termbase">Termbase to build icons for</param>
		private void BuildTermbaseIcons(TermbaseStatus termbase)
		{
			// When termbases are not being closed and the connection is down, no images are added,
			// so that row's icon key has no image.
			if (!MultiTermServices.TermbaseService.ClosingTermbases && !termbase.ConnectionAlive)
				return;
			
			string key = termbase.Id;
			string path = termbase.Termbase.DownloadedCopyrightIcoPath;
			Bitmap icon;
			// Without a downloaded icon path, a stock local or remote image is copied. Otherwise
			// the file at that path is loaded as the base icon.
			if (path == "" || path == null)
			{
				Image image;
				if (termbase.Information.Local == true)
				{
					image = _List._Icons.Images["Termbase"];
				}
				else 
				{
					image = _List._Icons.Images["TermbaseRemote"];
				}
				icon = new Bitmap(image);
			}
			else
			{
				icon = new Bitmap(path);
			}
			_List._Icons.Images.Add(key, icon);

			// The selected variant, and the disabled one below, are copies of the base icon with
			// an overlay drawn stretched over its full width and height.
			Bitmap iconSel = new Bitmap(icon);
			Image selImage = ResourceLibrary.GetImage("Overlay_Selected_Image");
			Graphics selGfx = Graphics.FromImage(iconSel);
			selGfx.DrawImage(selImage, new Rectangle(0, 0, iconSel.Width, iconSel.Height));
			_List._Icons.Images.Add(key + "_Selected", iconSel);

			// Draw the disabled icon
			Bitmap iconDis = new Bitmap(icon);
			Image disImage = ResourceLibrary.GetImage("Overlay_Disabled_Image");
			Graphics disGfx = Graphics.FromImage(iconDis);
			disGfx.DrawImage(disImage, new Rectangle(0, 0, iconDis.Width, iconDis.Height));
			_List._Icons.Images.Add(key + "_Disabled", iconDis);
		}

		/// <summary>
		/// Selects the correct icon based on the currently state of the termbase
		/// </summary>
		/// <param name="termbase">Termbase to get the icon for</param>
		/// <returns>Correct icon to use</returns>
		private string SelectTermbaseIcon(TermbaseStatus termbase)
		{
			string iconKey = termbase.Id;
			// Active takes precedence over disabled. An active termbase with search disabled still
			// gets "<id>_Selected". For id "A", inactive and disabled gives "A_Disabled", and
			// inactive and enabled gives plain "A".
			if (termbase.Information.Active)
				iconKey += "_Selected";
			else if (!termbase.Information.SearchEnabled)
				iconKey += "_Disabled";

			return iconKey;
		}

		/// <summary>
		/// Builds the tool tip for the supplied termbase
		/// </summary>
		/// <param name="termbase">Termbase information used to build the tooltip</param>
		private static string BuildTermbaseTooltip(TermbaseStatus termbase)
		{
            // No tooltip is built while termbases are closing or when the connection check fails,
            // so the row gets an empty string.
            if (MultiTermServices.TermbaseService.ClosingTermbases)
                return string.Empty;
            
            if (!TermbaseUtilities.CheckTermbaseConnection(termbase,true))
				return string.Empty;
			
			var sb = new StringBuilder();

			// Tooltip lines: the name, then the location (the path for a local termbase, the
			// server for a remote one), then an optional description, the index labels, the entry
			// count and the size.
			sb.Append(termbase.Information.Name + Environment.NewLine);
			sb.Append(ResourceLibrary.GetString("Termbase_Location"));
			if (termbase.Information.Local == true)
				sb.Append(" " + termbase.Information.Path + Environment.NewLine);
			else
				sb.Append(" " + termbase.Information.Connector.ServerInfo.Server + Environment.NewLine);
			if ("" != termbase.Information.Description)
				sb.Append(ResourceLibrary.GetString("Termbase_Description") + " " + termbase.Information.Description + Environment.NewLine);

			var languages = new StringBuilder();
			// The index labels are joined with commas. Indexes labelled "English" and "German"
			// give "English, German".
			foreach (TMO.Interop.Index language in termbase.Termbase.Definition.Indexes)
			{
				if (languages.Length != 0)
					languages.Append(", ");
				languages.Append(language.Label);
			}
			sb.Append(ResourceLibrary.GetString("Termbase_Languages") + " " + languages + Environment.NewLine);
			sb.Append(ResourceLibrary.GetString("Termbase_Entries") + " " + termbase.Termbase.Entries.Count + Environment.NewLine);
			sb.Append(ResourceLibrary.GetString("Termbase_Size") + " " + termbase.Termbase.Information.Size);
			// The expiry line is appended only when the expiry date's UTC file time differs from
			// this fixed constant.
			if (94353120000000000 != termbase.Termbase.ExpiryDate.ToFileTimeUtc())
				sb.Append(Environment.NewLine + ResourceLibrary.GetString("Termbase_ExpiryDate") + " " + termbase.Termbase.ExpiryDate + Environment.NewLine);

			return sb.ToString();
        }
		#endregion
	}
}
