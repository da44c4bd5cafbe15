using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Tells why an entry of a cascade was passed over or gave no results: what happened, and the
	/// exception when the provider threw one.
	/// </summary>
	public class CascadeMessage
	{
		public CascadeMessage(CascadeEntry entry, CascadeMessageCode code, Exception exception)
		{
			Entry = entry;
			Code = code;
			Exception = exception;
		}

		public CascadeEntry Entry { get; }

		public CascadeMessageCode Code { get; }

		/// <summary>
		/// Null unless the code is <see cref="CascadeMessageCode.TranslationProviderThrewException"/>.
		/// </summary>
		public Exception Exception { get; }
	}
}
