/*
 * Fills a flag combo box with a project's languages: the target languages sorted by display name,
 * optionally preceded by the source language. Setting Project or changing ShowSourceLanguage calls
 * RefreshData, which rebuilds the list and stores the drop-down height in _childWindowHeight.
 * WndProc applies that height when Windows reports the drop-down list window. OnMeasureItem gives
 * item 0 extra height, and OnDrawItem draws separator lines in its bottom 7 pixels, so item 0
 * stays the source language only while ShowSourceLanguage is true.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Platform.UI;
using Garletor.Platform.UI.FlagsControls;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Provides a DropDown of project's target languages
	/// </summary>
	public class ProjectLanguagesComboBox : FlagsComboBox
	{
		private readonly System.ComponentModel.Container components;
		private IProject _project;

		/// <summary>
		/// Caps how many rows count toward the drop-down height; more languages still load but need
		/// scrolling.
		/// </summary>
		private const int _maxDropdownItems = 10;
		/// <summary>
		/// Pixel height computed by RefreshData and applied to the list window in WndProc.
		/// </summary>
		private int _childWindowHeight;
		/// <summary>
		/// Handle of the drop-down list window, taken from the message's LParam.
		/// </summary>
		private nint _childWindowHandle = IntPtr.Zero;

		/// <summary>
		/// Win32 sends this message before painting a list box, with the list box handle in LParam,
		/// which lets WndProc resize the combo's drop-down list.
		/// </summary>
		private const Int32 WM_CTLCOLORLISTBOX = 0x0134;

		private bool _showSourceLanguage = true;

		public ProjectLanguagesComboBox()
		{
			InitializeComponent();
			// Variable mode is needed so OnMeasureItem can make the source-language row taller
			// than the rest.
			DrawMode = DrawMode.OwnerDrawVariable;
			ShouldSort = false;

			//use custom logic for resizing the list box
			IntegralHeight = false;
		}

		[DefaultValue(true)]
		public bool ShowSourceLanguage
		{
			get
			{
				return _showSourceLanguage;
			}
			set
			{
				if (_showSourceLanguage != value)
				{
					_showSourceLanguage = value;
					// Without the source row all items share one height, so fixed owner draw is
					// enough.
					DrawMode = _showSourceLanguage ? DrawMode.OwnerDrawVariable : DrawMode.OwnerDrawFixed;
					RefreshData();
				}
			}
		}

		public void RefreshData()
		{
			if (Project != null)
			{
				var languages = new List<Language>();

				languages.AddRange(Project.TargetLanguages);
				// Sorting happens before the source language is inserted, so the source language
				// stays at index 0.
				languages.Sort(new LanguageComparer());

				//number of languages displayed + spacing margins around items + height of the separator between the source language
				//and the rest of the target languages

				int dropDownHeight = Math.Min(languages.Count, _maxDropdownItems) * FlagResources.DisplayOptions.FlagsComboBoxHeight;

				// Example: 3 targets at FlagsComboBoxHeight 20 give 60 pixels, and 15 targets are
				// capped at 10 × 20 = 200. The source row then adds one more row plus the scaled
				// separator space.
				if (ShowSourceLanguage)
				{
					languages.Insert(0, Project.SourceLanguage);
					// This extra height must match the one in OnMeasureItem, or the list window
					// and the items will differ in size.
					dropDownHeight += FlagResources.DisplayOptions.FlagsComboBoxHeight + DpiAwareUtil.AdjustHeightWithIconScalingFactor(8, 24);
				}

				SetLanguages(languages);
				// With 3 targets, a row height of 20 and the source hidden, this stores 62.
				_childWindowHeight = dropDownHeight + 2; // border = 1px x 2 remains to be added
			}
			else
			{
				// A null project leaves the box empty.
				SetLanguages(null);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base handler runs first; the resize then overrides the list size Windows chose.
			base.WndProc(ref m);
			switch (m.Msg)
			{
				case WM_CTLCOLORLISTBOX:
					// When the source is hidden, the list keeps its default size.
					if (ShowSourceLanguage)
					{
						_childWindowHandle = m.LParam;
						var rect = new WindowsApi.RECT();
						WindowsApi.GetWindowRect(_childWindowHandle, ref rect);
						// Keeps the window's position and width and replaces only its height.
						WindowsApi.MoveWindow(_childWindowHandle, rect.left, rect.top, rect.right - rect.left, _childWindowHeight, true);
					}
					break;
			}
		}

		private class LanguageComparer : IComparer<Language>
		{
			public int Compare(Language x, Language y)
			{
				// Uses culture-sensitive string comparison; a null DisplayName on x throws
				// NullReferenceException.
				return x.DisplayName.CompareTo(y.DisplayName);
			}
		}

		public IProject Project
		{
			get { return _project; }
			set {
				_project = value; 
				// Rebuilds the list even when the same project is assigned again.
				RefreshData();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ProjectLanguagesComboBox
			// 
			this.DisplayMember = "Lcid";
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);

			if (e.Index == 0 && ShowSourceLanguage)
			{
				e.ItemHeight = FlagResources.DisplayOptions.FlagsComboBoxHeight + DpiAwareUtil.AdjustHeightWithIconScalingFactor(8, 24);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// The ComboBoxEdit check skips the closed box's selection area, so the separator only
			// appears inside the open list.
			if (e.Index == 0 && (e.State & DrawItemState.ComboBoxEdit) == 0 && ShowSourceLanguage)
			{
				//draw the separator margins around the source language
				e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 7, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 7);
				e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 6, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 6);
				e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 5, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 5);
				e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 4, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 4);
				e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 3, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 3);
				e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 2, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 2);
				e.Graphics.DrawLine(Pens.White, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);

				// The rectangle is 7 pixels shorter, so the base drawing stays above the separator
				// lines.
				var modifiedArgs = new DrawItemEventArgs(e.Graphics, e.Font,
					new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 7),
					e.Index, e.State, e.ForeColor, e.BackColor);

				base.OnDrawItem(modifiedArgs);
			}
			else
			{
				base.OnDrawItem(e);
			}
		}
	}
}
