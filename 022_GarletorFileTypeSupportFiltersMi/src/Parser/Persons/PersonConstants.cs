/*
 * Names of the person-list elements and attributes, plus the threaded-comments XML namespace and
 * the person relationship type string, used by the person-parsing code; PersonRoute matches on
 * Person and reads the Id and DisplayName attributes.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
    internal static class PersonConstants
    {
        public const string PersonList = "personList";
        public const string Person = "person";

        /// <summary>
        /// Related to structure view.
        /// </summary>
        public const string PersonId = "personId";

        public static readonly XNamespace DefaultNamespace = "http://schemas.microsoft.com/office/spreadsheetml/2018/threadedcomments";
        public const string RelationshipType = "http://schemas.microsoft.com/office/2017/10/relationships/person";
        public const string DisplayName = "displayName";
        public const string UserId = "userId";
        public const string Id = "id";
        public const string ProviderId = "providerId";
        public const string NoneValue = "None";
    }
}
