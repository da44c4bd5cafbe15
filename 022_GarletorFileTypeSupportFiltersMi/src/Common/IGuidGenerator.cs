/*
 * Declares one method that returns a Guid, implemented by GuidGenerator; with no access modifier,
 * the interface is internal to its assembly.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
	interface IGuidGenerator
	{
		Guid GenerateGuid();
	}
}
