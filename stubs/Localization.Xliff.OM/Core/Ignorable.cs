// Stand-in for Localization.Xliff.OM.Core.Ignorable (XLIFF 2.0 object model): content between segments that is not
// translated, such as white space.
namespace Localization.Xliff.OM.Core
{
	public class Ignorable : ContainerResource
	{
		public Ignorable()
		{
		}

		public Ignorable(string id) : base(id)
		{
		}
	}
}
