/*
 * Wraps a cloud customer model as an ICustomer by copying its id, name and email into an
 * Xml.Customer that backs every property, so the setters write straight into it.
 */
using System;

namespace Garletor.ProjectApi.Implementation.LanguageCloud;

public class CustomerLC : ICustomer
{
	private Xml.Customer _xmlCustomer;

	public Guid Guid => _xmlCustomer.Guid;

	public string Name
	{
		get
		{
			return _xmlCustomer.Name;
		}
		set
		{
			_xmlCustomer.Name = value;
		}
	}

	public string Email
	{
		get
		{
			return _xmlCustomer.Email;
		}
		set
		{
			_xmlCustomer.Email = value;
		}
	}

	public CustomerLC(ApiClientSdk.StudioBFF.Models.Customer customerModel)
	{
		// An Id that doesn't parse as a Guid gets a fresh random Guid, so wrapping the same model
		// twice yields different Guids.
		_xmlCustomer = new Xml.Customer
		{
			Guid = (Guid.TryParse(customerModel.Id, out var result) ? result : Guid.NewGuid()),
			Name = customerModel.Name,
			Email = customerModel.Email
		};
	}
}
