using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Identifies a stored object (a translation memory, a translation unit, a field...) by its
	/// numeric id in its storage and its globally unique id.
	/// </summary>
	[DataContract]
	public class PersistentObjectToken
	{
		public PersistentObjectToken()
		{
		}

		public PersistentObjectToken(int id, Guid guid)
		{
			Id = id;
			Guid = guid;
		}

		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public Guid Guid { get; set; }

		public override bool Equals(object obj)
		{
			PersistentObjectToken other = obj as PersistentObjectToken;
			if (other == null)
				return false;
			// Two tokens with a guid are the same object when the guids are; without one, the ids decide.
			if (Guid != Guid.Empty && other.Guid != Guid.Empty)
				return Guid == other.Guid;
			return Id == other.Id;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		public override string ToString()
		{
			return Id.ToString(CultureInfo.InvariantCulture) + (Guid == Guid.Empty ? string.Empty : " (" + Guid + ")");
		}
	}
}
