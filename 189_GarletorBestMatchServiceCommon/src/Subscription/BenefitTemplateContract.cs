/*
 * Plain data for one benefit in a package template: its quota, quota type, unit and unit price.
 */
namespace Garletor.BestMatchService.Common.Subscription
{
    public class BenefitTemplateContract
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string UnitSpecification { get; set; }
        public long Quota { get; set; }
        public string QuotaType { get; set; }
        public double UnitPrice { get; set; }
        public string ReferenceId { get; set; }
    }
}
