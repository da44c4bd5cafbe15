/*
 * Checks that the one command-line argument names an existing file, then passes it to a
 * LauncherProxy wrapping a StudioLauncher, with whether this process created the named mutex. Bad
 * arguments print usage, and other exceptions are printed.
 */
using System;
using System.IO;
using System.Threading;

namespace Garletor.TranslationStudio.ShellLauncher
{
    public static class Program
    {
        private const string UniqueId = "C3E10530-9093-46EB-B1E1-101025AE051B";

        public static void Main(string[] args)
        {
            StudioLauncher launcher = new StudioLauncher();
            LauncherProxy proxy = new LauncherProxy(launcher);

            try
            {
                string docPath = ExtractDocumentPath(args);

                bool firstLaunch;
                // The mutex is shared with other processes by name; firstLaunch is true only when
                // this call created it, and the handle is released once Run returns.
                using (new Mutex(true, UniqueId, out firstLaunch))
                    proxy.Run(firstLaunch, docPath);
            }
            catch (ArgumentException)
            {
                PrintUsage();
            }
            catch (Exception e)
            {
                PrintException(e);
            }
        }

        internal static string ExtractDocumentPath(string[] args)
        {
            // No arguments, several arguments, or a path that is not an existing file all end in
            // the usage text.
            if (args.Length != 1 || !File.Exists(args[0]))
                throw new ArgumentException("Invalid arguments");

            return args[0];
        }

        private static void PrintUsage()
        {
            string me = AppDomain.CurrentDomain.FriendlyName;

            Console.WriteLine("Usage:", me);
            Console.WriteLine("\t{0} <documentPath>", me);
        }

        private static void PrintException(Exception e)
        {
            Console.WriteLine("An error occurred");
            Console.WriteLine(e);
        }
    }
}
