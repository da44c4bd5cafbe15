/*
 * Rewrites a stored XML list of activated features so that every license storage name containing
 * "SafeNet Sentinel" reads "Thales" instead. FeatureFile does the work through two injected
 * collaborators: it first demands read and write permission through IFileWithPermission, then
 * loads the whole list through IXmlManipulator, edits it in memory and writes it back over the
 * same path. FileWithPermission wraps a file permission demand for one path, and
 * XmlFileManipulator reads or writes any type at a fixed path with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic;
using Garletor.Common.Licensing.NetworkLicenseServer.Logger;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using Garletor.Common.Licensing.NetworkLicenseServer.UI;
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using log4net.Config;

namespace Garletor.Common.Licensing.NetworkLicenseServer
{
	internal class FeatureFile
	{
		private readonly IFileWithPermission _licensedFeaturesFile;
		private readonly IXmlManipulator _xmlManipulator;

		public FeatureFile(IFileWithPermission licensedFeaturesFile, IXmlManipulator xmlManipulator)
		{
			_licensedFeaturesFile = licensedFeaturesFile;
			_xmlManipulator = xmlManipulator;
		}

		public void Upgrade()
		{
			// The demand comes before any read, so a missing permission throws before the file is
			// touched.
			_licensedFeaturesFile.DemandPermission();
			var activatedFeatures = _xmlManipulator.Deserialize<List<ActivatedFeature>>();
			foreach (var activatedFeatureElement in activatedFeatures)
			{
				// Entries without a storage value are skipped, since Replace would be called on
				// null.
				if (activatedFeatureElement.LicenseStorage != null)
				{
					// For example "SafeNet Sentinel RMS" becomes "Thales RMS"; values without the
					// phrase stay as they are, so running the upgrade twice changes nothing
					// further.
					activatedFeatureElement.LicenseStorage = activatedFeatureElement.LicenseStorage.Replace("SafeNet Sentinel", "Thales");
				}
			}
			// update file with the provider
			_xmlManipulator.Serialize(activatedFeatures);
		}
	}

	[ExcludeFromCodeCoverage]
	internal class FileWithPermission : IFileWithPermission
	{
		private readonly FileIOPermission _filePermission;

		public FileWithPermission(string filePath, FileIOPermissionAccess fileIOPermissionAccess)
		{
			FilePath = filePath;
			// The permission object is built once here and reused by each DemandPermission call.
			_filePermission = new FileIOPermission(fileIOPermissionAccess, FilePath);
		}

		public string FilePath { get; private set; }

		public void DemandPermission()
		{
			_filePermission.Demand();
		}
	}

	[ExcludeFromCodeCoverage]
	internal class XmlFileManipulator : IXmlManipulator
	{
		private readonly string _path;

		public XmlFileManipulator(string path)
		{
			_path = path;
		}

		public void Serialize<T>(T objectToSerialize)
		{
			// The folder is created first so that FileMode.Create can write the file on first use;
			// an existing file is truncated and fully replaced.
			Directory.CreateDirectory(Path.GetDirectoryName(_path));
			using (var writer = new FileStream(_path, FileMode.Create))
			{
				var xmlSerializer = new XmlSerializer(typeof(T));
				xmlSerializer.Serialize(writer, objectToSerialize);
			}
		}

		/// <summary>
		/// Opening the file throws if it does not exist, which is why App checks File.Exists before
		/// upgrading.
		/// </summary>
		public T Deserialize<T>()
		{
			var serializer = new XmlSerializer(typeof(T));
			using (Stream reader = File.OpenRead(_path))
			{
				var result = (T)serializer.Deserialize(reader);
				return result;
			}
		}
	}
}
