/*
 * Stores conditions built from parsed text, in the order they were added, and finds one by its
 * ConditionSelf value.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
    public sealed class ConditionsManager
    {
        private IList<Condition> conditions = new List<Condition>();

        internal Condition GetCondition(string conditionSelf)
		{
            // This is a linear scan, so with duplicate ConditionSelf values the earliest added
            // wins. It returns null when nothing matches.
            return conditions.FirstOrDefault(e => e.ConditionSelf == conditionSelf);
        }

        internal void AddCondition(string parsedText)
		{
            conditions.Add(new Condition(parsedText));
        }
	}
}
