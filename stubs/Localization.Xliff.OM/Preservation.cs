// Stand-in for Localization.Xliff.OM.Preservation (XLIFF 2.0 object model): the xml:space value of an element.
namespace Localization.Xliff.OM
{
	public enum Preservation
	{
		/// <summary>
		/// xml:space="default", or no xml:space on the element.
		/// </summary>
		Default,

		/// <summary>
		/// xml:space="preserve".
		/// </summary>
		Preserve
	}
}
