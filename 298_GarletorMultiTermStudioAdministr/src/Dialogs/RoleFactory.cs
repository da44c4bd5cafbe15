/*
 * Builds RoleModel objects for a termbase, either a blank role seeded with the termbase's entry
 * classes and languages, or one parsed from an existing role's XML and filled with its users and
 * GroupShare roles. Both methods read through data.Connector and return null on null input.
 */
#region Using Directives

using System.Linq;
using Garletor.MultiTerm.Studio.Common;

#endregion

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
    public class RoleFactory
    {
        public static RoleModel CreateNewRole(TermbaseData data)
        {
            if (data == null) return null;

            var model = new RoleModel();

            var entryClasses = data.Connector.Termbase.GetEntryClasses(data.PhysicalName);
            model.EntryClassList = EntryClassXmlParser.XmlToEntryClassList(entryClasses);

            var languages = data.Connector.Termbase.GetLanguages(data.PhysicalName);
            model.LanguageLevelList = RoleXmlParser.XmlToLanguageList(languages);

            return model;
        }

        public static RoleModel CreateFromExistingRole(TermbaseData data, string roleName)
        {
            if (data == null || roleName == null) return null;

            var entryClasses = data.Connector.Termbase.GetEntryClasses(data.PhysicalName);

            var roleXml = data.Connector.Security.GetRole(data.PhysicalName, roleName);
            // The entry class XML is passed to the role parser with the role XML, so the model is
            // built from both.
            var model = RoleXmlParser.XmlToRole(roleXml, entryClasses);

            var userList = data.GetUserListForRole(roleName);
            foreach (var userData in userList)
            {
                model.AssignedUsers.Add(userData.Name);
            }

            var allgsRoles = data.GetAllGroupShareRoles();
            var tbGsRoles = data.GetGroupShareRolesForTermbaseRole(model.Id);

            // The objects added are taken from the full GetAllGroupShareRoles list, but only those
            // whose Id matches a role linked to this termbase role's Id.
            foreach (var gsRole in allgsRoles)
            {
                if (tbGsRoles.Any(r => r.Id == gsRole.Id))
                    model.AssignedGroupShareRoles.Add(gsRole);
            }


            return model;
        }
    }
}
