/*
 * Records where a sub paragraph unit sits, as an offset plus its index. It converts that pair to
 * and from a string key/value so it can be stored as text and read back. Value equality lets two
 * locations holding the same numbers match.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    internal class SubFlowLocation
    {
        public int Offset { get; set; }
        public int SubParagraphUnitIndex { get; set; }

        public SubFlowLocation(int offset, int subParagraphUnitIndex)
        {
            Offset = offset;
            SubParagraphUnitIndex = subParagraphUnitIndex;
        }

        public SubFlowLocation(KeyValuePair<string, string> keyValue)
        {
            ApplyFrom(keyValue);
        }

        internal KeyValuePair<string, string> ToKeyValue()
        {
            // For index 3 and offset 12 this gives the key
            // "sub_paragraphUnit_index_is_3_found_at_offset" and the value "12", which is the form
            // ApplyFrom parses.
            var key = string.Format( "sub_paragraphUnit_index_is_{0}_found_at_offset", SubParagraphUnitIndex );
            var value = Convert.ToString( Offset );
            return new KeyValuePair<string, string>( key, value );
        }

        private void ApplyFrom(KeyValuePair<string, string> keyValue)
        {
            const string KeyPrefix = "sub_paragraphUnit_index_is_";
            const string KeyPostfix = "_found_at_offset";

            int subParagraphUnitIndex;
            // Stripping the prefix and postfix leaves only the index text, e.g. "3". Any other
            // key, or a non-numeric value, throws InvalidProgramException before either property
            // is set.
            if (!Int32.TryParse(keyValue.Key.Replace(KeyPrefix, string.Empty).Replace(KeyPostfix, string.Empty),
                out subParagraphUnitIndex))
            {
                throw new InvalidProgramException("SubFlow element position was not correctly formatted");
            }

            int offset;
            if (!Int32.TryParse(keyValue.Value, out offset))
            {
                throw new InvalidProgramException("SubFlow element position was not correctly formatted");
            }

            SubParagraphUnitIndex = subParagraphUnitIndex;
            Offset = offset;
        }

        public override int GetHashCode()
        {
            // Addition binds tighter than XOR, so this is Offset ^ (16 + index): offset 5 with
            // index 2 gives 5 ^ 18 = 23.
            return Offset.GetHashCode() ^ 16 + SubParagraphUnitIndex.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as SubFlowLocation;
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Offset == other.Offset &&
                   this.SubParagraphUnitIndex == other.SubParagraphUnitIndex;
        }
    }
}
