/*
 * Finds plugin packages in three per-version plugin folders, decides whether each is compatible,
 * enabled and installed, and installs or loads them. ReadPackages scans the domain-wide, local
 * all-users and current-user folders and asks the packer for each package's manifest; the other
 * public methods take such a manifest. InstallPackage checks the package against the embedded
 * certificate: it installs at once when the package verifies, asks the user when it is unsigned or
 * cannot be verified, and refuses on failure. Installed files go to an Unpacked folder computed
 * from the package path. Disabled packages are recorded in user settings by a Name_Version_Author
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Versioning;
using MideLix.API;
using MideLix.Packaging;

namespace Garletor.Desktop.Platform.PluginManagement
{
    internal class PackageRegistry : IPackageRegistry
    {
        /// <summary>
        /// Settings group loaded once in the constructor; Enable, Disable and IsPackageEnabled all
        /// read and write its DisabledPackages list.
        /// </summary>
        private readonly PackageRegistrySettings _settings;
        private readonly IDirectory _directory;
        private readonly IPath _path;
        private readonly IValidatingCertificateProvider _certificateProvider;
        private readonly IStudioVersionService _versionService;
        /// <summary>
        /// Key of the settings group that holds the disabled-package list.
        /// </summary>
        private const string PACKAGE_REG = "PackageRegistry";
        /// <summary>
        /// Folder created two levels above a package file to hold unpacked plugins; see
        /// GetPluginInstallLocation.
        /// </summary>
        private const string UNPACKED = "Unpacked";
        /// <summary>
        /// Compared with the manifest's required product name after that name is lowercased, so the
        /// manifest's letter case does not matter.
        /// </summary>
        private const string TRADOSPRODUCT = "midelix";
        /// <summary>
        /// Matched exactly by string.Equals, so ReadPackages skips a file whose extension differs
        /// only in letter case.
        /// </summary>
        private const string TRADOSPKG_EXTENSION = ".tradospkg";

        public PackageRegistry(IDirectory directory,
                               IPath path,
                               IUserSettingsService userSettingsService,
                               IValidatingCertificateProvider certificateProvider,
                               IStudioVersionService versionService)
        {
            _directory = directory;
            _path = path;
            _certificateProvider = certificateProvider;
            _versionService = versionService;
            _settings = userSettingsService.UserSettings.GetSettingsGroup<PackageRegistrySettings>(PACKAGE_REG);
        }

        /// <summary>
        /// Each of the three folder properties asks the version service for the current version on
        /// every access and appends that version's plugin package path to a base location from
        /// IPath.
        /// </summary>
        private string AllDomainComputersDir
        {
            get
            {
                var studioVersion = _versionService.GetStudioVersion();

                var domainPath = _path.AllDomainComputersPath();
                return _path.Combine(domainPath, studioVersion.PluginPackagePath);
            }
        }

        private string LocalPCCurrentUserDir
        {
            get
            {
                var studioVersion = _versionService.GetStudioVersion();

                var currentUserPath = _path.LocalPCCurrentUserOnlyPath();
                return _path.Combine(currentUserPath, studioVersion.PluginPackagePath);
            }
        }

        private string LocalPCAllUsersDir
        {
            get
            {
                var studioVersion = _versionService.GetStudioVersion();

                var allUsersPath = _path.LocalPCAllUsersPath();
                return _path.Combine(allUsersPath, studioVersion.PluginPackagePath);
            }
        }

        public IEnumerable<IPackageManifest> ReadPackages(IDrarovexPacker packer)
        {
            // The order sets priority: when two folders yield manifests with the same Location,
            // the one found first is kept.
            var directories = new[] { AllDomainComputersDir,
                                      LocalPCAllUsersDir,
                                      LocalPCCurrentUserDir };

            var packageLocations = new Dictionary<string, IPackageManifest>();

            foreach (var directory in directories)
            {
                // A missing folder is skipped rather than treated as an error, so zero, one or all
                // three folders may contribute.
                if (!_directory.Exists(directory))
                {
                    continue;
                }

                var packages = _directory.GetAllFiles(directory);

                foreach (var package in packages)
                {
                    if (!string.Equals(TRADOSPKG_EXTENSION, _path.GetExtension(package)))
                    {
                        continue;
                    }

                    // ReadPackage is called for every file with the extension; an exception it
                    // throws is not caught here and ends the whole scan.
                    var packageManifest = packer.ReadPackage(package);

                    // Duplicates by Location are dropped, and the first manifest seen wins.
                    if (!packageLocations.ContainsKey(packageManifest.Location))
                    {
                        packageLocations.Add(packageManifest.Location, packageManifest);
                    }
                }
            }

            return packageLocations.Values;
        }

        public bool InstallPackage(IPackageManifest packageManifest, IDrarovexPacker packer, IPluginLoaderOutput loaderOutput)
        {
            // The provider loads the certificate from an embedded resource on the first call and
            // caches it.
            var certificate = _certificateProvider.GetCertificate();

            var verifyResult = packer.Verify(packageManifest.Location, certificate);

            switch (verifyResult)
            {
                case VerificationResult.Success:
                    {
                        return InstallPackageInternal(packageManifest, packer, loaderOutput);
                    }
                // Both outcomes lead to a yes/no prompt, and only a Yes answer installs.
                case VerificationResult.VerificationUnavailable:
                case VerificationResult.Unsigned:
                    {
                        return InstallWithConfirmation(packageManifest, packer, loaderOutput);
                    }
                // A failed verification refuses the install without any message from this method.
                case VerificationResult.Failure:
                    {
                        return false;
                    }
                // Any other enum value throws rather than installing.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public IPlugin Load(IPackageManifest packageManifest, IAssemblyLoader assemblyLoader)
        {
            // The entry assembly is resolved inside the unpacked folder, so InstallPackage must
            // already have succeeded for this manifest.
            var pluginInstallLocation = GetPluginInstallLocation(packageManifest);
            var fullEntryAssemblyPath = _path.Combine(pluginInstallLocation, packageManifest.EntryAssembly);

            return assemblyLoader.InstantiatePlugin(fullEntryAssemblyPath);
        }

        public bool IsPackageInstalled(IPackageManifest packageManifest)
        {
            // Only the folder's existence is tested, not its contents. InstallPackageInternal
            // creates the folder before unpacking, so the folder exists even when the unpack then
            // throws.
            var installationPath = GetPluginInstallLocation(packageManifest);

            return _directory.Exists(installationPath);
        }

        public bool IsPackageCompatible(IPackageManifest packageManifest)
        {
            // The name check comes first, and a manifest for any other product is incompatible
            // whatever its version range.
            if (!string.Equals(packageManifest.RequiredProduct.Name.ToLowerInvariant(), TRADOSPRODUCT))
            {
                return false;
            }
            var installed = _versionService.GetStudioVersion().ExecutableVersion;

            // Both bounds are inclusive: the installed executable version must be at least
            // MinVersion and at most MaxVersion, with '*' parts widening each bound.
            return IsSupportedVersion(installed, packageManifest.RequiredProduct.MinVersion, false) &&
                   IsSupportedVersion(installed, packageManifest.RequiredProduct.MaxVersion, true);
        }

        public bool IsPackageEnabled(IPackageManifest packageManifest)
        {
            // The id joins name, version and author with underscores. Enable and Disable build it
            // in the same format, so all three must stay in step.
            var packageId = $"{packageManifest.PluginName}_{packageManifest.Version}_{packageManifest.Author}";

            return !_settings.DisabledPackages.Contains(packageId);
        }

        private bool InstallPackageInternal(IPackageManifest packageManifest, IDrarovexPacker packer, IPluginLoaderOutput loaderOutput)
        {
            try
            {
                var location = GetPluginInstallLocation(packageManifest);

                // When the folder already exists it is reused, and the unpack goes into it.
                if (!_directory.Exists(location))
                {
                    _directory.CreateDirectory(location);
                }

                packer.Unpack(packageManifest.Location, location);

                return true;
            }
            catch (Exception ex)
            {
                // The cast to string selects the text-and-caption overload rather than the
                // Exception one. With a null caption, the message service shows the text alone,
                // and no exception details are passed on.
                loaderOutput.SplashScreenShowError(ex.Message, (string)null);

                return false;
            }
        }

        private bool InstallWithConfirmation(IPackageManifest packageManifest, IDrarovexPacker packer, IPluginLoaderOutput loaderOutput)
        {
            // The warning resource is a format string that is filled with the plugin name.
            var message = string.Format(StringResources.ThirdParty_CertificationWarning, packageManifest.PluginName);
            var caption = StringResources.ThirdParty_CertificationWarningCaption;

            var result = loaderOutput.SplashScreenAskYesNoQuestion(message, caption);

            // Any answer other than Yes counts as a refusal and returns false.
            if (result == Buttons.Yes)
            {
                return InstallPackageInternal(packageManifest, packer, loaderOutput);
            }

            return false;
        }

        /// <summary>
        /// Turns a dotted version pattern into a four-part Version and compares the product against
        /// it. Missing or '*' parts become 0 for a minimum and int.MaxValue for a maximum. For
        /// example, the maximum '15.*' gives 15.2147483647.2147483647.2147483647, so any 15.x
        /// passes, while the minimum '15.1' gives 15.1.0.0.
        /// </summary>
        private static bool IsSupportedVersion(Version product, string required, bool maximum)
        {
            var lookupHelper = maximum ? int.MaxValue : 0;

            var versionComponents = new[] { lookupHelper, lookupHelper, lookupHelper, lookupHelper };

            // A pattern with more than four parts indexes past the array and throws. A non-numeric
            // part other than '*', or an empty pattern, makes Int32.Parse throw FormatException.
            var versionItems = required.Split('.');

            for (var iter = 0; iter < versionItems.Length; ++iter)
            {
                if (!string.Equals(versionItems[iter], "*"))
                {
                    versionComponents[iter] = Int32.Parse(versionItems[iter]);
                }
            }

            if (maximum)
            {
                return product <= new Version(versionComponents[0], versionComponents[1], versionComponents[2], versionComponents[3]);
            }

            return product >= new Version(versionComponents[0], versionComponents[1], versionComponents[2], versionComponents[3]);
        }

        public void Enable(IPackageManifest packageManifest)
        {
            var packageId = $"{packageManifest.PluginName}_{packageManifest.Version}_{packageManifest.Author}";
            if (_settings.DisabledPackages.Contains(packageId))
            {
                // The list is changed in place and then assigned back through the setter, which
                // writes it into the setting's Value rather than relying on the in-place change
                // alone.
                var packages = _settings.DisabledPackages;
                packages.Remove(packageId);
                _settings.DisabledPackages = packages;
            }
        }

        public void Disable(IPackageManifest packageManifest)
        {
            var packageId = $"{packageManifest.PluginName}_{packageManifest.Version}_{packageManifest.Author}";
            // Disable never adds an id that is already present, so repeated calls change nothing.
            if (!_settings.DisabledPackages.Contains(packageId))
            {
                var packages = _settings.DisabledPackages;
                packages.Add(packageId);
                _settings.DisabledPackages = packages;
            }
        }

        /// <summary>
        /// Installs under the folder two levels above the package file. For example,
        /// root\A\B\p.tradospkg with plugin name N and version V gives root\A\Unpacked\N\V.
        /// </summary>
        private string GetPluginInstallLocation(IPackageManifest packageManifest)
        {
            // Both values are full directory paths: first the file's folder, then that folder's
            // parent.
            var packageVersion = _directory.GetParent(packageManifest.Location).FullName;
            var pluginName = _directory.GetParent(packageVersion).FullName;
            var rootUnpackedPluginPath = _path.Combine(pluginName, UNPACKED);
            var pluginPath = _path.Combine(rootUnpackedPluginPath, packageManifest.PluginName);
            return _path.Combine(pluginPath, packageManifest.Version);
        }
    }
}
