/*
 * Builds the filter strings for an open-package dialog from the built-in project and return
 * package extensions, plus each reported convertor whose Id is not excluded. GetFileFilters sorts
 * extensions into groups and adds one filter per convertor. It then turns each group into a
 * combined filter through GetPackageFileFilter. The final order is all supported, Studio packages,
 * convertor filters, project packages, then return packages when licensed.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.TranslationStudio.Common.Licensing;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Packaging
{
    public class OpenPackageFileFiltersProvider : IOpenPackageFileFiltersProvider
    {
        /// <summary>
        /// Each descriptor's Id is matched exactly (ordinal, case-sensitive) against these Ids; a
        /// listed convertor adds neither its own filter nor its extension to any group.
        /// </summary>
        private static readonly List<string> ExcludedConverters = new List<string>
            { "Garletor.TranslationStudio.Packaging.Convertors.WorldServer.WsPackageConvertor" };

        private readonly IPackageConvertorManager _packageConvertorManager;

        public OpenPackageFileFiltersProvider(IPackageConvertorManager packageConvertorManager)
        {
            _packageConvertorManager = packageConvertorManager;
        }

        public IList<string> GetFileFilters()
        {
            var openDialogFilters = new List<string>();

            //note: for the internal filter -> eg project package / return package / project package 2.0 / return package 2.0
            var allSupportedPackagesFileExtensions = new List<string>();
            // The Studio packages group holds only the two built-in extensions; convertor
            // extensions go to the all-supported and project groups, never here.
            var studioPackagesFileExtensions = new List<string>();
            var projectPackagesFileExtensions = new List<string>();
            var returnPackageFileExtensions = new List<string>();

            allSupportedPackagesFileExtensions.Add(FileTypes.ProjectPackageFileExtension);
            studioPackagesFileExtensions.Add(FileTypes.ProjectPackageFileExtension);
            projectPackagesFileExtensions.Add(FileTypes.ProjectPackageFileExtension);

            allSupportedPackagesFileExtensions.Add(FileTypes.ReturnPackageFileExtension);
            studioPackagesFileExtensions.Add(FileTypes.ReturnPackageFileExtension);
            returnPackageFileExtensions.Add(FileTypes.ReturnPackageFileExtension);

            // With no convertors reported, only the built-in groups produce filters, so the result
            // has three or four entries.
            if (_packageConvertorManager.PackageConvertors != null)
            {
                foreach (var packageConvertorDescriptor in _packageConvertorManager.PackageConvertors)
                {
                    if (!ExcludedConverters.Contains(packageConvertorDescriptor.Id))
                    {
                        openDialogFilters.Add(packageConvertorDescriptor.PackageFileFilter);

                        allSupportedPackagesFileExtensions.Add(packageConvertorDescriptor.PackageFileExtension);

                        projectPackagesFileExtensions.Add(packageConvertorDescriptor.PackageFileExtension);
                    }
                }
            }

            // Both inserts go to index 0, so inserting Studio first and all-supported second
            // leaves all-supported at the top, ahead of the convertor filters added above.
            openDialogFilters.Insert(0,
                GetPackageFileFilter(StringResources.PackagingService_OpenPackage_StudioPackagesFilterFormat,
                    studioPackagesFileExtensions));
            openDialogFilters.Insert(0,
                GetPackageFileFilter(StringResources.PackagingService_OpenPackage_AllSupportedPackagesFilterFormat,
                    allSupportedPackagesFileExtensions));
            openDialogFilters.Add(GetPackageFileFilter(StringResources.PackagingService_OpenPackage_ProjectPackages,
                projectPackagesFileExtensions));
            // Return package extensions are already in the all-supported and Studio groups; the
            // license only decides whether the separate return-package filter appears.
            if (LicenseUtils.AllowOpenStudioPackage)
            {
                openDialogFilters.Add(GetPackageFileFilter(
                    StringResources.PackagingService_OpenPackage_ReturnPackages, returnPackageFileExtensions));
            }
            
            return openDialogFilters;
        }

        /// <summary>
        /// Joins the extensions twice: ".a" and ".b" give "*.a, *.b" as format argument 0 and
        /// "*.a;*.b" as argument 1, while an empty sequence gives two empty strings.
        /// </summary>
        private static string GetPackageFileFilter(string filterFormat, IEnumerable<string> extensions)
        {
            var filterExtensions = "";
            var systemExtensions = "";

            foreach (var extension in extensions)
            {
                if (!string.IsNullOrEmpty(filterExtensions))
                {
                    filterExtensions += ", ";
                }
                filterExtensions += "*" + extension;

                if (!string.IsNullOrEmpty(systemExtensions))
                {
                    systemExtensions += ";";
                }
                systemExtensions += "*" + extension;
            }
            return string.Format(filterFormat, filterExtensions, systemExtensions);
        }
    }
}
