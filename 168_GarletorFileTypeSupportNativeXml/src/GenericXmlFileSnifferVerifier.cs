/*
 * Gives the base XML verifier a generic XML verification settings object, built fresh on every
 * call.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class GenericXmlFileSnifferVerifier : XmlFileSnifferVerifier
    {

        protected override FilterSettings.VerificationSettings GetVerificationSettingsObject()
        {
            return new FilterSettings.GenericXmlVerificationSettings();
        }

    }
}
