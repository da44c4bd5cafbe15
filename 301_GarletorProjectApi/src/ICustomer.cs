/*
 * Contract for a customer: editable name and email, read-only Guid.
 */
namespace Garletor.ProjectApi
{
    public interface ICustomer
    {
        string Email { get; set; }
        System.Guid Guid { get; }
        string Name { get; set; }
    }
}
