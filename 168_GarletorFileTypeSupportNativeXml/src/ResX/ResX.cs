/*
 * Adapts the generic XML file-type classes to ResX by subclassing each one and overriding only its
 * settings factory. The base sniffer, sniffer verifier, parser and verifier keep their own logic
 * and receive ResX-specific settings objects through these overrides.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Xml;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Common;
using Garletor.Core.Globalization;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.Preview;

namespace Garletor.FileTypeSupport.Native.Xml.ResX
{
    #region ResXFileSniffer
    class ResXFileSniffer : XmlFileSniffer
    {
        /// <summary>
        /// Gives the base XML sniffer ResX sniffer settings in place of its own.
        /// </summary>
        protected override XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            return new ResXFileSnifferSettings();
        }
    }
    #endregion ResXFileSniffer

    #region ResX Verifier
    class ResXFileSnifferVerifier : XmlFileSnifferVerifier
    {
        /// <summary>
        /// Gives the sniffer verifier ResX verification settings, the same settings type that
        /// ResXVerifier returns.
        /// </summary>
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            return new ResXVerificationSettings();
        }
    }
    #endregion ResXFileSnifferVerifier

    #region ResXParser
    class ResXParser : XmlParser
    {
        /// <summary>
        /// Gives the base XML parser ResX parser settings.
        /// </summary>
        protected override XmlParserSettings GetParserSettingsObject()
        {
            return new ResXParserSettings();
        }
    }
    #endregion ResXParser

    #region ResXVerifier
    class ResXVerifier : XmlVerifier
    {
        /// <summary>
        /// Creates a new ResX verification settings object on each call.
        /// </summary>
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            return new ResXVerificationSettings();
        }
    }
    #endregion ResXVerifier


}
