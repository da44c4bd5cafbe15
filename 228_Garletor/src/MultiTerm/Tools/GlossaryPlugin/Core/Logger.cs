/*
 * Appends timestamped lines to log.txt under the local application data folder through one shared
 * Logger, which is created on first access to Instance; that first access also creates the folder
 * if it is missing.
 */
using System;
using System.IO;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    public class Logger
    {
        //singleton
        private static Logger _instance;
        private object thisLock = new Object();

        private static string _path = Environment.GetFolderPath(
            Environment.SpecialFolder.LocalApplicationData) + @"\GARLETOR OpenExchange\GlossaryPlugin";

        private static string _file = Path.Combine(_path, "log.txt");

        public static Logger Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Logger();

                    if (!Directory.Exists(_path))
                    {
                        Directory.CreateDirectory(_path);
                    }
                }

                return _instance;
            }
        }

        //methods
        public void log(string message)
        {
            //multi-threaded lock
            lock (thisLock)
            {
                // The file is opened in append mode and closed on every call, so nothing stays
                // open between messages; the lock serialises writers that use this instance.
                var file = new StreamWriter(_file, true);
                file.WriteLine(DateTime.Now.ToString() + " " + message);
                file.Close();
            }
        }
    }
}
