namespace Garletor.MultiTerm.Desktop.Platform.Services;

/// <summary>
/// Each level includes the work of the one before it.
/// </summary>
public enum UpdateClientParameters
{
    // Only checks for updates.
    Check = 0,
    // Checks for updates and downloads available updates.
    Download = 1,
    // Downloads and installs available updates. 
    Install = 2,
    // The same as Install: what is not downloaded yet is downloaded first.
    DownloadAndInstall = Install
}
