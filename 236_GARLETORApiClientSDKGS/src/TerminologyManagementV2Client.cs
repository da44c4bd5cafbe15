using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models.Terminology;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Multimedia;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Client for the terminology v2 endpoints. Some methods write out the "/api/multiterm/v2"
    /// prefix instead of using BaseUrl, so changing BaseUrl alone does not move every call.
    /// </summary>
    public class TerminologyManagementV2Client : GroupshareClientBase, ITerminologyManagementV2Client
    {
        private const string BaseUrl = "/api/multiterm/v2";

        #region Public methods

        /// <summary>
        ///     Gets a list of enterprise and personal termbases owned by the logged-in user.
        /// </summary>
        public async Task<TermbasesResponseModel> GetTermbasesAsync(int pageIndex = 1, int limit = 100)
        {
            // Paging is sent as-is and not range-checked; pageIndex starts at 1 by default.
            var url = BaseUrl + $"/termbases?page={pageIndex}&limit={limit}";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<TermbasesResponseModel>(responseContent);
            }
        }

        /// <summary>
        ///     Gets a definition of one termbase.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        public async Task<TermbaseDefinition> GetTermbaseDefinitionAsync(string termbaseId)
        {
            // termbaseId is joined into the path unescaped, so it must be a plain GUID string.
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/publicObjects";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<TermbaseDefinition>(responseContent);
            }
        }

        /// <summary>
        /// Get details of a specific concept.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase containing the concept.</param>
        /// <param name="conceptId">The internal ID of the requested concept.</param>
        public async Task<ConceptModel> GetConceptAsync(string termbaseId, int conceptId)
        {
            var url = BaseUrl + $"/termbases/{termbaseId}/concepts/{conceptId}";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ConceptModel>(responseContent);
            }
        }

        /// <summary>
        /// Adds a concept to a termbase specified by termbaseId (GUID).
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        /// <param name="conceptToAdd">A concept model with at least one language and term inside.</param>
        public async Task<ConceptModel> AddConceptAsync(string termbaseId, ConceptModel conceptToAdd)
        {
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/concepts";

            using (var response =
                await RestClient.SendRequestAsync(url, HttpMethod.Post, conceptToAdd).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ConceptModel>(responseContent);
            }
        }

        /// <summary>
        /// Updates a concept inside a termbase.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        /// <param name="conceptToEdit">The concept model to update.</param>
        public async Task<ConceptModel> EditConceptAsync(string termbaseId, ConceptModel conceptToEdit)
        {
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/concepts";

            using (var response =
                await RestClient.SendRequestAsync(url, HttpMethod.Put, conceptToEdit).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ConceptModel>(responseContent);
            }
        }

        /// <summary>
        /// Deletes a concept from the terminology database.
        /// You can only delete concepts that are not already locked for editing by another user.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase containing the concept.</param>
        /// <param name="conceptId">The internal ID of the concept to delete.</param>
        public async Task DeleteConceptAsync(string termbaseId, int conceptId)
        {
            var url = BaseUrl + $"/termbases/{termbaseId}/concepts/{conceptId}";

            // The response is disposed at once; this method reports success or failure only
            // through whatever SendRequestAsync throws.
            using (await RestClient.SendRequestAsync(url, HttpMethod.Delete).ConfigureAwait(false))
            {
                // can't return this response since it is disposed before returning
            }
        }

        /// <summary>
        /// Gets a list of active fields in a termbase.
        /// </summary>
        /// <param name="termbaseId">The termbase's unique identifier.</param>
        public async Task<ActiveCatalogObjectsResponseModel> GetActiveCatalogObjectsAsync(string termbaseId)
        {
            // This route has no "/termbases" segment: catalog objects are addressed by termbase id
            // directly under catalogObjects.
            var url = "/api/multiterm/v2/catalogObjects/" + termbaseId;
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ActiveCatalogObjectsResponseModel>(responseContent);
            }
        }

        /// <summary>
        /// Sets catalog object (term field) active
        /// </summary>
        /// <param name="termbaseId">GUID of the termbase</param>
        /// <param name="termbaseCatalogObjectId">Term field Id</param>
        public async Task SetActiveCatalogObjectAsync(string termbaseId, int termbaseCatalogObjectId)
        {
            // This POST has the same path as GetCatalogObjectXmlAsync; only the HTTP method
            // differs.
            var url = BaseUrl + $"/catalogObjects/{termbaseId}/{termbaseCatalogObjectId}";

            using (await RestClient.SendRequestAsync(url, HttpMethod.Post).ConfigureAwait(false))
            {
                // can't return this response since it is disposed before returning
            }
        }

        /// <summary>
        /// Gets XML definition of a term field
        /// </summary>
        /// <param name="termbaseId">The termbase's unique identifier.</param>
        /// <param name="termbaseCatalogObjectId">The term field's ID.</param>
        public async Task<string> GetCatalogObjectXmlAsync(string termbaseId, int termbaseCatalogObjectId)
        {
            var url = BaseUrl + $"/catalogObjects/{termbaseId}/{termbaseCatalogObjectId}";
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var xmlObject =
                    JsonConvert.DeserializeObject<XmlObjectDto>(
                        await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                // Whitespace-only or missing XML becomes null, so callers test for null only, not
                // for empty.
                return string.IsNullOrWhiteSpace(xmlObject?.XmlObject) ? null : xmlObject.XmlObject;
            }
        }

        /// <summary>
        ///     Browses terms in a termbase.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        /// <param name="searchDirection">Search direction enum <see cref="TermSearchDirection" />.</param> 
        /// <param name="sourceLanguage">The RFC5646 language code of the language of the term. For example: en-US</param>
        /// <param name="targetLanguage">The RFC5646 language code of the target language. For example: de-DE</param>
        /// <param name="lastTerm">The last found term. When this field is empty, searching terms will start from the first one (or from the last one if SearchDirection == DefinitionDescending).</param> 
        /// <param name="lastConceptId">The last found concept identifier. When this field is empty, searching terms will start from the first one (or from the last one if SearchDirection == DefinitionDescending).</param> 
        /// <param name="pageSize">Limits the number of terms that will be returned per request. Default is 100.</param>
        /// <param name="filterId">The id of the filter to be applied when requesting the concept. If 0 (default value), no filtering will be applied.</param>
        public async Task<TermsListModel> BrowseTermsAsync(string termbaseId, TermSearchDirection searchDirection,
            string sourceLanguage, string targetLanguage, string lastTerm, int lastConceptId = 0, int pageSize = 100,
            int filterId = 0)
        {
            // The parameters travel in a JSON POST body rather than a query string, so lastTerm
            // needs no URL escaping.
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/browseEx";

            var content = new
            {
                SourceLanguage = sourceLanguage,
                TargetLanguage = targetLanguage,
                FilterId = filterId,
                LastConceptId = lastConceptId,
                LastTerm = lastTerm,
                PageSize = pageSize,
                SearchDirection = searchDirection.ToString()
            };

            var stringContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8,
                                "application/json");

            // The Accept header goes on this request alone, not on the shared HttpClient's
            // defaults, so calls running at the same time on the client do not see or wipe it.
            try
            {
                // This await has no ConfigureAwait(false), so it resumes on the caller's context,
                // unlike the rest of the class.
                using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, stringContent,
                           accept: "application/json"))
                {
                    var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvertHelper.TryDeserializeObject<TermsListModel>(responseContent);
                }
            }

            catch (Exception e)
            {
                // Any failure, including one raised by deserialization, is wrapped so the message
                // names the endpoint and termbase. The original error stays in InnerException.
                throw new InvalidOperationException($"Error calling /browseEx for termbase {termbaseId}: {e.Message}",
                        e);
            }
        }

        /// <summary>
        ///     Search for terms in a terminology database using the given search string and parameters.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        /// <param name="sourceLanguage">The RFC 5646 language code of the language of the term. For example: en-US.</param>
        /// <param name="searchType">Defines how the search string will be interpreted when searching the terms.</param>
        /// <param name="query">The search string, i.e. The term you are searching for</param>
        /// <param name="targetLanguage">The RFC 5646 language code of the target language. For example: de-DE.</param>
        /// <param name="targetRequired">
        /// 
        /// Only return terms with both source and target terms. If set to true, only terms with source and target terms will be returned (use TargetLanguage field to specify the target language).
        /// If set to false, terms with just a source term will be returned as well as terms with source and target terms, if existing.
        /// </param>
        /// <param name="pageSize">Limits the number of terms that will be returned in the result. Default is 100.</param>
        /// <param name="lastConceptId">The ID of the last concept that was visible in the result set for pagination</param>
        /// <param name="lastTerm">The last term that was visible in the result set for pagination.</param>
        /// <param name="filterId">Optional termbase filter.</param>
        public async Task<string> SearchTermsAsync(string termbaseId, string sourceLanguage, TermSearchType searchType,
            string query, string targetLanguage, bool targetRequired = false, int pageSize = 100, int lastConceptId = 0,
            string lastTerm = "", int filterId = 0)
        {
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/searchTerms";

            var content = new
            {
                SourceLanguage = sourceLanguage,
                Query = query,
                FilterId = filterId,
                LastConceptId = lastConceptId,
                LastTerm = lastTerm,
                PageSize = pageSize,
                TargetLanguage = targetLanguage,
                TargetRequired = targetRequired,
                SearchType = searchType.ToString()
            };

            var stringContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8,
                                "application/json");

            try
            {
                // The raw JSON string is returned undeserialized; parsing is left to the caller.
                using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, stringContent,
                           accept: "application/json"))
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }

            catch (Exception e)
            {
                // Failures are wrapped the same way as in BrowseTermsAsync so callers can handle
                // both with one catch.
                throw new InvalidOperationException($"Error calling /searchTerms for termbase {termbaseId}: {e.Message}",
                        e);
            }
        }

        /// <summary>
        ///     Retrieves an image for use in a termbase.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase the image resides in.</param>
        /// <param name="imageId">The image ID.</param>
        /// <remarks>
        ///     If the image is not found, an exception will be thrown.
        /// </remarks>
        /// <returns>The image (as a byte array).</returns>
        public async Task<byte[]> GetImageAsync(string termbaseId, int imageId)
        {
            var url = BaseUrl + $"/termbases/{termbaseId}/multimedia/{imageId}";

            // The body is read as raw bytes with no check on content type, so an error body would
            // be returned as image bytes unless SendRequestAsync throws first.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
        }

        /// <summary>
        ///     Stores an image to be used in a termbase.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase the image will reside in.</param>
        /// <param name="imageModel">The image model.</param>
        public async Task<int> AddImageAsync(string termbaseId, ImageModel imageModel)
        {
            var url = "/api/multiterm/v2/termbases/" + termbaseId + "/multimedia";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, imageModel)
                                .ConfigureAwait(false))
                return JsonConvertHelper.TryDeserializeObject<int>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        ///     Retrieves a concept's XML representation.
        /// </summary>
        /// <param name="termbaseId">The GUID of the termbase.</param>
        /// <param name="conceptId">The internal ID of the requested concept.</param>
        public async Task<string> GetConceptXmlAsync(string termbaseId, int conceptId)
        {
            var url = BaseUrl + $"/termbases/{termbaseId}/conceptxmls/{conceptId}";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var result =
                    JsonConvert.DeserializeObject<ConceptXmlDto>(
                        await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                // An empty or whitespace concept XML is reported as null.
                return string.IsNullOrWhiteSpace(result?.ConceptXml) ? null : result.ConceptXml;
            }
        }

        /// <summary>
        ///     Stores a concept in fast mode using its raw mXML representation.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="conceptXml">The raw concept xml.</param>
        /// <param name="isComplete">
        ///     Whether the concept xml is valid and complete. If false, the concept will be marked as
        ///     invalid and will be available for corrections in GARLETOR MultiTerm Main and GARLETOR MultiTerm Central. Also, invalid
        ///     concepts cannot be seen using the API. In most cases this is not necessary.
        /// </param>
        /// <returns>The id of the added concept.</returns>
        public async Task<int> AddConceptXmlAsync(string termbaseGuid, string conceptXml, bool isComplete = true)
        {
            var url = BaseUrl + $"/termbases/{termbaseGuid}/conceptxmls";

            var model = new AddConceptXmlRequest
            {
                ConceptXml = conceptXml,
                IsComplete = isComplete
            };

            // The body is serialized here rather than passed as a model, so the JSON property
            // names come from AddConceptXmlRequest as Newtonsoft serializes it.
            var body = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body).ConfigureAwait(false))
            {
                // The body must be a plain integer string such as "42". Anything else, including a
                // quoted number or an error payload, throws instead of returning 0.
                if (!int.TryParse(await response.Content.ReadAsStringAsync().ConfigureAwait(false), out var newContentId))
                {
                    throw new InvalidOperationException("Response body does not contain a valid id");
                }

                return newContentId;
            }
        }

        /// <summary>
        ///     Stores a concept in fast mode using its raw mXML representation.
        ///     NOTICE: The concept must be locked first using the /lock API method.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="conceptXml">The raw concept xml.</param>
        public async Task EditConceptXmlAsync(string termbaseGuid, string conceptXml)
        {
            var url = BaseUrl + $"/termbases/{termbaseGuid}/conceptxmls";

            var model = new EditConceptXmlRequest
            {
                ConceptXml = conceptXml
            };

            var body = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            // Edits need a prior lock from LockConceptAsync. The response is discarded, so a
            // rejected edit is visible only if SendRequestAsync throws.
            using (await RestClient.SendRequestAsync(url, HttpMethod.Put, body).ConfigureAwait(false))
            {
                // can't return this response since it is disposed before returning
            }
        }

        /// <summary>
        ///     Locks a concept for editing in a termbase.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="conceptId">The internal concept ID to lock.</param>
        /// <param name="stealLock">
        ///     Specifies whether to close another user's lock of the concept.
        ///     If set to true and another user has a lock over the concept, the lock will be stolen from the other user.
        ///     They will also be able to view that the lock was stolen when they try to save his edits on the concept.
        /// </param>
        /// <remarks>
        ///     If the concept is locked by another user and stealLock is false, the server will respond with an HTTP 403 Forbidden
        ///     error.
        /// </remarks>
        /// <returns>
        ///     Returns the XML representation of the concept with that conceptId in the following format: <concept> <Concept
        ///     xml> </concept>
        ///     or HttpStatusCode.Forbidden if the concept is locked.
        /// </returns>
        public async Task<string> LockConceptAsync(string termbaseGuid, int conceptId, bool stealLock = false)
        {
            // The flag is written as lowercase "true"/"false"; bool.ToString() would give
            // "True"/"False".
            var stealLockString = stealLock ? "true" : "false";
            var url = BaseUrl + $"/termbases/{termbaseGuid}/lockConcept/{conceptId}?stealLock={stealLockString}";
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post).ConfigureAwait(false))
            {
                // Both 403 and 409 are mapped to this sentinel string, so callers must compare the
                // result to "ALREADY_LOCKED" before treating it as concept XML.
                if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Conflict)
                {
                    return "ALREADY_LOCKED";
                }

                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Removes a lock previously placed on a concept.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="conceptId">The internal concept ID to unlock.</param>
        public async Task UnlockConceptAsync(string termbaseGuid, int conceptId)
        {
            // Unlocking is a POST with no body; the result is discarded.
            var url = BaseUrl + $"/termbases/{termbaseGuid}/unlockConcept/{conceptId}";

            using (await RestClient.SendRequestAsync(url, HttpMethod.Post).ConfigureAwait(false))
            {
                // can't return this response since it is disposed before returning
            }
        }

        /// <summary>
        ///     Gets a termbase's object xml.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        public async Task<string> GetObjectXMLAsync(string termbaseGuid)
        {
            var url = BaseUrl + $"/termbases/{termbaseGuid}";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var result =
                    JsonConvert.DeserializeObject<XmlObjectDto>(
                        await response.Content.ReadAsStringAsync().ConfigureAwait(false));

                // Missing or whitespace XML is returned as null, matching the other XML getters.
                return string.IsNullOrWhiteSpace(result?.XmlObject) ? null : result.XmlObject;
            }
        }

        /// <summary>
        ///     Searches and retrieves a concept by enterprise index, using the client's login user.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="index">The enterprise index.</param>
        /// <param name="term">The term that presumably exists inside the concept.</param>
        public async Task<string> GetCrossLinkedConceptAsync(string termbaseGuid, string index, string term)
        {
            var url = BaseUrl + $"/termbases/{termbaseGuid}/conceptxmls/searchConcept";

            var content = new
            {
                Index = index,
                Term = term
            };

            // The lookup uses the identity of the client's logged-in user; only Index and Term are
            // sent.
            var body = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body).ConfigureAwait(false))
            {
                var result =
                    JsonConvert.DeserializeObject<XmlObjectDto>(
                        await response.Content.ReadAsStringAsync().ConfigureAwait(false));

                // Null means no concept was found or its XML was empty; the two cases are not told
                // apart.
                return string.IsNullOrWhiteSpace(result?.XmlObject) ? null : result.XmlObject;
            }
        }

        /// <summary>
        ///     Retrieves multiple concepts' XML representations in batches.
        /// </summary>
        /// <param name="termbaseGuid">The GUID of the termbase.</param>
        /// <param name="conceptIds">List of concept IDs.</param>
        public async Task<ConceptXmlBatchResponse> GetConceptXmlBatchAsync(string termbaseGuid, List<int> conceptIds)
        {
            var url = BaseUrl + $"/termbases/{termbaseGuid}/conceptxmls/batch";

            // The ids are sent as a bare JSON array, for example [1,2,3]. Nothing limits the list
            // size here, and an empty list is sent as [].
            var body = new StringContent(JsonConvert.SerializeObject(conceptIds), Encoding.UTF8, "application/json");

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ConceptXmlBatchResponse>(responseContent);
            }
        }
        #endregion Public methods
    }
}
