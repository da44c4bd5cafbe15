/*
 * Read-only description of one attribute: its name, allowed values, data type and whether it is
 * required.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
	public interface IAttributeInfo
	{
		string Name
		{
			get;
		}

		string[] ValidValues
		{
			get;
		}

		Type DataType
		{
			get;
		}

		bool Required
		{
			get;
		}
	}
}
