/*
 * Marks a class with the name of the licensed feature it belongs to; only classes can carry it.
 */
using System;

namespace Garletor.Desktop.Platform
{
	[AttributeUsage(AttributeTargets.Class)]
	public class LicensedFeatureAttribute : Attribute
	{
		public LicensedFeatureAttribute(string feature)
		{
			Feature = feature;
		}

		public string Feature { get; private set; }
	}
}
