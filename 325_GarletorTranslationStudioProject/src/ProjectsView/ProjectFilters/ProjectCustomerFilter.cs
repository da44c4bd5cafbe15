/*
 * Matches projects by customer Guid, and uses the Guid's text as the filter identity. It cannot be
 * saved, because SaveFilter throws NotSupportedException.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
    internal class ProjectCustomerFilter : AbstractProjectFilter
    {
        private readonly ICustomer _customer;

        /// <summary>
        /// The customer must not be null, since its Guid is read in the base call.
        /// </summary>
        public ProjectCustomerFilter(ICustomer customer) : base(customer.Guid.ToString(), "")
        {
            _customer = customer;
        }

        public override string Description => _customer.Name;
       
        public override void SaveFilter()
        {
            throw new NotSupportedException();
        }

        public override bool ShouldDisplay(IProject project)
        {
            // A project without a customer yields null on the left side, which never equals the
            // customer's Guid.
            return project?.Customer?.Guid == _customer?.Guid;
        }
}
}
