/*
 * Contract for resolving working folders and settings paths. It is disposable, and the analyse
 * endpoint resets the download location after every upload attempt that passes the throttle.
 */
using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface ILocation : IDisposable
    {
        string GetFileDownloadLocation();
        string GetLocalProjectFolder(string tempProjectName);
        string GetAppFolder();
        string GetStudioProjectSettings();
        string GetStudioUserSettings();
        string GetLocalReportsTempFolder();
        void ResetFileDownloadLocation();
    }
}
