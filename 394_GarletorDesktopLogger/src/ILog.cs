using System;

namespace Garletor.Desktop.Logger
{
    /// <summary>
    /// A named logger; each message goes to the application's log at the method's level.
    /// </summary>
    public interface ILog
    {
        void Debug(object message);

        void Info(object message);

        void Warn(object message);

        void Warn(object message, Exception exception);

        void Error(object message);

        void Error(object message, Exception exception);
    }
}
