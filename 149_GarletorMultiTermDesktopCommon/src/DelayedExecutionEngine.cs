/*
 * Drives every registered delayed executable from one Windows Forms timer ticking every 100 ms, so
 * Execute runs on the thread pumping that timer's messages. The timer runs only while the list is
 * non-empty. Each tick executes the handlers whose last notification is older than their Delay, so
 * the effective delay is rounded up to the next tick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
    internal static class DelayedExecutionEngine
    {
        private static Timer _timer;
        private static List<IDelayedExecutable> _handlers;

        static DelayedExecutionEngine()
        {
            _handlers = new List<IDelayedExecutable>();

            _timer = new Timer();
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Interval = 100;
        }

        public static void RegisterDelayedEventHandler(IDelayedExecutable executable)
        {
            _handlers.Add(executable);

            // Starting only on the transition from zero to one handler avoids restarting the timer
            // for later registrations.
            if (_handlers.Count == 1)
            {
                _timer.Start();
            }
        }

        public static void UnRegisterDelayedEventHandler(IDelayedExecutable executable)
        {
            _handlers.Remove(executable);

            if (_handlers.Count == 0)
            {
                _timer.Stop();
            }
        }

        private static void Timer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;

            foreach (IDelayedExecutable handler in _handlers)
            {
                if (handler.LastExecutionTime.HasValue)
                {
                    // Example: with Delay 500 and a stamp at 10:00:00.000, Execute runs on the
                    // first tick after 10:00:00.500, which can be up to about 100 ms later.
                    if (handler.LastExecutionTime.Value.AddMilliseconds(handler.Delay) < now)
                    {
                        handler.Execute();
                    }
                }
            }
        }
    }
}
