#region Using directives

using Garletor.Desktop.Platform;

#endregion

namespace Garletor.TranslationStudio.Secure
{
    /// <summary>
    /// Helper methods for opening packages/projects in secure mode.
    /// </summary>
    public static class SecureProjectHelpers
    {
        /// <summary>
        /// Opens a package file in a secure mode.
        /// </summary>
        public static bool OpenPackageInSecureMode(string packageFilePath)
        {
            // The path is wrapped in quotes so a path containing spaces reaches the restarted
            // application as one argument.
            var startupConfiguration =
                StudioPlatform.Studio.Restart(new[] {"/secure",
                    $"/openpackage \"{packageFilePath}\""});

            // Returns the result of the restart request; callers decide what to do when it is
            // false.
            return startupConfiguration;
        }

        /// <summary>
        /// Opens a project file in a secure mode.
        /// </summary>
        public static bool OpenProjectInSecureMode(string projectFilePath)
        {
            // Same argument layout as for packages, with /openproject in place of /openpackage.
            var startupConfiguration =
                StudioPlatform.Studio.Restart(new[] {"/secure",
                    $"/openproject \"{projectFilePath}\""});

            return startupConfiguration;
        }
    }
}
