/*
 * Sums several confirmation statistics without storing any sums. Each read of a level or of the
 * total walks the list again and adds every count into a new CountData, so changes in the inner
 * statistics show on the next read. The status follows the analysis compound's common-status rule.
 * CanUpdate needs every inner statistic to allow it, so an empty list allows it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// The sum of several confirmation statistics (a project's target languages, the files selected), level by level.
    /// A status is the statistics' common one, else partial.
    /// </summary>
    internal class CompoundConfirmationStatistics : AbstractConfirmationStatistics
    {
        private readonly List<IConfirmationStatistics> _statistics;

        public CompoundConfirmationStatistics(IEnumerable<IConfirmationStatistics> statistics)
        {
            // ToList takes the sequence once, so a lazy query passed in is not run again on each
            // read.
            _statistics = statistics.ToList();
        }

        public override ICountData this[ConfirmationLevel confirmationLevel]
        {
            get
            {
                var sum = new CountData();
                _statistics.ForEach(s => sum.Increment(s[confirmationLevel]));
                return sum;
            }
        }

        public override ICountData Total
        {
            get
            {
                var sum = new CountData();
                _statistics.ForEach(s => sum.Increment(s.Total));
                return sum;
            }
        }

        public override ValueStatus Status => CompoundAnalysisStatistics.CommonStatus(_statistics.Select(s => s.Status));

        public override bool CanUpdate => _statistics.All(s => s.CanUpdate);
    }
}
