// Stand-in for Infragistics' Infragistics.UltraChart.Core attributes and cache levels: how a property is
// written out by a web designer, its localized description key, and how much of the chart a change redraws.
using System;
using System.ComponentModel;

namespace Infragistics.UltraChart.Core
{
	public enum PersistenceMode { Attribute, InnerProperty, InnerDefaultProperty, EncodedInnerDefaultProperty }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class PersistenceModeAttribute : Attribute
	{
		public PersistenceModeAttribute(PersistenceMode mode)
		{
			Mode = mode;
		}

		public PersistenceMode Mode { get; }
	}

	/// <summary>A description looked up by its resource key.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key)
		{
			Key = key;
		}

		public string Key { get; }
	}

	/// <summary>How much of the chart's cached drawing a change invalidates.</summary>
	public enum CacheLevel { NoCache, LayerLevelCache, ChartLevelCache }
}
