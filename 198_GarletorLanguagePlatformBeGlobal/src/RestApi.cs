using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.BeGlobalCommunity.Api;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;

namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
	/// <summary>
	/// The community translation service as its callers use it: language pairs, the user's account,
	/// and translation jobs (create with a TMX file, poll, download the translated file, delete).
	/// </summary>
	public class RestApi
	{
		public RestApi(Settings settings)
		{
			Settings = settings ?? throw new ArgumentNullException(nameof(settings));
		}

		public Settings Settings { get; set; }

		/// <summary>
		/// The language pairs the service translates, with the cultures of their languages; pairs
		/// with a language no culture is known for are left out.
		/// </summary>
		public BeGlobalLanguagePairs GetLanguagePairInfos()
		{
			List<LanguagePairInfo> result = new List<LanguagePairInfo>();
			foreach (language_pair_type lp in new RequestLanguagePairs().Execute(Settings).GetLanguagePairs())
			{
				string source = lp.source_language?.id;
				string target = lp.target_language?.id;
				CultureInfo sourceCulture = source == null ? null : Utilities.GetCultureInfoFromBeGlobalLanguageAbbreviation(source);
				CultureInfo targetCulture = target == null ? null : Utilities.GetCultureInfoFromBeGlobalLanguageAbbreviation(target);
				if (sourceCulture != null && targetCulture != null)
					result.Add(new LanguagePairInfo(lp.id, source, target, sourceCulture, targetCulture));
			}
			return new BeGlobalLanguagePairs(result);
		}

		/// <summary>
		/// The user's account, as the service has it.
		/// </summary>
		public user_type GetUserDetails()
		{
			return new RequestUserDetails(Settings.UserId).Execute(Settings).GetUser();
		}

		/// <summary>
		/// Asks the service to send the user the confirmation mail again.
		/// </summary>
		public void ResendEmail()
		{
			new RequestResendEmail(Settings.UserId).Execute(Settings);
		}

		/// <summary>
		/// Starts translating the TMX file in the language pair.
		/// </summary>
		public JobDescriptor CreateJob(string languagePairId, byte[] tmxData)
		{
			return new RequestCreateJob(languagePairId, tmxData).Execute(Settings).GetJobDescriptor();
		}

		public JobStatus GetJobStatus(JobDescriptor job)
		{
			return new RequestInquireJobStatus(job).Execute(Settings).GetJobStatus();
		}

		/// <summary>
		/// The translated file of a job that is done.
		/// </summary>
		public byte[] GetTranslatedFile(Uri downloadUri)
		{
			return new RequestDownloadFile(downloadUri).ExecuteRaw(Settings);
		}

		public void DeleteJob(JobDescriptor job, string languagePairId)
		{
			new RequestDeleteJob(job, languagePairId).ExecuteRaw(Settings);
		}
	}
}
