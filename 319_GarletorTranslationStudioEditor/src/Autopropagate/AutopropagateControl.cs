using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// The repetitions a confirmed translation may go to, each with a check box (all checked at first): selecting one
	/// shows it in the editor, applying fills the checked ones. Finishing (applied or not) is told once.
	/// </summary>
	public class AutopropagateControl : UserControl
	{
		private readonly CheckedListBox _repetitions = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
		private ISegmentContainerNode _currentRepetition;
		private bool _finished;

		public AutopropagateControl(IList<AutopropagateMatchItem> autopropagationList)
		{
			foreach (var item in autopropagationList)
			{
				_repetitions.Items.Add(new Repetition(item), true);
			}
			_repetitions.SelectedIndexChanged += Repetitions_SelectedIndexChanged;

			ApplyButton = new Button { Text = StringResources.AutopropagateDialog_ApplyTranslation, AutoSize = true, Dock = DockStyle.Right };
			ApplyButton.Click += (sender, e) => ApplyTranslation();
			CloseButton = new Button { Text = "Cancel", Dock = DockStyle.Right };
			CloseButton.Click += (sender, e) => Finish();
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
			buttons.Controls.Add(ApplyButton);
			buttons.Controls.Add(CloseButton);
			Controls.Add(_repetitions);
			Controls.Add(buttons);
		}

		public event EventHandler<AutopropagateEventArgs> AutopropagateShowNextMatch;

		public event EventHandler<AutopropagateEventArgs> AutopropagateSegmentToMatches;

		public event EventHandler<AutopropagateEventArgs> AutopropagateFinished;

		/// <summary>
		/// Fills the checked repetitions.
		/// </summary>
		public Button ApplyButton { get; }

		/// <summary>
		/// Fills none.
		/// </summary>
		public Button CloseButton { get; }

		/// <summary>
		/// Shows the first repetition.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_repetitions.Items.Count > 0)
			{
				_repetitions.SelectedIndex = 0;
			}
		}

		private void Repetitions_SelectedIndexChanged(object sender, EventArgs e)
		{
			var next = (_repetitions.SelectedItem as Repetition)?.Item.MatchingSegment;
			AutopropagateShowNextMatch?.Invoke(this, new AutopropagateEventArgs(_currentRepetition, next, null));
			_currentRepetition = next;
		}

		/// <summary>
		/// Fills the checked repetitions and finishes.
		/// </summary>
		private void ApplyTranslation()
		{
			var items = _repetitions.CheckedItems.Cast<Repetition>().Select(r => r.Item).ToList();
			if (items.Count > 0)
			{
				AutopropagateSegmentToMatches?.Invoke(this, new AutopropagateEventArgs(_currentRepetition, null, items));
			}
			Finish();
		}

		/// <summary>
		/// Tells that the user is done with the repetitions (once).
		/// </summary>
		public void Finish()
		{
			if (_finished)
			{
				return;
			}
			_finished = true;
			AutopropagateFinished?.Invoke(this, new AutopropagateEventArgs(_currentRepetition, null, null));
		}

		/// <summary>
		/// A repetition in the list: its segment id and its present target text.
		/// </summary>
		private sealed class Repetition
		{
			public Repetition(AutopropagateMatchItem item)
			{
				Item = item;
			}

			public AutopropagateMatchItem Item { get; }

			public override string ToString()
			{
				return Item.MatchingSegment.Segment.Properties.Id.Id + ": " + FilterFrameworkUtilities.GetContainerNodeText(Item.MatchingSegment);
			}
		}
	}
}
