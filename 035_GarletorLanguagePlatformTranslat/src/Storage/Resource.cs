using System;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A stored language resource (abbreviations, variables, segmentation rules...) for a language.
	/// </summary>
	internal class Resource
	{
		public Resource(int id, Guid guid, LanguageResourceType type, string language, byte[] data)
		{
			Id = id;
			Guid = guid;
			Type = type;
			Language = language;
			Data = data;
		}

		public int Id { get; set; }

		public Guid Guid { get; set; }

		public LanguageResourceType Type { get; set; }

		public string Language { get; set; }

		public byte[] Data { get; set; }
	}
}
