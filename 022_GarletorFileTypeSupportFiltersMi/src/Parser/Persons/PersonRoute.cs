/*
 * Route for the person-list markup: each entity whose local name is person has its id and
 * displayName attribute values stored in the shared PersonsContext, which keeps the first name
 * seen for an id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
    internal class PersonRoute : IRoute<Entity>
    {
        private readonly PersonsContext _personsContext;

        public PersonRoute(PersonsContext personsContext)
        {
            _personsContext = personsContext;
        }
        
        /// <summary>
        /// Matches on local name alone, with no namespace or end-tag check.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(PersonConstants.Person))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var personId = entity.GetAttributeByLocalName(PersonConstants.Id).Value;
            var personName = entity.GetAttributeByLocalName(PersonConstants.DisplayName).Value;
           
            _personsContext.StorePerson(personId, personName);
        }
    }
}
