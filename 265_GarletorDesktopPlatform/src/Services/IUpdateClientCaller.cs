using System;

namespace Garletor.Desktop.Platform.Services;

/// <summary>
/// Wraps the external updater process: checking whether it runs, starting it, and reporting when it
/// ends.
/// </summary>
public interface IUpdateClientCaller
{
    /// <summary>
    /// Checks for a running updater.
    /// </summary>
    /// <param name="processFilePath">Updater file path.</param>
    /// <returns>True if a process having the given file path is running otherwise false.</returns>
    bool IsRunning(string processFilePath);

    /// <summary>
    /// Call the updater.
    /// </summary>
    /// <param name="updateClientFilePath">File path of the updater.</param>
    /// <param name="updateClientParameters">Update client specific parameters.</param>
    void Call(string updateClientFilePath, string updateClientParameters);

    /// <summary>
    /// Raised when a call to the updater completes.
    /// </summary>
    event EventHandler Finished;
}
