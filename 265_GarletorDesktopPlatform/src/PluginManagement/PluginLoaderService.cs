using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.UI;
using Garletor.Versioning;
using MideLix.API;
using MideLix.Packaging;

namespace Garletor.Desktop.Platform.PluginManagement
{
    /// <summary>
    /// Runs startup loading in two stages: packages first, then the plugin registry from located
    /// descriptors. Failures in either stage are shown on the splash screen and reported as null
    /// rather than thrown.
    /// </summary>
    class PluginLoaderService : IPluginLoaderService
    {
        private readonly IPluginRegistryBuilder _pluginRegistryBuilder;
        private readonly IPluginLoaderOutput _pluginLoaderOutput;
        private readonly IProduct _product;
        private readonly IPluginContainer _pluginContainer;
        private readonly IPackageRegistry _packageRegistry;
        private readonly IDrarovexPacker _packer;
        private readonly IAssemblyLoader _assemblyLoader;
        private readonly IFunctionalityFilter _functionalityFilter;
        private readonly IStudioVersionService _studioVersionService;


        public PluginLoaderService(IPluginRegistryBuilder pluginRegistryBuilder, IPluginLoaderOutput pluginLoaderOutput, IProduct product,
            IPluginContainer pluginContainer, IPackageRegistry packageRegistry, IDrarovexPacker packer, IAssemblyLoader assemblyLoader,
            IFunctionalityFilter functionalityFilter, IStudioVersionService studioVersionService)
        {
            _pluginRegistryBuilder = pluginRegistryBuilder;
            _pluginLoaderOutput = pluginLoaderOutput;
            _product = product;
            _pluginContainer = pluginContainer;
            _packageRegistry = packageRegistry;
            _packer = packer;
            _assemblyLoader = assemblyLoader;
            _functionalityFilter = functionalityFilter;
            _studioVersionService = studioVersionService;
        }

        /// <summary>
        /// Loads plugins (the load results need to be services so far).
        /// </summary>
        public IPluginRegistry LoadPlugins()
        {
            // Package types are registered into the container before the registry is built. A
            // package failure stops here, and null tells the caller that no registry exists.
            if (!LoadPackages())
            {
                return null;
            }

            return LoadFrameworkPlugins();
        }

        /// <summary>
        /// Loads all packages.
        /// </summary>
        /// <returns>True, if no exception was thrown and package loading was without problems.</returns>
        bool LoadPackages()
        {
            // Any exception from reading, installing, loading or verifying aborts the whole pass,
            // including packages not yet processed.
            try
            {
                // read packages.
                var packageManifestReadResults = _packageRegistry.ReadPackages(_packer);
                foreach (var packageManifest in packageManifestReadResults)
                {
                    // pre-filter on validity and product version match.
                    // this is a simple, non-assemby based check. assembly checks ands signature
                    // checks will follow after.
                    if (!_packageRegistry.IsPackageCompatible(packageManifest))
                    {
                        // Incompatible packages are skipped without installing them and without
                        // any splash screen output.
                        continue;
                    }

                    bool installResult;
                    var isInstalled = _packageRegistry.IsPackageInstalled(packageManifest);
                    if (!isInstalled)
                    {
                        // not yet installed, do that now.
                        installResult = _packageRegistry.InstallPackage(packageManifest, _packer, _pluginLoaderOutput);
                    }
                    else
                    {
                        // An already installed package counts as a successful install, so the
                        // enabled check below still runs for it.
                        installResult = true;
                    }

                    // A failed install skips loading for this package only; the loop continues
                    // with the next manifest.
                    if (installResult)
                    {
                        // load all packages that are installed and enabled.
                        if (_packageRegistry.IsPackageEnabled(packageManifest))
                        {
                            // A package is initialized before it registers its types into the
                            // container.
                            var loadedPackage = _packageRegistry.Load(packageManifest, _assemblyLoader);

                            //Initialize
                            loadedPackage.Initialize();

                            //Register task types from packages into the Plugin Container (registering to the plugin registry also)
                            loadedPackage.RegisterTypes(_pluginContainer);
                        }
                    }
                }

                //Verify plugin container
                _pluginContainer.Verify();
            }
            catch (Exception e)
            {
                // Only the exception message reaches the splash screen; the second argument is
                // null.
                _pluginLoaderOutput.SplashScreenShowError(e.Message, (string)null);


                // if exceptions are thrown during package loading, there's something
                // wrong, like an erroneous package file.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads plugin manifests and filters them according to product rules, OEM settings and
        /// other policies.
        /// Builds a plugin registry from all filtered manifests.
        /// </summary>
        IPluginRegistry LoadFrameworkPlugins()
        {
            try
            {
                // This is a static event, so while it is subscribed, each plugin load failure
                // reported by the plugin manager is shown on the splash screen through this
                // instance.
                PluginManager.PluginLoadException += PluginRegistry_PluginLoadException;

                // all manifests found are validated. invalid manifests (stating wrong framework
                // version, not correctly signed etc.) are filtered out.

                // sort third party plugins: the ones having invalid garletor references are invalid,
                // the ones having wrong import/export targets may be too (new), but can
                // be selected by user to be still valid. we need to ask the user for each
                // plugin having wrong references.
                var locator = _pluginRegistryBuilder.BuildThirdPartyLocator(_product.AllowThirdPartyPlugins, null);
                // The third-party locator goes into the composite by reference. Descriptors added
                // to its validated list below are therefore part of the composite that the
                // registry is built from.
                var systemPluginsLocator = _pluginRegistryBuilder.BuildLocatorComposite(locator, _studioVersionService.GetStudioVersion().InstallPath);

                // Only third-party descriptors are handled here. Other invalid descriptors stay
                // excluded without any message.
                foreach (var invalidDescriptor in systemPluginsLocator.InvalidDescriptors)
                {
                    if (invalidDescriptor is IThirdPartyPluginDescriptor thirdPartyPluginDescriptor)
                    {
                        // Outdated Garletor references only trigger a notice; such a plugin is
                        // never added back as valid.
                        if (thirdPartyPluginDescriptor.InvalidGarletorAssemblyReferences.Count > 0)
                        {
                            // outdated GARLETOR Net dependency, notify user
                            _pluginLoaderOutput.SplashScreenShowInvalidGarletorAssemblyDialog(
                                thirdPartyPluginDescriptor.Name, thirdPartyPluginDescriptor.InvalidGarletorAssemblyReferences);
                        }
                        else
                        {
                            // not yet handled, wrong import/export dependencies.
                            if (_pluginLoaderOutput.SplashScreenAskYesNoQuestion(
                                    string.Format(StringResources.ThirdParty_CertificationWarning, invalidDescriptor.Name),
                                    StringResources.ThirdParty_CertificationWarningCaption) == Buttons.Yes)
                            {
                                // Answering Yes moves the plugin into the validated set, which
                                // keeps it in the registry. Any other answer leaves it excluded.
                                locator.ValidatedDescriptors.Add(invalidDescriptor);
                            }
                        }
                    }
                }

                // build plugin registry based on locator composite of all valid plug-ins, using
                // the functionality filter as an additional filter. this will filter by product
                // targeting and OEM settings
                var registry = _pluginRegistryBuilder.BuildPluginRegistry(systemPluginsLocator, _functionalityFilter);

                PluginManager.PluginLoadException -= PluginRegistry_PluginLoadException;

                return registry;
            }
            catch (Exception e)
            {
                // IO and access errors get the message about an unsuccessful plugin uninstall.
                // Every other exception gets the general loading error together with the exception
                // itself.
                if (e is IOException || e is UnauthorizedAccessException)
                {
                    _pluginLoaderOutput.SplashScreenShowError(
                        StringResources.UnsuccesfullPluginUninstal, StringResources.UnsuccesfullPluginUninstalCaption);
                }
                else
                {
                    _pluginLoaderOutput.SplashScreenShowError(StringResources.Studio_ErrorLoadingPlugins, e);
                }

                return null;
            }
        }

        private void PluginRegistry_PluginLoadException(object sender, PluginLoadExceptionEventArgs e)
        {
            _pluginLoaderOutput.SplashScreenShowError(
                string.Format(CultureInfo.CurrentCulture, StringResources.Studio_ErrorLoadingPlugin, e.PluginDescriptor.Name), e.Exception);
        }
    }
}
