using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A currency the recognizer knows: its symbol, its category, and where the symbol may stand.
	/// </summary>
	[DataContract]
	public class CurrencyFormat
	{
		public CurrencyFormat()
		{
			CurrencySymbolPositions = new List<CurrencySymbolPosition>();
		}

		[DataMember]
		public string Symbol { get; set; }

		[DataMember]
		public string Category { get; set; }

		[DataMember]
		public List<CurrencySymbolPosition> CurrencySymbolPositions { get; set; }
	}
}
