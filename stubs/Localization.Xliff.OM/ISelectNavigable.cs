// Stand-in for Localization.Xliff.OM.ISelectNavigable (XLIFF 2.0 object model): an element whose descendants can be
// found by an XLIFF fragment identifier.
namespace Localization.Xliff.OM
{
	public interface ISelectNavigable
	{
		/// <summary>
		/// The element that <paramref name="path"/> names, for example "#n=1" (a note), "#d=d1" (original data),
		/// "#s1" (a segment or source code), "#t=c1" (a target code) or "#/f=f1/u=u1/n=1" (from the document); null
		/// when nothing matches.
		/// </summary>
		object Select(string path);
	}
}
