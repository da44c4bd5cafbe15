/*
 * Writes diagnostic text to the debug output. An exception is written as its type, message and
 * stack trace, followed by each inner exception in turn.
 */
using System;
using System.Diagnostics;

namespace Garletor.SignalR.NotificationProvider
{
    public static class Constants
    {
        public static void WriteLine(string message)
        {
            // Debug.WriteLine is conditional on DEBUG, so a build of this assembly without DEBUG
            // writes nothing.
            Debug.WriteLine(message);
        }

        public static void LogExceptionInDebugOutput(Exception exc)
        {
            if (exc == null)
            {
                // A null exception, including the end of a chain, writes a placeholder line
                // instead of throwing.
                WriteLine("  <NULL>");
                return;
            }
            WriteLine(string.Format("'{0}'\n{1}\n{2}", exc.GetType().FullName, exc.Message, exc.StackTrace));
            if (exc.InnerException != null)
            {
                WriteLine("\n INNER EXCEPTION:");

                LogExceptionInDebugOutput(exc.InnerException);
            }
        }
    }
}
