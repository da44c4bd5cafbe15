using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff2.Exceptions;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Reads a document as XLIFF 2.0 and refuses one that is not well-formed or that the object
	/// model does not take, with the reason.
	/// </summary>
	public class XliffValidatorService : IXliffValidatorService
	{
		public XliffDocument ValidateDocument(string filePath)
		{
			try
			{
				var document = new XliffFileService().Read(filePath);
				if (document.Files.Count == 0)
				{
					throw new XliffException(string.Format(StringResources.Xliff2_InvalidDocument, StringResources.Xliff2_NoFile));
				}

				return document;
			}
			catch (XmlException exception)
			{
				throw new XliffException(string.Format(StringResources.Xliff2_InvalidDocument, exception.Message));
			}
			catch (FormatException exception)
			{
				throw new XliffException(string.Format(StringResources.Xliff2_InvalidDocument, exception.Message));
			}
		}
	}
}
