/*
 * Holds the currency formats a recognizer knows, turning them into bytes and back through
 * FSTExSerializer's data contract XML; the DataMember list is the whole serialized content.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// A currency recognizer resource: the currencies it knows.
	/// </summary>
	[DataContract(Namespace = "")]
	public class CurrencyFSTEx
	{
		public CurrencyFSTEx()
		{
			CurrencyFormats = new List<CurrencyFormat>();
		}

		[DataMember]
		public List<CurrencyFormat> CurrencyFormats { get; set; }

		public byte[] ToBinary()
		{
			return FSTExSerializer.ToBinary(this);
		}

		public static CurrencyFSTEx FromBinary(byte[] data)
		{
			return FSTExSerializer.FromBinary<CurrencyFSTEx>(data);
		}
	}
}
