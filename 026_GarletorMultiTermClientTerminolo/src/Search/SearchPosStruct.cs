using System;
using System.Text;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    /// <summary>
    /// Search position kept in a serializable form; the term is stored as comma-separated UTF-16
    /// code units rather than as raw text.
    /// </summary>
    public struct SearchPosStruct
    {
        #region public properties
        public string Term { get; set; }
        public int EntryId { get; set; }
        #endregion

        #region public methods
        public void SetTerm(string termText)
        {
            if (termText == null)
            {
                this.Term = null;
                return;
            }
            // Each char is one UTF-16 code unit, so a character outside the basic plane becomes
            // two numbers, e.g. "ab" becomes "97,98".
            StringBuilder strNum = new StringBuilder();

            // First generate a list of numbers separated by comma representing the utf-16 codes for
            // each character in the string.
            // We need this in-order to circumvent a limitation in XML Serialzation of Unicode strings "above" 0x10000 (supplemental planes)
            for (int i = 0; i < termText.Length; i++)
            {
                strNum.Append(Convert.ToInt32(termText[i]));
                if (i < termText.Length - 1)
                {
                    strNum.Append(",");
                }
            }
            this.Term = strNum.ToString();
        }

        /// <summary>
        /// Reverses SetTerm; returns null when nothing is stored, including an empty term set
        /// through SetTerm.
        /// </summary>
        public string GetTerm()
        {
            if (Term == null || Term.Length == 0)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            string[] nums = this.Term.Split(new char[] { ',' });
            try
            {
                for (int i = 0; i < nums.Length; i++)
                {
                    // Surrogate pairs are rebuilt because each code unit is appended back in the
                    // same order.
                    sb.Append(Convert.ToChar(Convert.ToInt32(nums[i])));
                }
            }
            catch (Exception)
            {
                // If the conversion from string table to numbers only does not work, then the string
                // might have been serialized by an older version of the code.
                if (this.Term == null || this.Term.Length == 0)
                {
                    // Term is non-empty at this point, so this never returns; on a parse failure
                    // the characters decoded so far are returned.
                    return null;
                }
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.AppendFormat("EntryId = {0}, ", this.EntryId);
            buffer.AppendFormat("Term = {0}, ", this.GetTerm());
            return buffer.ToString();
        }
        #endregion //public methods
    }
}
