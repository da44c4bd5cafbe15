namespace Garletor.LanguageCloud.TerminologyProvider.Model
{
    using System.Collections.Generic;

    using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

    /// <summary>
    /// Groups the termbases the account owns and those reached through sharing tokens.
    /// </summary>
    public class Termbases
    {
        /// <summary>
        /// Gets or sets own termbases
        /// </summary>
        public List<LCTermbase> OwnTermbases { get; set; } = new List<LCTermbase>();

        /// <summary>
        /// Gets or sets shared termbases
        /// </summary>
        public List<LCTermbase> SharedTermbases { get; set; } = new List<LCTermbase>();

        /// <summary>
        /// Helper method to check for database existance
        /// </summary>
        /// <returns>True if there is no database available</returns>
        public bool IsEmpty()
        {
            // Both lists are settable and may be assigned null, so null and an empty list both
            // count as having none.
            var hasOwnTermbases = this.OwnTermbases != null && this.OwnTermbases.Count > 0;
            var hasSharedTermbases = this.SharedTermbases != null && this.SharedTermbases.Count > 0;

            return !hasOwnTermbases && !hasSharedTermbases;
        }
    }
}
