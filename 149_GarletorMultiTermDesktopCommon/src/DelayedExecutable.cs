/*
 * Debounces a parameterless method: each ScheduleExecution call restarts the delay, and the method
 * runs once on the engine's timer tick after Delay milliseconds pass without another call.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class DelayedExecutable : AbstractDelayedExecutable
    {
        private MethodInvoker _methodInvoker;

        public DelayedExecutable(MethodInvoker methodInvoker, int delay)
            : base(delay)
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
