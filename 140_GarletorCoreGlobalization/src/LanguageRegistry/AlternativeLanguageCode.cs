using System;

namespace Garletor.Core.Globalization.LanguageRegistry
{
	/// <summary>
	/// This class identifies an alternative language code and the LanguageCode it relates to
	/// </summary>
	[Serializable]
	public class AlternativeLanguageCode
	{
		/// <summary>
		/// The alternative language code
		/// </summary>
		public string Code { get; set; }
	}
}
