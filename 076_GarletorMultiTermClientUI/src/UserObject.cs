/*
 * Wraps one directory account, given either as a search result or as a directory entry, and
 * exposes its qualified username, description and display name as strings. Each constructor sets
 * just one of the two fields, and every property reads the search result when it is present and
 * otherwise falls back to the entry. Missing attributes read as empty strings.
 */
using System;
using System.DirectoryServices;
using System.Security.Principal;


namespace Garletor.MultiTerm.Client.UI
{
    class UserObject
    {

        /// <summary>
        /// Set only by the entry constructor and read only when _Result is null.
        /// </summary>
        DirectoryEntry _Entry;
        SearchResult _Result;

        public UserObject(SearchResult result)
        {
            _Result = result;
        }

        public UserObject(DirectoryEntry entry)
        {
            _Entry = entry;
        }

        public string UsernameWithDomain
        {
            get
            {
                if (_Result != null)
                {
                    string accountName = (Convert.ToBoolean(_Result.Properties["sAMAccountName"].Count > 0)) ? _Result.Properties["sAMAccountName"][0].ToString() : "";

                    string adsPath = (Convert.ToBoolean(_Result.Properties["adsPath"].Count > 0)) ? _Result.Properties["adsPath"][0].ToString() : "";
                    // The domain comes from the first DC= component of the path; e.g.
                    // CN=Ann,OU=Staff,DC=corp,DC=com with account ann gives CORP\ann.
                    string[] dirs = adsPath.Split(',');
                    int pos = 0;
                    for (pos = 0; pos < dirs.Length; pos++)
                        if (dirs[pos].StartsWith("DC="))
                            break;

                    // With no DC= component, including an empty adsPath, pos ends at dirs.Length
                    // and the bare account name is returned.
                    if (pos == dirs.Length)
                        return accountName;

                    return dirs[pos].Split('=')[1].ToUpper() + "\\" + accountName;
                }
                else
                {
                    // An entry is qualified with this machine's name, as a local account.
                    return System.Environment.MachineName + "\\" + _Entry.Name;
                }
            }
        }

        public string Description
        {
            get
            {
                if (_Result != null)
                {
                    return (Convert.ToBoolean(_Result.Properties["description"].Count > 0)) ? _Result.Properties["description"][0].ToString() : "";
                }
                else
                {
                    return (Convert.ToBoolean(_Entry.Properties["description"].Count > 0)) ? _Entry.Properties["description"][0].ToString() : "";
                }
            }
        }

        public string DisplayName
        {
            get
            {
                if (_Result != null)
                {
                    return (Convert.ToBoolean(_Result.Properties["displayName"].Count == 0)) ? "" : _Result.Properties["displayName"][0].ToString();
                }
                else
                {
                    return _Entry.Name;
                }
            }
        }

        public override string ToString()
        {
            // The text form is the display name, so it is empty for a search result without
            // displayName.
            return this.DisplayName;
        }
    }
}
