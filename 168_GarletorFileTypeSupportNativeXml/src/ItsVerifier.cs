using System.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary> The xml verifier used for the ITraceResourceParsing.XML files </summary>
	internal class ItsVerifier : XmlVerifier
	{
		/// <summary> Must return an object of the same type as the GetVerificationSettingsObject
		/// using the same type of object passed in but with the current settings from filter
		/// instance used in Settings property </summary>
		protected override VerificationSettings GetVerificationSettingsObject()
		{
			// Returns ITS verification settings, not generic XML ones, so files with ITS markup
			// are checked against ITS rules rather than GenericXmlVerificationSettings.
			return new ITSVerificationSettings();
		}
	}
}
