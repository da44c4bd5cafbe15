using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.Core.LanguageProcessing.Tokenization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// A number recognizer resource: the group and decimal separators numbers may be written with.
	/// </summary>
	[DataContract(Namespace = "")]
	public class NumberFSTEx
	{
		public NumberFSTEx()
		{
			SeparatorCombinations = new List<SeparatorCombination>();
		}

		[DataMember]
		public List<SeparatorCombination> SeparatorCombinations { get; set; }

		public byte[] ToBinary()
		{
			return FSTExSerializer.ToBinary(this);
		}

		public static NumberFSTEx FromBinary(byte[] data)
		{
			return FSTExSerializer.FromBinary<NumberFSTEx>(data);
		}
	}
}
