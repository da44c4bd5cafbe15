// Stand-in for Swashbuckle.Application.SwaggerUiConfig (Swashbuckle): the settings of the Swagger UI.
namespace Swashbuckle.Application
{
	public class SwaggerUiConfig
	{
		public string DocumentTitleText { get; private set; }

		public void DocumentTitle(string title)
		{
			DocumentTitleText = title;
		}
	}
}
