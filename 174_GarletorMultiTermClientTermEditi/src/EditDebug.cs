using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace Garletor.MultiTerm.Client.TermEditing
{
    public static class EditDebug
    {
        private static object Lock = new object();

        private const string LogPath = @"D:\Tmp\MultiTerm\TermEdit.log";

        [Conditional("DEBUG")]
        public static void Log(string format, params object[] args)
        {
#if DEBUG
            string msg = String.Format(format, args);
            WriteLog(msg);
#endif
        }

        [Conditional("DEBUG")]
        public static void LogMethodCall()
        {
            StackTrace t = new StackTrace();
            StackFrame sf = t.GetFrame(1);
            MethodBase m = sf.GetMethod();
#if DEBUG
            string clsName = m.DeclaringType.Name;
            string srcMethodName = m.Name;

            string msg = String.Format("[Debug Stub for: {0}.{1}]", clsName, srcMethodName);

            WriteLog(msg);
#endif
        }

        [Conditional("DEBUG")]
        static void WriteLog(string msg)
        {
#if DEBUG
            lock (Lock)
            {
                try
                {
                    const int slen = 25;
                    string tname = Thread.CurrentThread.Name ?? "";
                    if (tname.Length < slen)
                    {
                        int clen = slen - tname.Length;
                        for (; clen > 0; clen--)
                        {
                            tname += " ";
                        }
                    }
                    Debug.WriteLine(String.Format("{0}: {1}", tname, msg));
                }
                catch
                {
                }
            }
#endif
        }
    }
}
