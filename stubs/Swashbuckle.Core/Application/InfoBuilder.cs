// Stand-in for Swashbuckle.Application.InfoBuilder (Swashbuckle): the title and description of an API version.
namespace Swashbuckle.Application
{
	public class InfoBuilder
	{
		public InfoBuilder(string version, string title)
		{
			Version = version;
			Title = title;
		}

		public string Version { get; }

		public string Title { get; }

		public string DescriptionText { get; private set; }

		public InfoBuilder Description(string description)
		{
			DescriptionText = description;
			return this;
		}
	}
}
