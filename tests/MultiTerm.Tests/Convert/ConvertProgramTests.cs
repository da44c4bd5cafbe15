using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Convert
{
    /// <summary>
    /// The convert program started as the README says (it loads its strings and plug-ins once a process, so a process of
    /// its own), on the test's display: the conversion wizard's window opens on the first of its seven pages, its window
    /// menu given its About item through the user32 stand-in.
    /// </summary>
    public class ConvertProgramTests
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11")]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>The names of the display's top windows.</summary>
        private static string[] WindowNames()
        {
            var display = XOpenDisplay(null);
            try
            {
                XQueryTree(display, XDefaultRootWindow(display), out _, out _, out var children, out var count);
                return Enumerable.Range(0, count)
                    .Select(i => XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out var name) != 0 ? Marshal.PtrToStringAnsi(name) : null)
                    .ToArray();
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        [Fact]
        public void TheConvertProgramOpensItsWizardOnItsFirstPage()
        {
            var info = new ProcessStartInfo("mono", "MultiTermConvert.exe") { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = Programs.Bin };
            using (var program = Process.Start(info))
            {
                try
                {
                    for (var i = 0; i < 600 && !program.HasExited && !WindowNames().Contains("Conversion Wizard (1/7)"); i++)
                    {
                        Thread.Sleep(100);
                    }

                    Assert.True(WindowNames().Contains("Conversion Wizard (1/7)"), program.HasExited ? program.StandardError.ReadToEnd() : null);
                }
                finally
                {
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                    program.WaitForExit();
                }
            }
        }
    }
}
