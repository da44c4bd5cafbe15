/*
 * Checks a TM server's translation unit count against its license limit and warns the user, maps
 * applied search penalties to tooltip text and icons, and derives a server address from a TM
 * address. CheckTuCountLicense moves the check onto the active window's UI thread before
 * CheckTuCountLicenseImpl reads the server's licensing status, so the per-server percentage cache
 * is only touched on that thread. The penalty helpers are independent of the license check:
 * GetPenaltyImage caches whatever CreatePenaltyImage returns for each penalty type. All state
 * lives in two static dictionaries that last for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.Services;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Provides utility methods for working with translation memories.
	/// </summary>
	/// <remarks>
	/// These are all methods we may expose as public methods from TranslationMemoryUtil, but we don't want to make any hasty decisions, hence this class.
	/// </remarks>
	public static class TranslationMemoryUtilities
	{
		/// <summary>
		/// Lets Invoke call CheckTuCountLicenseImpl on the UI thread with the server as its single
		/// argument.
		/// </summary>
		private delegate void CheckTuCountLicenseDelegate(TranslationProviderServer server);

		/// <summary>
		/// Only server-based TMs are checked; a null or file-based memory returns without showing
		/// any message.
		/// </summary>
		public static void CheckTuCountLicense(ITranslationMemory translationMemory)
		{
			if (null == translationMemory)
			{
				return;
			}

			if (translationMemory is ServerBasedTranslationMemory serverBasedTranslationMemory)
			{
				CheckTuCountLicense(serverBasedTranslationMemory.TranslationProviderServer);
			}
		}

		/// <summary>
		/// Checks for license limits for the provided TM server and shows a message if the limit has been approached
		/// </summary>
		public static void CheckTuCountLicense(TranslationProviderServer server)
		{
			// If we're on the wrong thread - invoke, otherwise just do the code...
			if (Studio.ActiveWindow.InvokeRequired)
			{
				// Invoke is synchronous, so the caller waits until the check and any message box
				// it shows have finished.
				Studio.ActiveWindow.Invoke(new CheckTuCountLicenseDelegate(CheckTuCountLicenseImpl), new object[] { server });
			}
			else
			{
				CheckTuCountLicenseImpl(server);
			}
		}

		/// <summary>
		/// Holds the last percentage reported for each server address. A message is shown only when
		/// the new percentage differs from this entry, so repeated checks at an unchanged level
		/// stay silent.
		/// </summary>
		private static readonly Dictionary<Uri, int> _percentageOfTusUsedPerServer = new Dictionary<Uri, int>();

		private static void CheckTuCountLicenseImpl(TranslationProviderServer server)
		{
			if (null == server)
				return;

			LicensingStatusInformation licensingStatus = server.GetLicensingStatusInformation();
			if (licensingStatus.MaxTranslationUnitCount <= -1)
			{
				//no limit or customer did not even get a chance to find out
				return;
			}

			// don't warn this user if the server is okay with the counts
			// Or if the question isn't relevant for this user
			try
			{
				// Any exception from building or running the permission checker is swallowed
				// below, and the check goes on to the warning. Only a definite lack of tm.add in
				// every resource group suppresses the message.
				var checker = new PermissionCheckerFactory().GetPermissionChecker();
				if (!checker.HasPermissionInAnyResourceGroup(server.Uri.AbsoluteUri, "tm.add"))
				{
					// You don't have permissions on this server - abort!
					return;
				}
			}
			catch (Exception)
			{
				// Continue displaying the current behavior - maybe it's less informative, but at least it doesn't break...
			}

			long currentTranslationUnitCount = licensingStatus.CurrentTranslationUnitCount;
			long maxtranslationUnitCount = licensingStatus.MaxTranslationUnitCount;
			// The division is done in long arithmetic before the conversion to double. For
			// example, 9,599 current of 10,000 max gives 959,900 / 10,000 = 95.
			var percentage = (int)Math.Round((double)(100 * currentTranslationUnitCount / maxtranslationUnitCount));
			int percentageUsed;
			// The first check for a server always records its percentage and may show a message.
			// For example, checks at 96 and then 96 warn once, and a later check at 97 warns
			// again.
			if (!_percentageOfTusUsedPerServer.TryGetValue(server.Uri, out percentageUsed) || percentageUsed != percentage)
			{
				_percentageOfTusUsedPerServer[server.Uri] = percentage;

				// Above 100 shows an error naming the maximum, and 95 to 100 inclusive shows a
				// warning naming the percentage and the maximum. Below 95 the cache is updated but
				// no message is shown.
				if (percentage > 100)
				{
					string message = string.Format(StringResources.LicensingStatusInformation_ExceededTuQuota, maxtranslationUnitCount);
					GlobalServices.MessageService.ShowError(message);
				}
				else if (percentage >= 95)
				{
					string warningMessage = string.Format(StringResources.LicensingStatusInformation_ApproachingTuQuota, percentage, maxtranslationUnitCount);
					GlobalServices.MessageService.ShowWarning(warningMessage);
				}
			}
		}

		#region Penalty

		/// <summary>
		/// Fills penaltyFormat with the localized description as {0} and the malus as {1}. With the
		/// default format, a malus of 5 gives "description (-5%)". The filter case also inserts the
		/// filter name into its description, and unlisted types give null.
		/// </summary>
		public static string GetPenaltyToolTipText(AppliedPenalty penalty, string penaltyFormat = "{0} (-{1}%)")
		{
			switch (penalty.Type)
			{
				case PenaltyType.FilterPenalty:
					return string.Format(penaltyFormat, string.Format(StringResources.SearchResultScoreColumn_Penalty_Filter_ToolTip, penalty.FilterName), penalty.Malus);
				case PenaltyType.MemoryTagsDeleted:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_MemoryTagsDeleted_ToolTip, penalty.Malus);
				case PenaltyType.ProviderPenalty:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_ProviderPenalty_ToolTip, penalty.Malus);
				case PenaltyType.TagMismatch:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TagMismatch_ToolTip, penalty.Malus);
				case PenaltyType.MultipleTranslations:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_MultipleTranslations_ToolTip, penalty.Malus);
				case PenaltyType.AutoLocalization:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_AutoLocalization_ToolTip, penalty.Malus);
				case PenaltyType.TextReplacement:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TextReplacement_ToolTip, penalty.Malus);
				case PenaltyType.Alignment:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_Alignment_ToolTip, penalty.Malus);
				case PenaltyType.TuStatusSignedOff:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_SignedOff_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusTranslationApproved:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_TranslationApproved_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusDraft:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_Draft_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusNotTranslated:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_NotTranslated_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusSignOffRejected:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_SignOffRejected_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusTranslationRejected:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_TranslationRejected_ToopTip, penalty.Malus);
				case PenaltyType.TuStatusTranslated:
					return string.Format(penaltyFormat, StringResources.SearchResultScoreColumn_Penalty_TuStatus_Translated_ToopTip, penalty.Malus);
				default:
					return null;
			}
		}

		private static readonly IDictionary<PenaltyType, Image> _penaltyImages = new Dictionary<PenaltyType, Image>();

		/// <summary>
		/// Caches by penalty type, including null results for types CreatePenaltyImage does not
		/// map, so each type is resolved only once.
		/// </summary>
		public static Image GetPenaltyImage(AppliedPenalty penalty)
		{
			PenaltyType type = penalty.Type;
			Image image;
			if (!_penaltyImages.TryGetValue(type, out image))
			{
				image = CreatePenaltyImage(type);
				_penaltyImages[type] = image;
			}

			return image;
		}

		/// <summary>
		/// Several types share one image: both tag-related types use the formatting image, and
		/// every TU status type uses the same status image.
		/// </summary>
		public static Image CreatePenaltyImage(PenaltyType penaltyType)
		{
			switch (penaltyType)
			{
				case PenaltyType.FilterPenalty:
					return ImageResources.Penalty_Filter;
				case PenaltyType.MemoryTagsDeleted:
					return ImageResources.Penalty_Formatting;
				case PenaltyType.ProviderPenalty:
					return ImageResources.Penalty_Provider;
				case PenaltyType.TagMismatch:
					return ImageResources.Penalty_Formatting;
				case PenaltyType.MultipleTranslations:
					return ImageResources.Penalty_MultipleTranslations;
				case PenaltyType.AutoLocalization:
					return ImageResources.Penalty_AutoLocalization;
				case PenaltyType.TextReplacement:
					return ImageResources.Penalty_TextReplacement;
				case PenaltyType.Alignment:
					return ImageResources.Penalty_Alignment;
				case PenaltyType.TuStatusNotTranslated:
				case PenaltyType.TuStatusDraft:
				case PenaltyType.TuStatusTranslated:
				case PenaltyType.TuStatusTranslationRejected:
				case PenaltyType.TuStatusTranslationApproved:
				case PenaltyType.TuStatusSignOffRejected:
				case PenaltyType.TuStatusSignedOff:
					return ImageResources.Penalty_TuStatus;
				default:
					return null;
			}
		}

		#endregion

		/// <summary>
		/// Expects a two-part dotted scheme whose second part is the real protocol. A scheme with
		/// any other number of parts gives null.
		/// </summary>
		public static Uri ExtractServerUri(Uri tm)
		{
			var schemeParts = tm.Scheme.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
			if (schemeParts.Length == 2)
			{
				var path = !string.IsNullOrWhiteSpace(tm.Query) ? tm.AbsolutePath : string.Join("", tm.Segments, 0, tm.Segments.Length - 1);
				var uriBuilder = new UriBuilder(schemeParts[1], tm.Host, tm.Port, path);
				return uriBuilder.Uri;
			}

			return null;
		}
	}
}
