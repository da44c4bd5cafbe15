using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.BeGlobalCommunity.Api;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
	/// <summary>
	/// What the provider sends to the service and asks of it.
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// The segments as a TMX document (UTF-8) of units with a source only, in order, for a
		/// translation job; <paramref name="plainText"/> leaves their tags out.
		/// </summary>
		public static byte[] GetTMXData(IList<Segment> segments, bool plainText)
		{
			MemoryStream tmx = new MemoryStream();
			using (TMXWriter writer = new TMXWriter(new StreamWriter(tmx, new UTF8Encoding(false))))
			{
				writer.Emit(new TMXStartOfInputEvent(segments.FirstOrDefault()?.Culture.Name, null));
				foreach (Segment segment in segments)
				{
					Segment source = segment.Duplicate();
					if (plainText)
						source.Elements.RemoveAll(e => e is Tag);
					writer.Emit(new TUEvent(new TranslationUnit(source, null)));
				}
				writer.Emit(new EndOfInputEvent());
			}
			return tmx.ToArray();
		}

		/// <summary>
		/// Asks the service for the user's account and says in words whether it can be used: not
		/// registered (no user, or not active), not validated (e-mail not confirmed), good, or why the
		/// service could not be asked.
		/// </summary>
		public static string TestConnection(RestApi restApi, string userId)
		{
			if (string.IsNullOrEmpty(userId))
				return StringResources.BeGlobal_UserNotRegistered;
			try
			{
				user_type user = restApi.GetUserDetails();
				if (user == null || !IsSet(user.active))
					return StringResources.BeGlobal_UserNotRegistered;
				if (!IsSet(user.confirmed))
					return StringResources.BeGlobal_UserNotValidated;
				return StringResources.ConnectionTest_AllGood;
			}
			catch (BeGlobalUnavailableException)
			{
				return StringResources.ConnectionTest_NoConnection;
			}
			catch (Exception)
			{
				return StringResources.ConnectionTest_GeneralException;
			}
		}

		private static bool IsSet(string flag)
		{
			return string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase) || flag == "1";
		}
	}
}
