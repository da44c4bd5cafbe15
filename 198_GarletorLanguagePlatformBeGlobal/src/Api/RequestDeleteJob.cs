/*
 * Deletes one translation with a DELETE under user-level authorization, addressed as
 * /v1/language-pairs/{lpid}/translations/{signature}; only the job's TranslationSignature is used,
 * not its id or polling path.
 */
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	public class RequestDeleteJob : Request
	{
		private readonly JobDescriptor job;
		private readonly string lpid;

		public RequestDeleteJob(JobDescriptor job, string lpid)
		{
			this.job = job;
			this.lpid = lpid;
		}

		public override string RequestType
		{
			get { return "DELETE"; }
		}

		public override AuthorizationTypeEnum AuthorizationType
		{
			get { return AuthorizationTypeEnum.UserLevel; }
		}

		public override string GetPath()
		{
			return string.Format("/v1/language-pairs/{0}/translations/{1}", this.lpid, job.TranslationSignature);
		}
	}
}
