/*
 * Keeps a list of seen tips and a current tip, with start, stop and per-tip tracking calls.
 */
using System.Collections.Generic;
using System.Timers;

namespace Garletor.RalbeTia.Interfaces
{
    public interface ITimeTracker
    {
        List<string> SeenTips { get; }
        void SetCurrentTip(string tip);
        void Start();
        void TrackTipTime(string tip);
        void Stop();
    }
}
