/*
 * Pairs a display text with a RegExConditionTypes value, and ToString returns just the text.
 */
using System;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker
{
    class ConditionType
    {

        public ConditionType(String condText,RegExConditionTypes condType)
        {
            CondText = condText;
            CondType = condType;
        }

        public String CondText { get; set; }

        public RegExConditionTypes CondType { get; set; }

        /// <summary>
        /// Anything that formats this object shows CondText rather than the type name.
        /// </summary>
        public override String ToString()
        {
            return CondText;
        }

    }
}
