/*
 * Maps a signature line property type to context data for a given shape. The name, title and email
 * types each pair the shape id with their own resource description, and the context data is built
 * by a custom factory.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// This class defines extension methods for SignatureLinePropertyType enum.
	/// </summary>
	public static class SignatureLinePropertyTypeExtensions
	{
		public static ContextData ContextData(this SignatureLinePropertyType signatureLinePropertyType, string shapeId)
		{
			switch (signatureLinePropertyType)
			{
				case SignatureLinePropertyType.Name:
					return GetSignatureLineContextData(shapeId, ContextInformationResources.SignatureLineNameContextInformationDescription);
				case SignatureLinePropertyType.Title:
					return GetSignatureLineContextData(shapeId, ContextInformationResources.SignatureLineTitleContextInformationDescription);
				case SignatureLinePropertyType.Email:
					return GetSignatureLineContextData(shapeId, ContextInformationResources.SignatureLineEmailContextInformationDescription);
				// Any other property type still gets context data for the shape, but its
				// description is empty.
				default:
					return GetSignatureLineContextData(shapeId, String.Empty);
			}
		}

		/// <summary>
		/// Every case in the switch ends up in this single factory call, with only the description
		/// differing.
		/// </summary>
		private static ContextData GetSignatureLineContextData(string shapeId, string description)
		{
			return CustomContextDataFactory.CreateSignatureLineContextData(shapeId, description);
		}
	}
}
