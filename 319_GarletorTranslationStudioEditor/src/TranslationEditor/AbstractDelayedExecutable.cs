/*
 * Base for callbacks that run once after a delay. Construction registers the instance with
 * DelayedExecutionEngine, and NotifyExecution stamps the current time. The engine's timer then
 * calls Execute once Delay milliseconds have passed, and Execute clears the stamp so the call does
 * not repeat.
 */
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal abstract class AbstractDelayedExecutable : IDelayedExecutable, IDisposable
	{
		public AbstractDelayedExecutable(int delay)
		{
			Delay = delay;
			DelayedExecutionEngine.RegisterDelayedEventHandler(this);
		}

		protected void NotifyExecution()
		{
			LastExecutionTime = DateTime.Now;
		}
		
		public int Delay { get; set; }

		public DateTime? LastExecutionTime { get; private set; }
		
		public virtual void Execute()
		{
			LastExecutionTime = null;
		}
		public void Dispose()
		{
			DelayedExecutionEngine.UnRegisterDelayedEventHandler(this);
		}
	}
}
