using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Tools.Chainer.DataCollection;
using Garletor.Tools.Common;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	/// <summary>
	/// An example of the chainer's part, which is not in the source: runs collector controls (e.g. the rules
	/// checker, the licence page and the summary) one after another in a window, going forward or back as each
	/// step finishes. The work flow ends when the last step goes forward, when a step fails, or when the user
	/// closes the window.
	/// </summary>
	public class DialogWorkflow : Workflow
	{
		private readonly Form _window;
		private readonly IList<CollectorControl> _steps;
		private int _index = -1;
		private bool _ended;

		public DialogWorkflow(Form window, params CollectorControl[] steps)
		{
			_window = window;
			_steps = steps;
			_window.FormClosed += (sender, e) => End(new TaskResult(), !_ended);
		}

		public bool UserAborted { get; private set; }

		public TaskResult Result { get; private set; }

		public int NumberOfSteps => _steps.Count;

		public int StepNumber => _index + 1;

		public int NumberOfShownSteps => _steps.Count(IsShown);

		public int ShownStepNumber => _steps.Take(_index + 1).Count(IsShown);

		public CollectorControl CurrentStep => _index < 0 || _ended ? null : _steps[_index];

		/// <summary>
		/// Shows the first step.
		/// </summary>
		public void Start()
		{
			Show(0, WorkflowDirection.Forward);
		}

		/// <summary>
		/// A control that is also a <see cref="Step"/> says whether it is shown; any other is.
		/// </summary>
		private static bool IsShown(CollectorControl control)
		{
			return (control as Step)?.ShowInProgress ?? true;
		}

		private void Show(int index, WorkflowDirection direction)
		{
			var current = CurrentStep;
			if (current != null)
			{
				current.Finished -= StepFinished;
				_window.Controls.Remove(current);
			}

			if (index == _steps.Count)
			{
				End(new TaskResult(), false);
				_window.Close();
				return;
			}

			// Going back from the first step shows it again.
			_index = Math.Max(index, 0);
			var step = _steps[_index];
			step.Dock = DockStyle.Fill;
			_window.Controls.Add(step);
			step.Finished += StepFinished;
			step.Run(StepNumber, direction);
		}

		private void StepFinished(object sender, FinishedEventArgs e)
		{
			if (!e.Result.Succeeded)
			{
				End(e.Result, false);
				_window.Close();
				return;
			}

			Show(e.Direction == WorkflowDirection.Forward ? _index + 1 : _index - 1, e.Direction);
		}

		private void End(TaskResult result, bool userAborted)
		{
			if (_ended)
			{
				return;
			}

			_ended = true;
			Result = result;
			UserAborted = userAborted;
		}
	}
}
