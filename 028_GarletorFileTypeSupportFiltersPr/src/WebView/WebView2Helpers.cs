/*
 * Blocks the calling UI thread until a WebView2 control has a working CoreWebView2, pumping window
 * messages while it waits. It first creates a browser environment whose user data folder sits
 * under the temp path, then hands that environment to the control. Any failure becomes a
 * FileTypeSupportException whose message HandleInitializationException chooses.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    /// <summary>
    /// Helper functions for the WebView2 control
    /// </summary>
    internal static class WebView2Helpers
    {
        /// <summary>
        /// Waits for the WebView control and its underlying CoreWebView2
        /// object to initialize fully. If control fails to initialize, a
        /// FileTypeSupportException is thrown with a detailed reason if available.
        /// </summary>
        /// <param name="control">A WebView2 control instance</param>
        public static void WaitForInitialization(WebView2 control)
        {
            try
            {
                // Uses a fixed subfolder of the temp path as the environment's user data folder.
                Task<CoreWebView2Environment> createCoreWebView2EnvironmentTask = CoreWebView2Environment.CreateAsync(null, GetUserDataFolder());
                Task ensureCoreWebView2Task = null;
                // The loop ends only when CoreWebView2 is set or a failure throws.
                while (control.CoreWebView2 == null)
                {
                    // Keeps the message loop running, so the asynchronous setup, which needs it,
                    // can progress while this method blocks.
                    System.Windows.Forms.Application.DoEvents();

                    if (createCoreWebView2EnvironmentTask.Exception != null)
                    {
                        HandleInitializationException(createCoreWebView2EnvironmentTask.Exception);
                    }

                    if (createCoreWebView2EnvironmentTask.IsCompleted)
                    {
                        // While CoreWebView2 is still null, each pass after the environment is
                        // ready requests the core object for the control.
                        ensureCoreWebView2Task = control.EnsureCoreWebView2Async(createCoreWebView2EnvironmentTask.Result);
                    }

                    if (ensureCoreWebView2Task?.Exception != null)
                    {
                        HandleInitializationException(ensureCoreWebView2Task.Exception);
                    }
                }
            }
            catch (FileTypeSupportException)
            {
                // Lets exceptions already built by HandleInitializationException pass unchanged,
                // so they are not wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                HandleInitializationException(ex);
            }
        }

        private static void HandleInitializationException(Exception ex)
        {
            var aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                // Only an aggregate holding exactly one runtime-not-found error gets the specific
                // message; anything else, including several inner errors, gets the general one, so
                // this method always throws.
                if (aggregateException.InnerExceptions.Count == 1 && (aggregateException.InnerExceptions[0] is WebView2RuntimeNotFoundException))
                {
                    throw new FileTypeSupportException(StringResources.WebView2NotFoundError, aggregateException.InnerExceptions[0]);
                }
            }

            throw new FileTypeSupportException(StringResources.WebView2UnknownError, ex);
        }

        private static string GetUserDataFolder()
        {
            string tempFolder = System.IO.Path.GetTempPath();
            return System.IO.Path.Combine(tempFolder, "DrarovexPreview");
        }
    }
}
