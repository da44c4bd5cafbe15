/*
 * Storage contract for customers: list them, add with a given Guid, remove by Guid.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
    public interface ICustomerProviderRepository
    {
        List<ICustomer> GetCustomers();
        ICustomer AddCustomer(System.Guid guid, string name, string email);
        void RemoveCustomer(System.Guid guid);
    }
}
