/*
 * Adapts a cloud customer model to ICustomer by copying its id, name and email into a wrapped XML
 * Customer that all properties read through.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    public class CustomerLC : ICustomer
    {
        private readonly Customer _xmlCustomer;

        public CustomerLC(ApiClientSdk.StudioBFF.Models.Customer customerModel)
        {
            _xmlCustomer = new Customer
            {
                Guid = Guid.TryParse(customerModel.Id, out var result) ? result : Guid.NewGuid(),
                Name = customerModel.Name,
                Email = customerModel.Email
            };
        }

        public Guid Guid => _xmlCustomer.Guid;

        /// <summary>
        /// Name and Email setters write straight through to the wrapped Customer.
        /// </summary>
        public string Name
        {
            get => _xmlCustomer.Name;
            set => _xmlCustomer.Name = value;
        }

        public string Email
        {
            get => _xmlCustomer.Email;
            set => _xmlCustomer.Email = value;
        }
    }
}
