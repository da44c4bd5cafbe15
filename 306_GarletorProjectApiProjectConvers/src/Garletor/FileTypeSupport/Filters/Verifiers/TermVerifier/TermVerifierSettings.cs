/*
 * Exposes fifteen term verifier settings as typed Setting objects of a settings group, each
 * fetched by its string id through GetSetting, while GetDefaultValue maps the same ids to their
 * default values and hands any other id to the base class. The XML root name matches the group
 * name that the term verifier converter reads as the 2009 SP3 form.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier
{
	/// <summary>
	/// XmlSerializer writes the root as TermVerifierSettings with no namespace, and IsNullable
	/// false means no nil root is emitted.
	/// </summary>
	[XmlRoot("TermVerifierSettings", Namespace = "", IsNullable = false)]
	public class TermVerifierSettings : SettingsGroup
	{
		#region ~

		/// <summary>
		/// These strings are the stored setting ids; each property and its GetDefaultValue case
		/// must use the same constant, and renaming one changes which stored value is read.
		/// </summary>
		private const string ForbiddenDefValuesSetting = "ForbiddenDefValues";
		private const string CheckForbiddenSetting = "CheckForbidden";
		private const string CheckNonUsageSetting = "CheckNonUsage";
		private const string CheckWithoutTargetSetting = "CheckWithoutTarget";
		private const string SearchDepthSetting = "SearchDepth";
		private const string MinimumMatchSetting = "MinimumMatch";
		private const string ExcludePerfectMatchSetting = "ExcludePerfectMatch";
		private const string IgnoreLockedContentSetting = "IgnoreLockedContent";
		private const string ExcludeExactMatchSetting = "ExcludeExactMatch";
		private const string ExcludeFuzzyMatchSetting = "ExcludeFuzzyMatch";
		private const string FuzzyValueSetting = "FuzzyValue";
		private const string SeverityForbiddenSetting = "SeverityForbidden";
		private const string SeverityNonUsageSetting = "SeverityNonUsage";
		private const string SeverityNoTargetSetting = "SeverityNoTarget";
		private const string EnabledSetting = "Enabled";

		#endregion

		#region ~

		/// <summary>
		/// Returns the Setting wrapper, not the list itself; callers read or replace the list
		/// through Value, as the converter does.
		/// </summary>
		public Setting<List<ForbiddenDefinition>> ForbiddenDefValues
		{
			get { return GetSetting<List<ForbiddenDefinition>>(ForbiddenDefValuesSetting); }
		}

		public Setting<bool> CheckForbidden
		{
			get { return GetSetting<bool>(CheckForbiddenSetting); }
		}

		public Setting<bool> CheckNonUsage
		{
			get { return GetSetting<bool>(CheckNonUsageSetting); }
		}

		public Setting<bool> CheckWithoutTarget
		{
			get { return GetSetting<bool>(CheckWithoutTargetSetting); }
		}

		public Setting<int> SearchDepth
		{
			get { return GetSetting<int>(SearchDepthSetting); }
		}

		public Setting<int> MinimumMatch
		{
			get { return GetSetting<int>(MinimumMatchSetting); }
		}

		public Setting<bool> ExcludePerfectMatch
		{
			get { return GetSetting<bool>(ExcludePerfectMatchSetting); }
		}

		public Setting<bool> ExcludeExactMatch
		{
			get { return GetSetting<bool>(ExcludeExactMatchSetting); }
		}

		public Setting<bool> ExcludeFuzzyMatch
		{
			get { return GetSetting<bool>(ExcludeFuzzyMatchSetting); }
		}

		public Setting<bool> IgnoreLockedContent
		{
			get { return GetSetting<bool>(IgnoreLockedContentSetting); }
		}

		public Setting<int> FuzzyValue
		{
			get { return GetSetting<int>(FuzzyValueSetting); }
		}

		public Setting<int> SeverityForbidden
		{
			get { return GetSetting<int>(SeverityForbiddenSetting); }
		}

		public Setting<int> SeverityNonUsage
		{
			get { return GetSetting<int>(SeverityNonUsageSetting); }
		}

		public Setting<int> SeverityNoTarget
		{
			get { return GetSetting<int>(SeverityNoTargetSetting); }
		}

		public Setting<bool> Enabled
		{
			get { return GetSetting<bool>(EnabledSetting); }
		}

		/// <summary>
		/// Example: GetDefaultValue("MinimumMatch") returns 70 and GetDefaultValue("FuzzyValue")
		/// returns 99; an id outside this switch goes to base.GetDefaultValue.
		/// </summary>
		protected override object GetDefaultValue(string settingId)
		{
			switch (settingId)
			{
				case ForbiddenDefValuesSetting:
					// Each call builds a new empty list, so separate defaults never share one
					// instance.
					return new List<ForbiddenDefinition>();
				case CheckForbiddenSetting:
					return false;
				case CheckNonUsageSetting:
					return false;
				case CheckWithoutTargetSetting:
					return false;
				case SearchDepthSetting:
					return 200;
				case MinimumMatchSetting:
					return 70;
				case ExcludePerfectMatchSetting:
					return false;
				case ExcludeExactMatchSetting:
					return false;
				case ExcludeFuzzyMatchSetting:
					return false;
				case IgnoreLockedContentSetting:
					// IgnoreLockedContent is the only boolean here that defaults to true.
					return true;
				case FuzzyValueSetting:
					return 99;
				case SeverityForbiddenSetting:
					return 0;
				case SeverityNonUsageSetting:
					return 1;
				case SeverityNoTargetSetting:
					return 2;
				case EnabledSetting:
					return false;
				default:
					return base.GetDefaultValue(settingId);
			}
		}

		#endregion
	}
}
