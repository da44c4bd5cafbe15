using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// The alignment data to store for one unit.
	/// </summary>
	internal class TuAlignmentDataInternal
	{
		public PersistentObjectToken tuId;
		public byte[] alignmentData;
		public DateTime? alignModelDate;
		public DateTime insertDate;
		public List<long> hashes = new List<long>();
	}
}
