/*
 * Holds a late-bound PowerPoint master object along with its interop Type, which is looked up by
 * name; a null object is rejected.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerPointInterop
{
	/// <summary>
	/// Represents the slide master object.
	/// </summary>
	public class Master
	{
		Type __Master;
		private object __master;

		public Master(object master)
		{
			if (master == null)
			{
				throw new ArgumentNullException();
			}
			__Master = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Master");
			__master = master;
		}
	}
}
