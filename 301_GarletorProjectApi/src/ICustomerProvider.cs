namespace Garletor.ProjectApi
{
    /// <summary>
    /// Represents a customer Provider. It can be a file based one or a server one.
    /// </summary>
    public interface ICustomerProvider
    {
        /// <summary>
        /// Gets all customers.
        /// </summary>
        ICustomer[] Customers
        {
            // Returned as an array; adding or removing customers goes through AddCustomer and
            // RemoveCustomer, not through this property.
            get;
        }

        /// <summary>
        /// Adds a customer.
        /// </summary>
        /// <param name="name">The name of the customer that we want to add.</param>
        /// <param name="email">The email corresponding to the customer that we want to add.</param>
        /// <returns>Returns an instance of the added customer.</returns>
        ICustomer AddCustomer(string name, string email);

        /// <summary>
        /// Adds a customer.
        /// </summary>
        /// <param name="guid">The guid of the customer that we want to add.</param>
        /// <param name="name">The name of the customer that we want to add.</param>
        /// <param name="email">The email corresponding to the customer that we want to add.</param>
        /// <returns>Returns an instance of the added customer.</returns>
        ICustomer AddCustomer(System.Guid guid, string name, string email);

        /// <summary>
        /// Removes a customer from the customer provider.
        /// </summary>
        /// <param name="customer">The customer to be removed.</param>
        void RemoveCustomer(ICustomer customer);

        /// <summary>
        /// Gets the customer given by the specified guid.
        /// </summary>
        /// <param name="customerGuid">The customer guid.</param>
        /// <returns>Returns the customer with the given id.</returns>
        ICustomer GetCustomer(System.Guid customerGuid);

        /// <summary>
        /// Gets the customer given by the specified name.
        /// </summary>
        /// <param name="name">The customer name.</param>
        /// <returns>Returns the customer with the given name.</returns>
        ICustomer GetCustomerByName(string name);
    }
}
