/*
 * Shows a modal list of view parts, each with an icon and title, and mirrors the selected part's
 * title and description in two labels. The constructor first fills a shared image list with icons
 * keyed by a suffix taken from each part's description. It then adds one list item per part, whose
 * Tag holds the part and whose image is found by that same key, so the icons must exist before the
 * items look them up. SelectedViewPart reads and writes the selection through the item Tags, and
 * the dialog hides itself whenever it loses activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Properties;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Platform.UI
{
	public class SelectViewPartDialog : Form, ISelectViewPartDialog
	{
		#region Private constants

		private const string DefaultViewPartIconKey = "defaultViewPartIconKey";

		#endregion

		#region Constructors

		/// <summary>
		/// The sequence is enumerated twice, once for icons and once for items, so it must yield
		/// the same parts both times; a null element throws while icons are loaded.
		/// </summary>
		public SelectViewPartDialog(IEnumerable<IViewPart> viewParts)
		{
			if (viewParts == null)
			{
				throw new ArgumentNullException("viewParts");
			}

			InitializeComponent();

			AddViewPartIcons(viewParts);
			AddViewPartListViewItems(viewParts);

			_viewPartListView.SelectedIndexChanged += _viewPartListView_SelectedIndexChanged;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Only the first part seen for a given key adds its image, so later parts sharing that key
		/// show the first part's icon; parts without an icon fall back to the stock view-part
		/// window image.
		/// </summary>
		private void AddViewPartIcons(IEnumerable<IViewPart> viewParts)
		{
			foreach (var viewPart in viewParts)
			{
				var viewPartIcon = viewPart.Icon ?? ImageResources.ViewPartWindow;

				var viewPartDescription = viewPart.Description;
				var viewPartIconKey = GetViewPartIconKey(viewPartDescription);

				if (viewPartIconKey != null && !_viewPartIconImageList.Images.ContainsKey(viewPartIconKey))
				{
					_viewPartIconImageList.Images.Add(viewPartIconKey, viewPartIcon);
				}
			}
		}

		/// <summary>
		/// Scans backwards, overwriting start at each '.', and stops at the first '\' it meets, so
		/// it ends on the leftmost '.' after the last '\'. For example C:\x.y\file.tar.gz yields
		/// .tar.gz, while a.b\c has no dot after its backslash and is returned whole.
		/// </summary>
		private string GetViewPartIconKey(string viewPartDescription)
		{
			if (string.IsNullOrEmpty(viewPartDescription))
			{
				// If the view part description is null or empty, we return the key for a default view.
				return DefaultViewPartIconKey;
			}

			// Chop off everything before the last '\'...
			int start = -1;
			for (int i = viewPartDescription.Length - 1; i >= 0; i--)
			{
				var c = viewPartDescription[i];

				if (c == '.')
				{
					start = i;
				}

				if (c == '\\')
				{
					break;
				}
			}

			// If there's no '.', just return the view part description as-is.
			if (start == -1)
			{
				return viewPartDescription;
			}

			// Otherwise return the contents starting from that '.'...
			return viewPartDescription.Substring(start);
		}

		private void AddViewPartListViewItems(IEnumerable<IViewPart> viewParts)
		{
			foreach (var viewPart in viewParts)
			{
				var viewPartListViewItem = CreateViewPartListViewItem(viewPart);
				_viewPartListView.Items.Add(viewPartListViewItem);
			}
		}

		private ListViewItem CreateViewPartListViewItem(IViewPart viewPart)
		{
			var viewPartListViewItem = new ListViewItem
			{
				Tag = viewPart,
				Text = viewPart.Metadata.Title
			};

			// IndexOfKey gives -1 when no image has this key; ImageIndex is then left at its
			// default and the item shows no icon.
			var viewPartIconIndex = GetViewPartIconIndex(viewPart);

			if (viewPartIconIndex > -1)
			{
				viewPartListViewItem.ImageIndex = GetViewPartIconIndex(viewPart);
			}

			return viewPartListViewItem;
		}

		/// <summary>
		/// The key is recomputed from the description and matches the stored one because both paths
		/// go through GetViewPartIconKey.
		/// </summary>
		private int GetViewPartIconIndex(IViewPart viewPart)
		{
			var viewPartDescription = viewPart.Description;
			var viewPartIconKey = GetViewPartIconKey(viewPartDescription);

			return _viewPartIconImageList.Images.IndexOfKey(viewPartIconKey);
		}

		private void _viewPartListView_SelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			var selectedViewPart = SelectedViewPart;
			if (selectedViewPart != null)
			{
				// The labels use the part's own Title and Description, while the list item text
				// comes from Metadata.Title.
				_selectedViewPartTitleLabel.Text = selectedViewPart.Title;
				_selectedViewPartDescriptionLabel.Text = selectedViewPart.Description;
			}
			else
			{
				_selectedViewPartTitleLabel.Text = "";
				_selectedViewPartDescriptionLabel.Text = "";
			}
		}

		#endregion

		#region Public properties

		public IViewPart SelectedViewPart
		{
			get
			{
				// MultiSelect is off, so at most one item is selected and the first selected item
				// is the answer.
				if (_viewPartListView.SelectedItems.Count < 1)
				{
					return null;
				}

				return (IViewPart)_viewPartListView.SelectedItems[0].Tag;
			}
			set
			{
				// Null is allowed and clears every selection; any other part must be one of the
				// listed Tags, compared by reference.
				if ((value != null) && (!HasViewPart(value)))
				{
					throw new ArgumentException("SelectedViewPart must correspond to one of the view parts in the list view.");
				}

				// Every item is visited, so the old selection is cleared in the same pass that
				// marks the new one.
				foreach (ListViewItem viewPartListViewItem in _viewPartListView.Items)
				{
					viewPartListViewItem.Selected = (viewPartListViewItem.Tag == value);
				}
			}
		}

		private bool HasViewPart(IViewPart viewPart)
		{
			foreach (ListViewItem viewPartListViewItem in _viewPartListView.Items)
			{
				if (viewPartListViewItem.Tag == viewPart)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region ISelectViewPartDialog Members

		public Keys NextKeys
		{
			get
			{
				return _viewPartListView.NextKeys;
			}
			set
			{
				_viewPartListView.NextKeys = value;
			}
		}

		public Keys PreviousKeys
		{
			get
			{
				return _viewPartListView.PreviousKeys;
			}
			set
			{
				_viewPartListView.PreviousKeys = value;
			}
		}

		public string Title
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Hides the dialog as soon as another window becomes active, so clicking outside it
		/// dismisses it.
		/// </summary>
		protected override void OnDeactivate(EventArgs eventArgs)
		{
			base.OnDeactivate(eventArgs);

			if(Visible == true)
			{
				Visible = false;
			}
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectViewPartDialog));
			this._selectedViewPartDescriptionLabel = new System.Windows.Forms.Label();
			this._selectedViewPartTitleLabel = new System.Windows.Forms.Label();
			this._viewPartIconImageList = new System.Windows.Forms.ImageList(this.components);
			this._activeViewsLabel = new System.Windows.Forms.Label();
			this._viewPartListView = new SelectViewPartListView();
			this.SuspendLayout();
			// 
			// _selectedViewPartDescriptionLabel
			// 
			this._selectedViewPartDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._selectedViewPartDescriptionLabel, "_selectedViewPartDescriptionLabel");
			this._selectedViewPartDescriptionLabel.Name = "_selectedViewPartDescriptionLabel";
			// 
			// _selectedViewPartTitleLabel
			// 
			this._selectedViewPartTitleLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._selectedViewPartTitleLabel, "_selectedViewPartTitleLabel");
			this._selectedViewPartTitleLabel.Name = "_selectedViewPartTitleLabel";
			// 
			// _viewPartIconImageList
			// 
			this._viewPartIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this._viewPartIconImageList, "_viewPartIconImageList");
			this._viewPartIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _activeViewsLabel
			// 
			resources.ApplyResources(this._activeViewsLabel, "_activeViewsLabel");
			this._activeViewsLabel.BackColor = System.Drawing.Color.Transparent;
			this._activeViewsLabel.Name = "_activeViewsLabel";
			// 
			// _viewPartListView
			// 
			resources.ApplyResources(this._viewPartListView, "_viewPartListView");
			this._viewPartListView.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._viewPartListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._viewPartListView.MultiSelect = false;
			this._viewPartListView.Name = "_viewPartListView";
			this._viewPartListView.NextKeys = System.Windows.Forms.Keys.None;
			this._viewPartListView.PreviousKeys = System.Windows.Forms.Keys.None;
			this._viewPartListView.SmallImageList = this._viewPartIconImageList;
			this._viewPartListView.UseCompatibleStateImageBehavior = false;
			this._viewPartListView.View = System.Windows.Forms.View.List;
			// 
			// SelectViewPartDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this._viewPartListView);
			this.Controls.Add(this._selectedViewPartDescriptionLabel);
			this.Controls.Add(this._selectedViewPartTitleLabel);
			this.Controls.Add(this._activeViewsLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectViewPartDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label _selectedViewPartDescriptionLabel;
		private System.Windows.Forms.Label _selectedViewPartTitleLabel;
		/// <summary>
		/// Holds icons under the keys GetViewPartIconKey produces; the list view uses it as its
		/// SmallImageList.
		/// </summary>
		private System.Windows.Forms.ImageList _viewPartIconImageList;
		private System.Windows.Forms.Label _activeViewsLabel;
		private SelectViewPartListView _viewPartListView;

		#endregion

		#region ISelectViewPartDialog explicit method implementation

		/// <summary>
		/// The interface call maps to the form's parameterless modal ShowDialog.
		/// </summary>
		DialogResult ISelectViewPartDialog.ShowDialog()
		{
			return ShowDialog();
		}

		#endregion
	}
}
