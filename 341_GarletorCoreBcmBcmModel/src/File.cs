/*
 * A document's file: details of the original, its dependency files, its paragraph units and a
 * skeleton that is never null. The unit collection is created with this file as its owner, so
 * units added to it point back here and can reach the skeleton.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A file of a document: its paragraph units and the skeleton (tag and comment definitions, contexts) they refer to.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class File : MetadataContainer
    {
        private FileSkeleton _skeleton;

        public File()
        {
            ParagraphUnits = new ParagraphUnitCollection(this);
            Skeleton = new FileSkeleton();
        }

        public File(string id) : this()
        {
            Id = id;
            // Only the skeleton made by the default constructor gets this id; a skeleton assigned
            // later is not given it.
            Skeleton.FileId = id;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("originalFileName")]
        public string OriginalFileName { get; set; }

        [JsonProperty("originalEncoding")]
        public string OriginalEncoding { get; set; }

        [JsonProperty("preferredTargetEncoding")]
        public string PreferredTargetEncoding { get; set; }

        [JsonProperty("fileTypeDefinitionId")]
        public string FileTypeDefinitionId { get; set; }

        [JsonProperty("skeleton")]
        public FileSkeleton Skeleton
        {
            get => _skeleton;
            // Assigning null, including a null read from JSON, installs an empty skeleton, so
            // readers need no null check.
            set => _skeleton = value ?? new FileSkeleton();
        }

        [JsonProperty("dependencyFiles")]
        public List<DependencyFile> DependencyFiles { get; set; } = new List<DependencyFile>();

        /// <summary>
        /// Set only in the constructor, so the collection keeps this file as its owner.
        /// </summary>
        [JsonProperty("paragraphUnits")]
        public ParagraphUnitCollection ParagraphUnits { get; private set; }

    }
}
