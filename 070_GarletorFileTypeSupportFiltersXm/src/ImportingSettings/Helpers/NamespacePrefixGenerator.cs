/*
 * Hands out the prefixes p0, p1, p2 and so on from a counter that Reset sets back to zero.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
	public class NamespacePrefixGenerator
	{
		private int _lastGeneratedPrefixIndex;

		public string GetNextPrefix()
		{
			return string.Format( "p{0}", _lastGeneratedPrefixIndex++ );
		}

		public void Reset()
		{
			_lastGeneratedPrefixIndex = 0;
		}
	}
}
