using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Globalization.LanguageRegistry
{
	/// <summary>
	/// This class identifies a product and the Language Products that this product supports
	/// </summary>
	[Serializable]
	public class Product
	{
		/// <summary>
		/// The ID of this Product
		/// </summary>
		[DataMember]
		public string ProductId { get; set; }
	}
}
