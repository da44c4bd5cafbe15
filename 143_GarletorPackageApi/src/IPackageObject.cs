/*
 * Common base for package entities: a read-only Guid, an external id, name and description, and
 * named custom settings stored as XmlElement values.
 */
namespace Garletor.PackageApi
{
    using System;
    using System.Xml;

    public interface IPackageObject
    {
        Guid Guid
        {
            get;
        }

        string ExternalId
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Looks up a custom setting by name; GetCustomSettingNames lists the names that can be
        /// passed here.
        /// </summary>
        XmlElement GetCustomSetting(string settingName);

        string[] GetCustomSettingNames();

        void SetCustomSetting(string settingName, XmlElement customSetting);
    }
}
