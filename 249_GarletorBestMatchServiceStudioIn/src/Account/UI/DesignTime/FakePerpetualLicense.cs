/*
 * Design-time license object that satisfies three licensing interfaces at once. Only Authorised
 * (true) and IsTrial (false) return values, so a designer view shows an authorised, non-trial
 * state. Every other member throws NotImplementedException, including the dialog, feature and
 * terminal-services members, so the fake supports only these two reads.
 */
using System;
using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.UI;
using Garletor.Desktop.Platform.Services.Licensing;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
    internal class FakePerpetualLicense: IPerpetualLicense, IFeatureBasedLicense, ISupportTerminalServices
    {
        public string LicenseDescription => throw new NotImplementedException();

        /// <summary>
        /// The fixed true makes views bound to authorisation render their licensed state.
        /// </summary>
        public bool Authorised => true;

        /// <summary>
        /// NotAuthorised throws and is not derived from Authorised, so a view must not read it.
        /// </summary>
        public bool NotAuthorised => throw new NotImplementedException();

        public bool NotAuthorisedOrConnectedToServer => throw new NotImplementedException();

        public bool IsLocal => throw new NotImplementedException();

        /// <summary>
        /// Returning false keeps any trial-only UI hidden at design time.
        /// </summary>
        public bool IsTrial => false;

        public int? MaxTargetLanguages => throw new NotImplementedException();

        public int? MaxTranslationUnits => throw new NotImplementedException();

        /// <summary>
        /// Both accessors throw, so terminal-services settings cannot be read or written.
        /// </summary>
        public bool IsTerminalServicesEnabled { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool AllowTerminalServices => throw new NotImplementedException();

        public ILicensingDialog GetLicensingDialog(LicensingFormConfiguration formConfiguration, IList<CustomStatusPage> customPages = null)
        {
            throw new NotImplementedException();
        }

        public LicensingFormConfiguration GetLicensingFormConfiguration()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Initialize and Uninitialize both throw, so this object must never go through the license
        /// lifecycle.
        /// </summary>
        public void Initialize()
        {
            throw new NotImplementedException();
        }

        public bool IsFeatureActive(string feature)
        {
            throw new NotImplementedException();
        }

        public bool ShouldShowLicensingDialog(bool showAtStartupForStarter)
        {
            throw new NotImplementedException();
        }

        public void Uninitialize()
        {
            throw new NotImplementedException();
        }
    }
}
