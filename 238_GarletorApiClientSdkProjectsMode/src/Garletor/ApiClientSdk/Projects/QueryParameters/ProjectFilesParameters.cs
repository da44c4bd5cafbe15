/*
 * Query options for listing project files, which UrlParamMapping flattens into a dictionary keyed
 * by the property names via nameof. Every property is nullable, so an option that isn't set
 * appears in the mapping with a null value rather than being left out.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.QueryParameters
{
    public class ProjectFilesParameters
    {
        /// <summary>
        /// The lowercase names matter because nameof turns them straight into the mapping keys, so
        /// renaming a property changes the key it is sent under.
        /// </summary>
        public int? top { get; set; }
        public int? skip { get; set; }
        public bool? includeSourceFiles { get; set; }
        public bool? includeTargetFiles { get; set; }

        public IEnumerable<string> languageCodes { get; set; }
        public string status { get; set; }

        public bool? showPermissions { get; set; }

        public string name { get; set; }
        public DateTimeOffset? createdStart { get; set; }
        public DateTimeOffset? createdEnd { get; set; }
        public DateTimeOffset? lastModifiedStart { get; set; }
        public DateTimeOffset? lastModifiedEnd { get; set; }

        public string fields { get; set; }
        public int? page { get; set; }
        public int? pageSize { get; set; }
        public string sortField { get; set; }
        public string sortOrder { get; set; }
        public string fileIds { get; set; }

        /// <summary>
        /// Builds a new dictionary on each read, so edits to the returned dictionary do not
        /// persist. languageCodes is pre-joined, so ["en","de"] becomes "en&amp;languageCodes=de",
        /// and null gives an empty string rather than null. An empty collection also gives an empty
        /// string. Adding an entry whose key already exists would make the initializer throw
        /// ArgumentException on every read.
        /// </summary>
        public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>()
        {
            {nameof(top), top},
            {nameof(skip), skip},
            {nameof(includeSourceFiles), includeSourceFiles},
            {nameof(includeTargetFiles), includeTargetFiles},
            {nameof(languageCodes), languageCodes == null ? string.Empty : string.Join("&" + nameof(languageCodes) + "=", languageCodes)},
            {nameof(status), status},
            {nameof(showPermissions), showPermissions},
            {nameof(name), name},
            {nameof(createdStart), createdStart},
            {nameof(createdEnd), createdEnd},
            {nameof(lastModifiedStart), lastModifiedStart},
            {nameof(lastModifiedEnd), lastModifiedEnd},
            {nameof(fields), fields},
            {nameof(page), page},
            {nameof(pageSize), pageSize},
            {nameof(sortField), sortField},
            {nameof(sortOrder), sortOrder},
            {nameof(fileIds) , fileIds}
        };
    }
}
