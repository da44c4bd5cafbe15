using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A named filter of a search: matches that meet its expression lose its penalty.
	/// </summary>
	[DataContract]
	public class Filter
	{
		public Filter()
		{
		}

		public Filter(FilterExpression expression, string name, int penalty)
		{
			FilterExpression = expression;
			Name = name;
			Penalty = penalty;
		}

		[DataMember]
		public FilterExpression FilterExpression { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int Penalty { get; set; }
	}
}
