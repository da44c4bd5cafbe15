using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
    /// <summary>
    /// An entry in the client picker. The displayed text comes from DisplayText through ToString,
    /// so an entry that is not a client can show its own label.
    /// </summary>
    public class CustomerItem
    {
        /// <summary>
        /// Gets or sets the display text.
        /// </summary>
        /// <value>
        /// The display text.
        /// </value>
        public string DisplayText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is customer.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is customer; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomer { get; set; }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        /// <value>
        /// The customer.
        /// </value>
        public ICustomer Customer { get; set; }
        
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // List controls that show items through ToString display this text. A null DisplayText
            // shows as empty.
            return DisplayText;
        }
    }
}
