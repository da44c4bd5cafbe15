/*
 * Lookup table from person id to display name, filled by PersonRoute and read through
 * GetPersonNameById.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
    internal class PersonsContext
    {
        public Dictionary<string, string> PersonsNameById;
        public string PersonPath { get; set; }

        public PersonsContext()
        {
            PersonsNameById = new Dictionary<string, string>();
        }

        public void StorePerson(string personId, string personName)
        {
            // First write wins: a repeated id keeps its earlier name, and the new one is dropped.
            if (!PersonsNameById.ContainsKey(personId))
            {
                PersonsNameById[personId] = personName;
            }
        }

        public string GetPersonNameById(string id)
        {
            // Returns null rather than throwing when the id is unknown.
            if (!PersonsNameById.ContainsKey(id))
                return null;

            return PersonsNameById[id];
        }
    }
}
