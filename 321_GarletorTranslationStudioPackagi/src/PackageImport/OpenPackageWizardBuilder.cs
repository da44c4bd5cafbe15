/*
 * Builds the wizard that opens a package file. It first fills one wizard data object from the
 * path: the convertor lookup result, a license-override flag and any caller-supplied custom data.
 * It then adds pages in a fixed order: caller-supplied first pages, a converting page only when a
 * convertor was found, the preview page, caller-supplied last pages and finally the importing
 * page. The built wizard carries that data object through every page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    #region OpenPackageWizardBuilder
    /// <summary>
    /// Holds only the two injected services in readonly fields, so each Build call starts from
    /// scratch and creates its own wizard data.
    /// </summary>
    public class OpenPackageWizardBuilder : IOpenPackageWizardBuilder
    {
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IPackageConvertorManager _packageConvertorManager;
        public OpenPackageWizardBuilder(IWizardBuilderFactory wizardBuilderFactory, IPackageConvertorManager packageConvertorManager)
        {
            _wizardBuilderFactory = wizardBuilderFactory;
            _packageConvertorManager = packageConvertorManager;
        }

        /// <summary>
        /// Passing no detail gives the standard wizard with no extra pages and no custom data.
        /// </summary>
        public IWizard<IOpenPackageWizardData> Build(IProjectManagementService projectManagementService, string packageFilePath, PackagingWizardDetail packagingWizardDetail = null)
        {
            return CreateWizardByOwnerAndPackage(projectManagementService, packageFilePath, packagingWizardDetail);
        }

        private IWizard<IOpenPackageWizardData> CreateWizardByOwnerAndPackage(IProjectManagementService projectManagementService, string packageFilePath, PackagingWizardDetail packagingWizardDetail)
        {
            // Both values come from the path once, before any page exists. The descriptor later
            // decides whether the converting page is added.
            IOpenPackageWizardData wizardData = new OpenPackageWizardData(projectManagementService, packageFilePath)
            {
                PackageConvertorDescriptor = _packageConvertorManager.GetPackageConvertorForFile(packageFilePath),
                LicenseOverrideRequired = RequiresLicenseOverride(packageFilePath)
            };

            // A null detail or null CustomData passes null through and no custom data is set.
            SetWizardData(wizardData, packagingWizardDetail?.CustomData);

            // The minimum size is smaller than the starting size, so the user can shrink the
            // window from 800x750 down to 640x640.
            var wizardSettings = new WizardSettings
            {
                Width = 800,
                Height = 750,
                MinWidth = 640,
                MinHeight = 640,
                WizardIcon = ImageResources.OpenPackage_Icon.ToImageSource()
            };

            var wizardBuilder = _wizardBuilderFactory.GetWizardBuilder<IOpenPackageWizardData>();
            wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false);

            // Caller pages given as first pages come before even the converting page, so they see
            // the package before any conversion step.
            AddThirdPartyPages(packagingWizardDetail?.FirstPages, wizardBuilder);

            // With a null descriptor the wizard goes straight from any first pages to the preview.
            if (wizardData.PackageConvertorDescriptor != null)
            {
                wizardBuilder.AddPage(new WizardPageReference<IOpenPackageWizardData, ConvertingPackageWizardPage>("OpenPackageWizard_convertingPage",
                    StringResources.OpenPackageWizard_ConvertingPage_Name,
                    StringResources.OpenPackageWizard_ConvertingPage_Description,
                    ImageResources.OpenPackage_Icon,
                    "Open_Package_Wizard_Converting_Package"));
            }

            wizardBuilder.AddPage(new WizardPageReference<IOpenPackageWizardData, OpenPackagePreviewWizardPage>("OpenPackageWizard_PreviewPage",
                    StringResources.OpenPackageWizard_PreviewPage_Name,
                    StringResources.OpenPackageWizard_PreviewPage_Description,
                    ImageResources.OpenPackage_Icon,
                    "Open_Package_Wizard_Review_Package_Contents"));

            // Caller last pages sit after the preview but before importing, so importing is always
            // the final page.
            AddThirdPartyPages(packagingWizardDetail?.LastPages, wizardBuilder);

            wizardBuilder.AddPage(new WizardPageReference<IOpenPackageWizardData, ImportingPackageWizardPage>("OpenPackageWizard_ImportingPage",
                StringResources.OpenPackageWizard_ImportingPage_Name,
                StringResources.OpenPackageWizard_ImportingPage_Description,
                ImageResources.OpenPackage_Icon,
                "Open_Package_Wizard_Importing_Package"));

            return wizardBuilder.BuildWizard("OpenPackageWizard",
                StringResources.OpenPackageWizard_Title,
                wizardData,
                ImageResources.OpenPackage_Icon);
        }

        /// <summary>
        /// Returns true only when the license disallows opening such packages and the file's
        /// extension equals the project package extension. The comparison ignores case, so an
        /// upper-case extension still matches. Any other extension, or an allowing license, gives
        /// false.
        /// </summary>
        private static bool RequiresLicenseOverride(string packageFilePath)
        {

            if (!LicenseUtils.AllowOpenStudioPackage)
            {
                var extension = Path.GetExtension(packageFilePath);
                if (string.Equals(extension, Garletor.ProjectApi.FileTypes.ProjectPackageFileExtension, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Wraps each caller page in an adapter and registers it under the page's own Id, Title,
        /// Description and Icon, keeping list order. A null list adds nothing.
        /// </summary>
        private static void AddThirdPartyPages(IList<ICustomWizardPage> pages, IWizardBuilder<IOpenPackageWizardData> wizardBuilder)
        {
            if (pages != null)
            {
                foreach (var thirdPartyPage in pages)
                {
                    var customWizardPage = new CustomWizardPageWrapper<IOpenPackageWizardData>(thirdPartyPage);
                    wizardBuilder.AddPage(new CustomWizardPageReference<IOpenPackageWizardData, CustomWizardPageWrapper<IOpenPackageWizardData>>(customWizardPage, thirdPartyPage.Id, thirdPartyPage.Title, thirdPartyPage.Description, thirdPartyPage.Icon));
                }
            }
        }

        /// <summary>
        /// Copies each entry into the wizard data by key, so every page can read what the caller
        /// supplied. A null dictionary leaves the data unchanged.
        /// </summary>
        private void SetWizardData(IOpenPackageWizardData data, Dictionary<string, object> customData)
        {
            if (customData != null)
            {
                foreach (var key in customData.Keys)
                {
                    data.SetCustomData(key, customData[key]);
                }
            }
        }

    }
    #endregion
}
