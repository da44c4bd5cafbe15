using System.Linq;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons
{
    internal class PersonsWriterContext
    {
        private readonly IGuidGenerator _guidGenerator;
        public string PersonsRelativeFilePath { get; set; }
        public string PersonsFilePath { get; set; }

        /// <summary>
        /// Starts with no new persons, and both path properties are unset until assigned.
        /// </summary>
        public PersonsWriterContext(IGuidGenerator guidGenerator)
        {
            _guidGenerator = guidGenerator;

            NewPersons = new Dictionary<string, string>();
        }

        public Dictionary<string, string> NewPersons { get; }

        /// <summary>
        /// Tracks persons added while writing, keyed by a generated GUID wrapped in braces, along
        /// with the persons file paths. FindOrAddPerson returns the existing key for a name, or
        /// creates a key on the first request.
        /// </summary>
        public string FindOrAddPerson(string name)
        {
            if (!NewPersons.ContainsValue(name))
            {
                // The doubled braces emit literal braces, so a generated GUID g becomes the key
                // "{g}".
                var key = $"{{{_guidGenerator.GenerateGuid()}}}";
                NewPersons[key] = name;
            }

            // The value is searched linearly and case-sensitively. Because adding is guarded, each
            // name has one entry.
            return NewPersons.First(x => x.Value == name).Key;
        }
    }
}
