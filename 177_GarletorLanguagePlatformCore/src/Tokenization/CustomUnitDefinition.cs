using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// What a measurement label means: its unit and the category it belongs to.
	/// </summary>
	[DataContract]
	public class CustomUnitDefinition
	{
		[DataMember]
		public Unit Unit { get; set; }

		[DataMember]
		public string CategoryName { get; set; }

		/// <summary>A definition of the same unit and category, for an editor to change.</summary>
		public object Clone()
		{
			return new CustomUnitDefinition { Unit = Unit, CategoryName = CategoryName };
		}
	}
}
