/*
 * Returns a new random Guid on every call by delegating to Guid.NewGuid, as the implementation of
 * IGuidGenerator.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
	public class GuidGenerator : IGuidGenerator
	{
		public Guid GenerateGuid()
		{
			return Guid.NewGuid();
		}
	}
}
