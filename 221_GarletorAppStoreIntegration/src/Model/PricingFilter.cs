/*
 * A free-or-paid option for the multi-select pricing filter.
 */
using EnhancedComboBox;

namespace Garletor.AppStoreIntegration.Model
{
    public class PricingFilter : MultiSelectModel
    {
        public PricingFilter(bool paidFor)
        {
            // Paid maps to Id 1 and free to Id 0; the label comes from localized resources.
            Id = paidFor ? 1 : 0;
            Name = paidFor ? StringResources.PaymentPaid : StringResources.PaymentFree;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
