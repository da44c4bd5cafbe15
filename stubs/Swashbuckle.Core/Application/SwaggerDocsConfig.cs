// Stand-in for Swashbuckle.Application.SwaggerDocsConfig (Swashbuckle): the settings of the Swagger documents.
namespace Swashbuckle.Application
{
	public class SwaggerDocsConfig
	{
		public InfoBuilder Info { get; private set; }

		public InfoBuilder SingleApiVersion(string version, string title)
		{
			Info = new InfoBuilder(version, title);
			return Info;
		}
	}
}
