using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
	/// <summary>
	/// The strip between the two sides of the alignment editor: it draws each alignment with the first renderer that
	/// can draw its shape (a lone source or target segment as a short tab, the others as lines from each left segment
	/// to each right one), coloured by quality; the active alignment is highlighted when the settings say so.
	/// </summary>
	public class AlignmentColumn : Control
	{
		private readonly List<AbstractAlignmentRenderer> _renderers;
		private AlignmentDisplaySettings _displaySettings = new AlignmentDisplaySettings();

		internal AlignmentColumn(AlignmentSideBySideEditor alignmentEditor)
		{
			AlignmentEditor = alignmentEditor;
			Width = 80;
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
			_renderers = new List<AbstractAlignmentRenderer>
			{
				new Alignment10Renderer(this),
				new Alignment01Renderer(this),
				new AlignmentDefaultRenderer(this)
			};
		}

		public AlignmentSideBySideEditor AlignmentEditor { get; }

		/// <summary>
		/// The alignment drawn highlighted; null for none.
		/// </summary>
		public AlignmentData HighlightedAlignment { get; set; }

		public AlignmentDisplaySettings DisplaySettings
		{
			get { return _displaySettings; }
			set
			{
				_displaySettings = value ?? new AlignmentDisplaySettings();
				Invalidate();
			}
		}

		public AlignmentDisplaySettings GetAlignmentDisplaySettings()
		{
			return _displaySettings;
		}

		public bool IsHighlightedAlignment(AlignmentData alignment)
		{
			return alignment != null && ReferenceEquals(alignment, HighlightedAlignment);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			AlignmentModel model = AlignmentEditor.AlignmentModel;
			if (model == null)
			{
				return;
			}
			foreach (AlignmentData alignment in model.Alignments.ToList())
			{
				AbstractAlignmentRenderer renderer = _renderers.FirstOrDefault(r => r.CanDrawAlignment(alignment));
				renderer?.DrawAlignment(e.Graphics, alignment);
			}
		}
	}
}
