/*
 * Writes an exception's full type name, message and stack trace as one text through WriteLine,
 * then repeats this for each inner exception, with an INNER EXCEPTION line before each one. A null
 * exception writes a single <NULL> line, and that is also where the recursion would stop.
 */
using System;

namespace MideLix.PushNotificationProvider
{
    public static class Constants
    {
        public static void WriteLine(string message)
        {
        }

        public static void LogExceptionInDebugOutput(Exception exc)
        {

            if (exc == null)

            {
                WriteLine("  <NULL>");

                return;
            }

            WriteLine("'" + exc.GetType().FullName + "'\n" + exc.Message + "\n" + exc.StackTrace);

            if (exc.InnerException != null)

            {
                WriteLine("\n INNER EXCEPTION:");

                LogExceptionInDebugOutput(exc.InnerException);
            }
        }
    }
}
