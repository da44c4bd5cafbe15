/*
 * Holds a source and target culture as CultureInfo objects. Only the two culture names are data
 * members, so serialization writes the names, and deserialization rebuilds the cultures through
 * the name setters. Either culture may be null, and null flows through every constructor,
 * comparison and name.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A source and target culture.
	/// </summary>
	[DataContract]
	public class LanguagePair
	{
		private CultureInfo _source;
		private CultureInfo _target;

		public LanguagePair()
		{
		}

		public LanguagePair(CultureInfo sourceCulture, CultureInfo targetCulture)
		{
			_source = sourceCulture;
			_target = targetCulture;
		}

		public LanguagePair(CultureCode sourceCulture, CultureCode targetCulture)
			: this(ToCulture(sourceCulture), ToCulture(targetCulture))
		{
		}

		public LanguagePair(string sourceCultureName, string targetCultureName)
			: this(ToCulture(sourceCultureName), ToCulture(targetCultureName))
		{
		}

		public LanguagePair(LanguagePair other)
			: this(other.SourceCulture, other.TargetCulture)
		{
		}

		private static CultureInfo ToCulture(CultureCode code)
		{
			return code == null ? null : (CultureInfo)code;
		}

		/// <summary>
		/// A null name gives a null culture, while a name no culture has throws
		/// CultureNotFoundException from CultureInfo.GetCultureInfo.
		/// </summary>
		private static CultureInfo ToCulture(string name)
		{
			return name == null ? null : CultureInfo.GetCultureInfo(name);
		}

		public CultureInfo SourceCulture
		{
			get { return _source; }
			set { _source = value; }
		}

		public CultureInfo TargetCulture
		{
			get { return _target; }
			set { _target = value; }
		}

		[DataMember]
		public string SourceCultureName
		{
			get { return _source?.Name; }
			set { _source = ToCulture(value); }
		}

		[DataMember]
		public string TargetCultureName
		{
			get { return _target?.Name; }
			set { _target = ToCulture(value); }
		}

		public CultureCode SourceCultureCode => _source == null ? null : new CultureCode(_source);

		public CultureCode TargetCultureCode => _target == null ? null : new CultureCode(_target);

		/// <summary>
		/// Whether the pair is set: both cultures are there.
		/// </summary>
		public bool IsValid => _source != null && _target != null;

		/// <summary>
		/// Whether both languages of the other pair are compatible with this pair's (see
		/// <see cref="CultureInfoExtensions.AreCompatible"/>).
		/// </summary>
		public bool IsCompatible(LanguagePair other)
		{
			// AreCompatible returns false when either culture is null, so a pair missing a culture
			// is never compatible, not even with itself.
			return other != null && _source.AreCompatible(other._source) && _target.AreCompatible(other._target);
		}

		/// <summary>
		/// The reversed pair, target to source.
		/// </summary>
		public LanguagePair GetReversedPair()
		{
			// The reversed pair shares this pair's CultureInfo instances.
			return new LanguagePair(_target, _source);
		}

		public override bool Equals(object obj)
		{
			LanguagePair other = obj as LanguagePair;
			return other != null && Equals(other._source, _source) && Equals(other._target, _target);
		}

		public override int GetHashCode()
		{
			// Multiplication binds before XOR, so this is (source * 31) ^ target. Swapping the
			// cultures usually changes the hash, matching Equals, which treats en-US->de-DE and
			// de-DE->en-US as different.
			return (_source == null ? 0 : _source.GetHashCode()) * 31 ^ (_target == null ? 0 : _target.GetHashCode());
		}

		public override string ToString()
		{
			// A missing culture's name is null and concatenates as empty, giving "en-US->" for a
			// pair without a target.
			return SourceCultureName + "->" + TargetCultureName;
		}
	}
}
