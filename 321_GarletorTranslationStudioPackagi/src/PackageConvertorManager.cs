/*
 * Caches the package convertor descriptors found through the plugin extension factory on first
 * access, and looks one up by Id or by a file's extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.Core.PluginFramework.Integration;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;

namespace Garletor.TranslationStudio.Packaging
{
  internal class PackageConvertorManager : IPackageConvertorManager
  {
    private List<IPackageConvertorDescriptor> _lazyPackageConvertors;
    public List<IPackageConvertorDescriptor> PackageConvertors
    {
      get
      {
        // The list is created once and cached; later reads reuse it without querying the factory
        // again.
        if (_lazyPackageConvertors == null)
        {
          _lazyPackageConvertors = new List<IPackageConvertorDescriptor>();

          GetExternalPackageConverters();
        }
        return _lazyPackageConvertors;
      }
    }

    private void GetExternalPackageConverters()
    {
      // expose them also to TS application
      var extensions = ExtensionsFactory.Create<ExternalPackageConvertorExtensionAttribute, IPackageConvertorDescriptor>(null, true);
      foreach (var extension in extensions)
      {
        _lazyPackageConvertors.Add(extension);
      }
    }

    public IPackageConvertorDescriptor GetPackageConvertorById(string id)
    {
      // With duplicate Ids, the first match in discovery order wins; an unknown Id throws
      // InvalidOperationException rather than returning null.
      var converter = PackageConvertors.FirstOrDefault(d => d.Id == id);
      if (converter == null)
      {
        throw new InvalidOperationException(string.Format(StringResources.PackageConvertorManager_UnsupportedPackageConvertor, id));
      }
      return converter;
    }

    public IPackageConvertorDescriptor GetPackageConvertorForFile(string packageFilePath)
    {
      // Unlike lookup by Id, a path with no extension or no matching convertor yields null instead
      // of throwing.
      if (!Path.HasExtension(packageFilePath))
      {
        return null;
      }

      var ext = Path.GetExtension(packageFilePath);
      foreach (var p in PackageConvertors)
      {
        // Path.GetExtension keeps the leading dot and the comparison ignores case, so "job.PKG"
        // matches a descriptor extension ".pkg"; the first match wins.
        if (string.Equals(p.PackageFileExtension, ext, StringComparison.OrdinalIgnoreCase))
        {
          return p;
        }
      }
      return null;
    }
  }
}
