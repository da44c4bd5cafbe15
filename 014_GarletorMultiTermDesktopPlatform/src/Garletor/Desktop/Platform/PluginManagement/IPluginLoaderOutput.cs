/*
 * Reports plugin-loading errors, with or without an exception, to the splash screen.
 */
using System;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public interface IPluginLoaderOutput
    {
        void SplashScreenShowError(string text, Exception ex);
        void SplashScreenShowError(string text);
    }
}
