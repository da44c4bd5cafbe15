/*
 * Registers the generic delimited file type with the framework's file type creator. It gives a
 * localizable display name and a component builder that serves as the template for new file types
 * of this kind. It offers no wizard pages of its own, so creating the type goes through without
 * extra setup steps.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
    [FileTypeCreator]
    public class GenericDelimitedFileTypeCreator : FileTypeCreator
    {
        public override LocalizableString Description
        {
            get
            {
                return new LocalizableString(@"assembly://Garletor.FileTypeSupport.Filters.GenericDelimited/" +
                                             @"Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.StringResources/" +
                                             @"FileTypeCreator_FileTypeName");
            }
        }

        public override IFileTypeComponentBuilder TemplateComponentBuilder
        {
            get
            {
                // A new builder is returned on every read.
                return new TemplateGenericDelimitedComponentBuilder();
            }
        }

        public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle)
        {
            // An empty array, so creating this file type shows no extra wizard pages.
            return new FileTypeCreatorWizardPage[0];
        }
    }
}
