using System.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;


namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary> The xml verifier used for generic DITA map files. </summary>
	internal class GenericXmlVerifier : XmlVerifier
	{
		/// <summary> Must return an object of the same type as the GetVerificationSettingsObject
		/// using the same type of object passed in but with the current settings from filter
		/// instance used in Settings property </summary>
		protected override VerificationSettings GetVerificationSettingsObject()
		{
			// A new settings object is returned on every call, so changes made to one instance do
			// not carry over to the next call or to other verifiers.
			return new GenericXmlVerificationSettings();
		}
	}
}
