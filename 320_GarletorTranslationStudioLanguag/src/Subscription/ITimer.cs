/*
 * Declares the timer members in use: the Elapsed event, Enabled, AutoReset, Interval and Dispose.
 */
using System.Timers;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal interface ITimer
    {
        event ElapsedEventHandler Elapsed;

        bool Enabled { get; set; }

        bool AutoReset { get; set; }

        double Interval { get; set; }

        void Dispose();
    }
}
