using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// A date or time recognizer resource: the date/time patterns (.NET custom format strings) it recognizes.
	/// </summary>
	[DataContract(Namespace = "")]
	public class DateTimeFSTEx
	{
		public DateTimeFSTEx()
		{
			Patterns = new List<string>();
		}

		[DataMember]
		public List<string> Patterns { get; set; }

		public byte[] ToBinary()
		{
			return FSTExSerializer.ToBinary(this);
		}

		public static DateTimeFSTEx FromBinary(byte[] data)
		{
			return FSTExSerializer.FromBinary<DateTimeFSTEx>(data);
		}
	}
}
