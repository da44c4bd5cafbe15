/*
 * Marks content with a reference, by integer id, to a comment definition kept in the file
 * skeleton. Under opt-in JSON serialization only the id is written; Definition is looked up from
 * the skeleton on each access.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Annotations
{
    /// <summary>
    /// Marks the content a comment (in the file skeleton) is about.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CommentContainer : MarkupDataContainer
    {
        public CommentContainer()
        {
        }

        public CommentContainer(int commentDefinitionId)
        {
            CommentDefinitionId = commentDefinitionId;
        }

        public CommentContainer(string id, int commentDefinitionId)
        {
            Id = id;
            CommentDefinitionId = commentDefinitionId;
        }

        public override string Type => "comment";

        [JsonProperty("commentDefinitionId")]
        public int CommentDefinitionId { get; set; }

        /// <summary>
        /// Null when there is no skeleton or no definition with that id; when ids are duplicated,
        /// the first one wins.
        /// </summary>
        public CommentDefinition Definition => Skeleton?.CommentDefinitions.FirstOrDefault(d => d.Id == CommentDefinitionId);

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitCommentContainer(this);

        public new CommentContainer Clone() => (CommentContainer)CloneItem();
    }
}
