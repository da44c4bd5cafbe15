/*
 * Warns the user when a server's translation unit count nears or passes its licensed maximum. The
 * public entry point moves the call onto the studio window's UI thread before the check runs. The
 * last percentage reported for each server is kept in a static map shared by all instances. A
 * message shows only when the rounded percentage differs from the one stored. Servers without a
 * limit are skipped, as are users who lack the "tm.add" permission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Helpers
{
    public class TuCountLicenseChecker : ITuCountLicenseChecker
    {
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly IServerPermissionChecker _serverPermissionChecker;
        /// <summary>
        /// This map is keyed by server URI and lives for the whole process, so a warning is not
        /// repeated across checker instances while the percentage stays the same.
        /// </summary>
        private static readonly Dictionary<Uri, int> PercentageOfTusUsedPerServer = new Dictionary<Uri, int>();
        private delegate void CheckTuCountLicenseDelegate(TranslationProviderServer server);
        
        public TuCountLicenseChecker(IMessageService messageService, IStudioWindow studioWindow, IServerPermissionChecker serverPermissionChecker)
        {
            _messageService = messageService;
            _studioWindow = studioWindow;
            _serverPermissionChecker = serverPermissionChecker;
        }
        
        public void CheckTuCountLicense(TranslationProviderServer server)
        {
            // Invoke blocks until CheckTuCountLicenseImpl has run on the window's thread, so
            // callers on worker threads return only after any message has been shown.
            if (((ISynchronizeInvoke)_studioWindow).InvokeRequired)
            {
                ((ISynchronizeInvoke)_studioWindow).Invoke(new CheckTuCountLicenseDelegate(CheckTuCountLicenseImpl), new object[] { server });
                return;
            }
            
            CheckTuCountLicenseImpl(server);
        }
        
        private void CheckTuCountLicenseImpl(TranslationProviderServer server)
        {
            if (server == null) return;

            LicensingStatusInformation licensingStatus = server.GetLicensingStatusInformation();
            if (licensingStatus.MaxTranslationUnitCount <= -1) return; // Do not display message for servers with no license

            try
            {
                // If the permission lookup throws, the exception is swallowed and the quota check
                // goes on as if permission were granted.
                if (!_serverPermissionChecker.HasPermissionInAnyResourceGroup(server.Uri.AbsoluteUri, "tm.add"))
                {
                    return;
                }
            }
            catch (Exception)
            {
                // Ignore - we currently check this to avoid breaking SDTM Import
            }

            long currentTranslationUnitCount = licensingStatus.CurrentTranslationUnitCount;
            long maxTranslationUnitCount = licensingStatus.MaxTranslationUnitCount;
            // The division runs on longs before the cast, so the value is truncated rather than
            // rounded. For example, 1999 used of 2000 gives 199900 / 2000 = 99.
            int percentageOfTusUsed = (int)Math.Round((double)(100 * currentTranslationUnitCount / maxTranslationUnitCount));
                
            int lastPercentageOfTusUsed;
            // The entry is stored on first sight or on any change, so a repeated 96 shows nothing
            // the second time.
            if (!PercentageOfTusUsedPerServer.TryGetValue(server.Uri, out lastPercentageOfTusUsed) || lastPercentageOfTusUsed != percentageOfTusUsed)
            {
                PercentageOfTusUsedPerServer[server.Uri] = percentageOfTusUsed;
                    
                // Exactly 100 falls into the warning branch. Values below 95 are recorded but show
                // nothing.
                if (percentageOfTusUsed > 100)
                {
                    string message = String.Format(StringResources.LicensingStatusInformation_ExceededTuQuota, maxTranslationUnitCount);
                    _messageService.ShowError(message);
                }
                else if (percentageOfTusUsed >= 95)
                {
                    string message = String.Format(StringResources.LicensingStatusInformation_ApproachingTuQuota, percentageOfTusUsed, maxTranslationUnitCount);
                    _messageService.ShowWarning(message);
                }
            }
        }
    }
}
