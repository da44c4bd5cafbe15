/*
 * A panel that lays out controls in pairs, one row per pair, in a left and a right column. Add
 * records each pair in two parallel lists and adds both controls to the panel. The Layout handler
 * stacks the rows from top to bottom, each row as tall as its taller control plus VerticalSpacing.
 * Without SizeToWidth, both columns take the width of their widest control and the panel resizes
 * to fit. With SizeToWidth, the current client width is split between the columns in proportion to
 * those widest widths.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Garletor.Desktop.Common
{
	public class TwoColumnPanel : System.Windows.Forms.UserControl
	{
		/// 
		/// Required designer variable.
		///
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parallel lists: index i in both holds one row's pair, and Clear empties both together
		/// with Controls.
		/// </summary>
		ArrayList _firstColumn = new ArrayList();
		ArrayList _secondColumn = new ArrayList();

		int _hSpacing = 4;
		int _vSpacing = 4;

		bool _sizeToWidth = false;

		public TwoColumnPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void Clear() 
		{
			Controls.Clear ();
			_firstColumn.Clear ();
			_secondColumn.Clear ();
		}

		public bool SizeToWidth
		{
			get
			{
				return _sizeToWidth;
			}
			set
			{
				_sizeToWidth = value;
			}
		}

		public int HorizontalSpacing 
		{
			set 
			{
				_hSpacing = value;
				Validate ();
			}
			get 
			{
				return _hSpacing;
			}
		}

		public int VerticalSpacing 
		{
			set 
			{
				_vSpacing = value;
				Validate ();
			}
			get 
			{
				return _vSpacing;
			}
		}

		public void Add (Control c1, Control c2) 
		{
			_firstColumn.Add (c1);
			_secondColumn.Add (c2);

			Controls.AddRange (new Control [] { c1, c2 });
		}

		/// 
		/// Clean up any resources being used.
		///
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.Layout += new System.Windows.Forms.LayoutEventHandler (this.DoLayout);
		}
		#endregion

		void DoLayout (object sender, System.Windows.Forms.LayoutEventArgs e) 
		{
			// With no rows, neither the controls nor the panel size are touched.
			if (_firstColumn.Count <= 0) return;

			int width1 = 0, width2 = 0, height = 0;

			for (int i = 0; i < _firstColumn.Count; i++) 
			{
				Control c1 = (Control) _firstColumn [i];
				Control c2 = (Control) _secondColumn [i];

				c1.Left = 0;
				c1.Top = height;

				c2.Top = height;

				// For example, controls 20 and 24 high with a spacing of 4 put the next row at 28.
				height += Math.Max (c1.Height, c2.Height) + VerticalSpacing;

				width1 = Math.Max (width1, c1.Width);
				width2 = Math.Max (width2, c2.Width);
			}

			if (!SizeToWidth) 
			{
				for (int i = 0; i < _secondColumn.Count; i++) 
				{
					Control c1 = (Control) _firstColumn [i];
					Control c2 = (Control) _secondColumn [i];

					c1.Width = width1;
					c2.Width = width2;

					c2.Left = width1 + HorizontalSpacing;
				}

				// The spacing added after the last row is removed again: two rows 20 high with a
				// spacing of 4 give a height of 48 and a client height of 44.
				ClientSize = new Size (width1 +  HorizontalSpacing + width2, height - VerticalSpacing);
			} 
			else 
			{
				// For widest widths of 60 and 140, p1 is 0.3 and p2 is 0.7; a client width of 304
				// with a spacing of 4 then gives columns of 90 and 210.
				double p1 = (double) width1 / (width1 + width2);
				double p2 = (double) width2 / (width1 + width2);

				int w1 = (int) (p1 * (ClientSize.Width - HorizontalSpacing));
				int w2 = (int) (p2 * (ClientSize.Width - HorizontalSpacing));

				int old = w1 + w2;

				// The left column is never narrower than its widest control, and the right column
				// gets the rest: a client width of 104 gives 30 and 70, which become 60 and 40.
				w1 = Math.Max (w1, width1);
				w2 = old - w1;

				for (int i = 0; i < _firstColumn.Count; i++) 
				{
					Control c1 = (Control) _firstColumn [i];
					Control c2 = (Control) _secondColumn [i];

					c1.Width = w1;
					c2.Width = w2;

					c2.Left = w1  + HorizontalSpacing;
				}

				// Only the height is set here; the width stays at what the parent gave.
				ClientSize = new Size (ClientSize.Width, height - VerticalSpacing);
			}
		}
	}
}
