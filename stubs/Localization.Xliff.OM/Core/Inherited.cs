// Part of the stand-in for the XLIFF 2.0 object model: a value an element may set itself or take from its parent
// (translate, canResegment, srcDir, trgDir). Only a value the element sets itself is written.
namespace Localization.Xliff.OM.Core
{
	internal sealed class Inherited<T> where T : struct
	{
		public Inherited(T defaultValue)
		{
			FromParent = defaultValue;
		}

		/// <summary>
		/// The element's own value; null when it takes its parent's.
		/// </summary>
		public T? Own { get; set; }

		public T FromParent { get; set; }

		public T Value => Own ?? FromParent;
	}
}
