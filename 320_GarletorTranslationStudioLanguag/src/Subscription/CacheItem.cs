/*
 * Pairs a value of any type with the time it expires.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	public class CacheItem<T>
	{
		public T Item { get; set; }
		public DateTime Expiration { get; set; }
	}
}
