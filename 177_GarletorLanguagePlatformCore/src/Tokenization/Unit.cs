namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// The units of measurement the recognizer knows (those of the globalization data's unit
	/// definitions), Custom for a unit a user defines by its label and Amount for a label that
	/// counts things (pieces, items).
	/// </summary>
	public enum Unit
	{
		NoUnit,
		Millimeter,
		Centimeter,
		Meter,
		Kilometer,
		Inch,
		Foot,
		Yard,
		Mile,
		Milligram,
		Gram,
		Kilogram,
		Ton,
		Ounce,
		Pound,
		Milliliter,
		Liter,
		Gallon,
		DegreeCelsius,
		DegreeFahrenheit,
		Kelvin,
		Second,
		Minute,
		Hour,
		Custom,
		Amount
	}
}
