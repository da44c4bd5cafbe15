/*
 * Holds the executable name, the two argument formats StudioLauncher picks between by document
 * count, and two millisecond timeouts.
 */
namespace Garletor.TranslationStudio.ShellLauncher
{
    internal static class Constants
    {
        public const string StudioExe = "TelvoDex.exe";

        public const string SingleArgumgentCommandFormat = "/openDocument {0}";
        public const string MultipleArgumgentsCommandFormat = "/createProject /files {0}";
        public const int WaitTimeoutInMilliseconds = 500;
        public const int PipeConnectionTimeoutInMilliseconds = 1000;
    }
}
