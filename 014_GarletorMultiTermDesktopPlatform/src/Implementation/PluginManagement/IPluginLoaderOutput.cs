/*
 * Shows loader errors on the splash screen, with or without the exception behind them.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement
{
    public interface IPluginLoaderOutput
    {
        void SplashScreenShowError(string text, Exception ex);

        void SplashScreenShowError(string text);
    }
}
