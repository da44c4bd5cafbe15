/*
 * Exception for a forbidden linguistic lookup. Its public constructor passes the given error
 * message, an empty message and a fixed authorization error code to the base exception.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication.Exceptions;

public class LanguageCloudLinguisticLookupForbiddenException : LanguageCloudException
{
	public LanguageCloudLinguisticLookupForbiddenException(string errorMessage) : this(errorMessage, string.Empty)
	{
	}

	private LanguageCloudLinguisticLookupForbiddenException(string errorMessage, string message) : base("insufficient.authorization", errorMessage, message)
	{
	}
}
