/*
 * Plugs generic XML settings into the base XML file sniffer by overriding its settings factory.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{  
    #region GenericXmlFileSniffer

    internal class GenericXmlFileSniffer : XmlFileSniffer
    {

        // Return Settings Object
        protected override FilterSettings.XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            // A new instance is built on each call.
            return new FilterSettings.GenericXmlFileSnifferSettings();
        }
    }

    #endregion

}
