/*
 * Carries a response's remote termbases as one list, which stays null until something assigns it.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;
using System.Collections.Generic;
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
	public class RemoteTermbasesResponse
	{
		public List<RemoteTermbase> RemoteItems { get; set; }
	}
}
