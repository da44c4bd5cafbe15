/*
 * Inherits the "profiles" key, so translation systems are read from a "profiles" array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class ViewTranslationSystemsResponse : ViewUserProfilesResponse
    {

    }
}
