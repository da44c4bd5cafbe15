/*
 * A filter tag that also carries a numeric category identifier.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class Category: FilterTag
    {
        public int Id { get; set; }
    }
}
