/*
 * Disposable source of successive strings, with an end check and byte progress.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
	public interface IStringFeeder : IDisposable
	{
		void Initialize();
		string FeedString();
		bool EOF();
		byte Progress();
	}
}
