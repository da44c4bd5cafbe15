/*
 * Builds the go-to pane from a view model: a scrollable panel of three radio-button groups
 * (status, quality, connection) and a row of previous and next buttons. Each radio button starts
 * from a view-model flag and writes its state back to that flag when it changes, so the view model
 * holds the chosen criteria. The buttons only run the view model's commands.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// The go-to pane's controls over its view model: a choice of status, quality and connection, each with "any",
	/// and the previous and next buttons.
	/// </summary>
	internal class GoToViewControl : UserControl, IInternalUIControl
	{
		private readonly IAlignmentGoToViewModel _viewModel;

		public GoToViewControl(IAlignmentGoToViewModel viewModel)
		{
			_viewModel = viewModel;
			// AutoScroll lets the stacked groups and buttons scroll when the pane is shorter than
			// they are.
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
			panel.Controls.Add(Group(StringResources.GoToView_Status,
				Choice(StringResources.GoToView_Any, () => _viewModel.IsAnyStatusChecked, v => _viewModel.IsAnyStatusChecked = v),
				Choice(StringResources.Alignment_Confirmed, () => _viewModel.IsConfirmedStatusChecked, v => _viewModel.IsConfirmedStatusChecked = v),
				Choice(StringResources.Alignment_Unconfirmed, () => _viewModel.IsUnconfirmedStatusChecked, v => _viewModel.IsUnconfirmedStatusChecked = v)));
			panel.Controls.Add(Group(StringResources.GoToView_Quality,
				Choice(StringResources.GoToView_Any, () => _viewModel.IsAnyQualityChecked, v => _viewModel.IsAnyQualityChecked = v),
				Choice(StringResources.AlignmentQuality_Good, () => _viewModel.IsGoodQualityChecked, v => _viewModel.IsGoodQualityChecked = v),
				Choice(StringResources.AlignmentQuality_Average, () => _viewModel.IsAverageQualityChecked, v => _viewModel.IsAverageQualityChecked = v),
				Choice(StringResources.AlignmentQuality_Bad, () => _viewModel.IsBadQualityChecked, v => _viewModel.IsBadQualityChecked = v)));
			panel.Controls.Add(Group(StringResources.GoToView_Connection,
				Choice(StringResources.GoToView_Any, () => _viewModel.IsAnyConnectionChecked, v => _viewModel.IsAnyConnectionChecked = v),
				Choice(StringResources.GoToView_Single, () => _viewModel.IsSingleConnectionChecked, v => _viewModel.IsSingleConnectionChecked = v),
				Choice(StringResources.GoToView_Multiple, () => _viewModel.IsMultipleConnectionChecked, v => _viewModel.IsMultipleConnectionChecked = v),
				Choice(StringResources.GoToView_Disconnected, () => _viewModel.IsDisconnectedConnectionChecked, v => _viewModel.IsDisconnectedConnectionChecked = v)));
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			Button previous = new Button { Text = StringResources.AlignmentNavigationPrevious, AutoSize = true };
			// Both commands are run with a null parameter, so they must not depend on one.
			previous.Click += (sender, e) => _viewModel.PreviousCommand.Execute(null);
			Button next = new Button { Text = StringResources.AlignmentNavigationNext, AutoSize = true };
			next.Click += (sender, e) => _viewModel.NextCommand.Execute(null);
			buttons.Controls.Add(previous);
			buttons.Controls.Add(next);
			panel.Controls.Add(buttons);
			Controls.Add(panel);
		}

		/// <summary>
		/// Each group's radio buttons get their own flow panel as parent, so WinForms lets only one
		/// of them be checked at a time.
		/// </summary>
		private static GroupBox Group(string title, params RadioButton[] choices)
		{
			GroupBox group = new GroupBox { Text = title, AutoSize = true };
			FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			layout.Controls.AddRange(choices);
			group.Controls.Add(layout);
			return group;
		}

		private static RadioButton Choice(string text, Func<bool> get, Action<bool> set)
		{
			// Checked is set here, before the handler below is attached, so building the control
			// writes nothing back to the view model.
			RadioButton choice = new RadioButton { Text = text, AutoSize = true, Checked = get() };
			// Choosing a button raises CheckedChanged on it and on the sibling losing its check,
			// so one flag becomes true and the other false.
			choice.CheckedChanged += (sender, e) => set(choice.Checked);
			return choice;
		}
	}
}
