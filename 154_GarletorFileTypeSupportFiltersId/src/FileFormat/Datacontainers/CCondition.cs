/*
 * Stores a condition's deduplicated name and a visibility flag.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CCondition : AItem
    {
        private string _name = null;

        public CCondition(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        #region Properties
        /// <summary>
        /// This hides the inherited Name, so access through an AItem reference uses the base
        /// property and skips this deduplicated field.
        /// </summary>
        public new string Name { get { return _name; } set { _name = _deduplicator.Deduplicate(value); } }
        public bool IsVisible { get; set; }
        #endregion
    }
}
