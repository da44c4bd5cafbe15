using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// A measurement recognizer resource: the unit labels it knows, each with its unit (null for a label
	/// that stands for no known unit).
	/// </summary>
	[DataContract(Namespace = "")]
	public class MeasureFSTEx
	{
		public MeasureFSTEx()
		{
			UnitDefinitions = new Dictionary<string, CustomUnitDefinition>();
		}

		[DataMember]
		public Dictionary<string, CustomUnitDefinition> UnitDefinitions { get; set; }

		public byte[] ToBinary()
		{
			return FSTExSerializer.ToBinary(this);
		}

		public static MeasureFSTEx FromBinary(byte[] data)
		{
			return FSTExSerializer.FromBinary<MeasureFSTEx>(data);
		}
	}
}
