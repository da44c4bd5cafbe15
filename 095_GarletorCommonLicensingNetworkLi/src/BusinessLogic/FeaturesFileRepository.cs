/*
 * Keeps the activated features as one XML file at a fixed path. Each method demands a code-access
 * permission for that path before using the file, and the demand throws if the permission is not
 * granted. Reading a missing file returns an empty list instead of failing. Persist serializes the
 * whole list it is given, so callers pass the complete set, not just the changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    internal class FeaturesFileRepository : IFeaturesRepository
    {
        private readonly string _licensedFeaturesFilePath;

        public FeaturesFileRepository(string licensedFeaturesFilePath)
        {
            _licensedFeaturesFilePath = licensedFeaturesFilePath;
        }

        public List<ActivatedFeature> ReadAll()
        {
            FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Read, _licensedFeaturesFilePath);
            permission.Demand();

            // Created before the existence check, but only used when the file is there.
            XmlFileManipulator xmlFile = new XmlFileManipulator(_licensedFeaturesFilePath);

            if (!File.Exists(_licensedFeaturesFilePath))
            {
                return new List<ActivatedFeature>();
            }

            return xmlFile.Deserialize<List<ActivatedFeature>>();
        }

        public void Persist(List<ActivatedFeature> features)
        {
            FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Read | FileIOPermissionAccess.Write, _licensedFeaturesFilePath);
            permission.Demand();

            XmlFileManipulator xmlFile = new XmlFileManipulator(_licensedFeaturesFilePath);
            xmlFile.Serialize(features);
        }
    }
}
