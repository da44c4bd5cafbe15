/*
 * Holds one stored picklist value: its numeric id, its Guid and its text, all settable after
 * construction.
 */
using System;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A stored picklist value.
	/// </summary>
	internal class PickValue
	{
		public PickValue(int id, Guid guid, string value)
		{
			Id = id;
			Guid = guid;
			Value = value;
		}

		public int Id { get; set; }

		public Guid Guid { get; set; }

		public string Value { get; set; }
	}
}
