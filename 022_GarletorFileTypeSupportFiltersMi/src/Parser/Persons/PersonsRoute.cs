/*
 * Handles each PostProcessWorksheet by parsing the persons part at the path stored in the shared
 * PersonsContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
	internal class PersonsRoute : IRoute<PostProcessWorksheet>
	{
		private readonly PersonsParser _personsParser;
		private readonly PersonsContext _personsContext;

		public PersonsRoute(PersonsContext personsContext, PersonsParser personsParser)
		{
			_personsContext = personsContext;
			_personsParser = personsParser;
		}

		public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
		{
			// Accepts every PostProcessWorksheet; a null or missing path is filtered inside
			// PersonsParser.Parse instead.
			return true;
		}

		public void Handle(PostProcessWorksheet postProcessWorksheet)
		{
			_personsParser.Parse(_personsContext.PersonPath);
		}
	}
}
