/*
 * Defines a customer store that lists customers and adds or removes one identified by a Guid.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
  public interface ICustomerProviderRepository
  {
    List<ICustomer> GetCustomers();
    Customer AddCustomer(Guid guid, string name, string email);
    void RemoveCustomer(Guid guid);
  }
}
