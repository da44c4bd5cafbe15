using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.CustomAttributes;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Client for the custom-field (properties) endpoints; every method builds a path under BaseUrl
    /// and sends it through the shared RestClient.
    /// </summary>
    public class PropertiesServiceClient : GroupshareClientBase, IPropertiesServiceClient
    {
        #region Constants

        const string BaseUrl = "/api/properties-service/";

        #endregion Constants

        #region Public methods

        /// <summary>
        /// Gets the list of all available custom fields
        /// </summary>
        /// <param name="isHidden">This flag determines what to return&gt;br&gt;
        /// &quot;False&quot; - returns all non hidden custom fields, including non readonly and readonly (ignores part of the &quot;isReadOnly&quot; flag)&lt;br&gt;
        /// &quot;True&quot; - returns only hidden custom fields, including readonly (ignores part of the &quot;isReadOnly&quot; flag)
        ///</param>
        /// <param name="isReadOnly">This flag determines what to return&gt;br&gt;
        /// &quot;False&quot; - returns non readonly custom fields (ignores part of the &quot;isHidden&quot; flag)&lt;br&gt;
        /// &quot;True&quot; - returns only readonly custom fields (ignores part of the &quot;isHidden&quot; flag)
        ///</param>
        /// <param name="showAll">This flag determines that API should return all custom fields, regardless of the &quot;isHidden&quot; and &quot;isReadOnly&quot; flags&gt;br&gt;
        ///</param>
        /// <param name="resourceTypes">Custom attribute owner name - this is &lt;b&gt;Project&lt;/b&gt; for the Projects&lt;br&gt;</param>
        public async Task<DefinitionsList> GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes)
        {
            // The filter is JSON written straight into the query string without escaping, so a
            // quote in resourceTypes breaks the filter. Booleans render as "True"/"False" and are
            // sent quoted as strings. Example: false, true, false, "Project" gives
            // filter={"isHidden":"False","isReadOnly":"True","showAll":"False","resourceTypes":["Project"]}.
            var url = BaseUrl + "definitions?" +
                        $"filter={{\"isHidden\":\"{isHidden}\"," +
                        $"\"isReadOnly\":\"{isReadOnly}\"," +
                        $"\"showAll\":\"{showAll}\"," +
                        $"\"resourceTypes\":[\"{resourceTypes}\"]}}";

            // ConfigureAwait(false) keeps continuations off the caller's synchronization context,
            // so blocking on this task from a UI thread does not deadlock.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var customFieldsListStr = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Deserialization goes through the helper, so what comes back for an empty or
                // non-JSON body depends on that helper, not on this method.
                return JsonConvertHelper.TryDeserializeObject<DefinitionsList>(customFieldsListStr);
            }
        }

        /// <summary>
        /// This method accepts list with custom fields. Based on these values it
        /// checks if it is possible to set this field to the project.
        /// In case it is available it creates the custom field in the project.
        /// It returns empty list if all custom fields are set successfully.
        /// If error occurs method returns list of overall fields which means it won&apos;t save any field.
        /// </summary>
        /// <param name="customFields">List of custom fields that user wants to define</param>
        /// <returns>Returns list of the custom fields which are saved for the project (return empty list in case everything is fine) if some error occurs.</returns>
        public async Task<List<CustomField>> SetProjectCustomFields(List<CustomField> customFields)
        {
            // One POST carries the whole list; the server decides per field and sends back the
            // fields it rejected.
            var url = BaseUrl + "values";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, customFields).ConfigureAwait(false))
            {
                var resBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // An empty list in the response means every field was saved; a non-empty list
                // means none were.
                return JsonConvertHelper.TryDeserializeObject<List<CustomField>>(resBody);
            }
        }

        /// <summary>
        /// This method returns all custom field and their current value for specified project
        /// </summary>
        /// <param name="projectId">Unique Id of the project GS. This can be found in the URL for accessing the project in GS (URL: https://&lt;url&gt;/app/projects/details/&lt;ea7cd7a8-db36-41b2-bf63-78c5f6961c0c&gt;) </param>
        /// <param name="isHidden">Specifies which custom fields should be returned</param>
        /// <returns>Returns list with project custom fields and their current value. In case something fails on the server it returns null.</returns>
        public async Task<List<ProjectCustomField>> GetProjectCustomFileds(System.Guid projectId, bool isHidden)
        {
            // Only isHidden is sent in the filter here. The Guid prints in its default hyphenated
            // form, which the path segment expects.
            var url = BaseUrl + $"values/{projectId}" + $"?filter={{\"isHidden\":\"{isHidden}\"}}";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var resBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<List<ProjectCustomField>>(resBody);
            }
        }



        #endregion Public methods
    }
}
