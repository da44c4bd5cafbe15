/*
 * Starts the studio executable found beside this assembly and passes the documents as one command:
 * a single document opens directly, and several become a new project.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Garletor.TranslationStudio.ShellLauncher
{
    public class StudioLauncher : IStudioLauncher
    {
        public void Launch(IEnumerable<string> documents)
        {
            using (Process studio = new Process())
            {
                studio.StartInfo.FileName = GetStudioPath();
                studio.StartInfo.Arguments = FormatArguments(documents);
                studio.Start();
            }
        }

        internal string FormatArguments(IEnumerable<string> documents)
        {
            // For a.txt and b.txt this gives /createProject /files "a.txt" "b.txt"; an empty list
            // gives /openDocument followed by a space.
            return string.Format(GetCommandFormat(documents), DocumentsToString(documents));
        }

        internal string GetCommandFormat(IEnumerable<string> documents)
        {
            // The sequence is enumerated here and again when joined, so it must yield the same
            // items both times.
            return documents.Count() <= 1
                ? Constants.SingleArgumgentCommandFormat
                : Constants.MultipleArgumgentsCommandFormat;
        }

        internal static string GetStudioPath()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(StudioLauncher).Assembly.Location),
                Constants.StudioExe);
        }

        private string DocumentsToString(IEnumerable<string> documents)
        {
            return string.Join(" ", documents.Select(d => string.Format("\"{0}\"", d)));
        }
    }
}
