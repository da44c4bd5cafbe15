/*
 * A markup container for locked content, typed "locked" in JSON. It sends visitors to
 * VisitLockedContentContainer and clones as its own type through the base deep copy.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Content that must not be translated.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class LockedContentContainer : MarkupDataContainer
    {
        public LockedContentContainer()
        {
        }

        public LockedContentContainer(string id)
        {
            Id = id;
        }

        public override string Type => "locked";

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitLockedContentContainer(this);

        public new LockedContentContainer Clone() => (LockedContentContainer)CloneItem();
    }
}
