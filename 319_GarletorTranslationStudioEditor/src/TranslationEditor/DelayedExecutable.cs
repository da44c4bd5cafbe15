using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	//special editors handling class for timer execution.
	//registered timers are executed once if their scheduled time has elapsed
	internal class DelayedExecutable : AbstractDelayedExecutable
	{
		private readonly MethodInvoker _methodInvoker;


		/// <summary>
		/// Runs methodInvoker once, delay milliseconds after the most recent ScheduleExecution;
		/// scheduling again pushes the run later.
		/// </summary>
		public DelayedExecutable(MethodInvoker methodInvoker, int delay) : base(delay)
		{
			_methodInvoker = methodInvoker;
		}
		
		public void ScheduleExecution()
		{
			NotifyExecution();
		}

		public override void Execute()
		{
			base.Execute();
			_methodInvoker.Invoke();
		}

	}
}
