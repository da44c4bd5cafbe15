/*
 * Calls Execute on each registered object once its LastExecutionTime plus Delay milliseconds has
 * passed, checked every 100 ms by a Windows Forms timer. Adding the first object starts the timer
 * and removing the last stops it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
    internal static class DelayedExecutionEngine
    {
        private static readonly Timer _timer;
        private static readonly List<IDelayedExecutable> _handlers;
        public static void RegisterDelayedEventHandler(IDelayedExecutable executable)
        {
            _handlers.Add(executable);
            // Only going from empty to one entry starts the timer.
            if (_handlers.Count == 1)
                _timer.Start();
        }
        public static void UnRegisterDelayedEventHandler(IDelayedExecutable executable)
        {
            _handlers.Remove(executable);
            if (_handlers.Count == 0)
                _timer.Stop();
        }
        static DelayedExecutionEngine()
        {
            _handlers = new List<IDelayedExecutable>();
            _timer = new Timer();
            _timer.Tick += Timer_Tick;
            _timer.Interval = 100;
        }
        private static void Timer_Tick(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            foreach (var item in _handlers)
                if (item.LastExecutionTime != null)
                    if (item.LastExecutionTime.Value.AddMilliseconds(item.Delay) < now) item.Execute();
        }
    }
}
