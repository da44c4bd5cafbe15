using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.DocBook
{
    /// <summary>
    /// The XML verifier with the DocBook verification settings (<see cref="DocBookVerificationSettings"/>).
    /// </summary>
    internal class DocBookVerifier : XmlVerifier
    {
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            return new DocBookVerificationSettings();
        }
    }
}
