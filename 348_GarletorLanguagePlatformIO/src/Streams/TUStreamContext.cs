using System.Globalization;

namespace Garletor.LanguagePlatform.IO.Streams
{
	/// <summary>
	/// The language direction a stream is read in: which of a unit's variants is its source and which
	/// its target. The invariant culture on a side means "whatever the stream gives": the source is the
	/// stream's declared source language, the target the first other variant.
	/// </summary>
	public class TUStreamContext
	{
		public TUStreamContext(CultureInfo sourceCulture, CultureInfo targetCulture)
		{
			SourceCulture = sourceCulture ?? CultureInfo.InvariantCulture;
			TargetCulture = targetCulture ?? CultureInfo.InvariantCulture;
		}

		public CultureInfo SourceCulture { get; }

		public CultureInfo TargetCulture { get; }
	}
}
