namespace Garletor.Core.Globalization.UnitDefinition
{
	/// <summary>
	/// A unit of measurement known to every language, e.g. key "km" in category "Length".
	/// </summary>
	public class UnitDefinition
	{
		public string Key { get; set; }

		public string Category { get; set; }
	}
}
