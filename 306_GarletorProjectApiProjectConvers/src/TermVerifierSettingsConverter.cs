/*
 * Moves term verifier settings between two groups of a settings bundle: the 2009 SP3 group, read
 * and written through the typed TermVerifierSettings class, and the 2011 form held by
 * SettingsTerminologyVerifier. Each direction returns early when its source group is absent,
 * copies the same fourteen scalar settings plus the forbidden definition list, and removes the
 * source group last. The using aliases bind the unqualified ForbiddenDefinition and
 * TermVerifierSettings names to the 2009 SP3 types, so the 2011 ForbiddenDefinition is written
 * fully qualified.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.TermVerifier;
using ForbiddenDefinition = Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier.ForbiddenDefinition;
using TermVerifierSettings = Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier.TermVerifierSettings;

namespace Garletor.ProjectApi.ProjectConversion
{
	internal static class TermVerifierSettingsConverter
	{
		private const string SettingsGroupName2009SP3 = "TermVerifierSettings";
		private const string SettingsGroupName2011 = "SettingsTermVerifier";

		public static void Convert2009Sp3To2011(ISettingsBundle settingsBundle)
		{
			// Without a 2009 SP3 group the bundle is left untouched; after a conversion that group
			// is gone, so a second call also returns here.
			if (!settingsBundle.ContainsSettingsGroup(SettingsGroupName2009SP3))
			{
				return;
			}

			var settingsGroup2009Sp3 = settingsBundle.GetSettingsGroup<TermVerifierSettings>(SettingsGroupName2009SP3);

			var settings2011 = new SettingsTerminologyVerifier();
			settings2011.CheckForbidden = settingsGroup2009Sp3.CheckForbidden.Value;
			settings2011.CheckNonUsage = settingsGroup2009Sp3.CheckNonUsage.Value;
			settings2011.CheckWithoutTarget = settingsGroup2009Sp3.CheckWithoutTarget.Value;
			settings2011.Enabled = settingsGroup2009Sp3.Enabled.Value;
			settings2011.ExcludeExactMatch = settingsGroup2009Sp3.ExcludeExactMatch.Value;
			settings2011.ExcludeFuzzyMatch = settingsGroup2009Sp3.ExcludeFuzzyMatch.Value;
			settings2011.ExcludePerfectMatch = settingsGroup2009Sp3.ExcludePerfectMatch.Value;
			settings2011.FuzzyValue = settingsGroup2009Sp3.FuzzyValue.Value;
			settings2011.IgnoreLockedContent = settingsGroup2009Sp3.IgnoreLockedContent.Value;
			settings2011.MinimumMatch = settingsGroup2009Sp3.MinimumMatch.Value;
			settings2011.SearchDepth = settingsGroup2009Sp3.SearchDepth.Value;
			settings2011.SeverityForbidden = settingsGroup2009Sp3.SeverityForbidden.Value;
			settings2011.SeverityNonUsage = settingsGroup2009Sp3.SeverityNonUsage.Value;
			settings2011.SeverityNoTarget = settingsGroup2009Sp3.SeverityNoTarget.Value;

			// Cleared first so that entries the new object may start with do not sit beside the
			// copied ones.
			settings2011.ForbiddenDefValues.Clear();
			foreach (ForbiddenDefinition _ in settingsGroup2009Sp3.ForbiddenDefValues.Value)
			{
				// Each entry is rebuilt as the 2011 type with the same value and name.
				settings2011.ForbiddenDefValues.Add(
					new Garletor.Verification.TermVerifier.ForbiddenDefinition(_.PicklistValue, _.PicklistName));
			}

			// Saving comes before removal, so if the save throws, the 2009 SP3 group is still in
			// the bundle.
			settings2011.SaveToSettingsBundle(settingsBundle, null);
			settingsBundle.RemoveSettingsGroup(SettingsGroupName2009SP3);
		}

		public static void Convert2011To2009Sp3(ISettingsBundle settingsBundle)
		{
			if (!settingsBundle.ContainsSettingsGroup(SettingsGroupName2011))
			{
				return;
			}

			var settings2011 = new SettingsTerminologyVerifier();
			settings2011.PopulateFromSettingsBundle(settingsBundle, null);

			// All fifteen settings of this group are overwritten below, so anything it held for
			// these ids is replaced.
			var settingsGroup2009Sp3 = settingsBundle.GetSettingsGroup<TermVerifierSettings>(SettingsGroupName2009SP3);

			settingsGroup2009Sp3.CheckForbidden.Value = settings2011.CheckForbidden;
			settingsGroup2009Sp3.CheckNonUsage.Value = settings2011.CheckNonUsage;
			settingsGroup2009Sp3.CheckWithoutTarget.Value = settings2011.CheckWithoutTarget;
			settingsGroup2009Sp3.Enabled.Value = settings2011.Enabled;
			settingsGroup2009Sp3.ExcludeExactMatch.Value = settings2011.ExcludeExactMatch;
			settingsGroup2009Sp3.ExcludeFuzzyMatch.Value = settings2011.ExcludeFuzzyMatch;
			settingsGroup2009Sp3.ExcludePerfectMatch.Value = settings2011.ExcludePerfectMatch;
			settingsGroup2009Sp3.FuzzyValue.Value = settings2011.FuzzyValue;
			settingsGroup2009Sp3.IgnoreLockedContent.Value = settings2011.IgnoreLockedContent;
			settingsGroup2009Sp3.MinimumMatch.Value = settings2011.MinimumMatch;
			settingsGroup2009Sp3.SearchDepth.Value = settings2011.SearchDepth;
			settingsGroup2009Sp3.SeverityForbidden.Value = settings2011.SeverityForbidden;
			settingsGroup2009Sp3.SeverityNonUsage.Value = settings2011.SeverityNonUsage;
			settingsGroup2009Sp3.SeverityNoTarget.Value = settings2011.SeverityNoTarget;

			// A new list is built and assigned whole through Value rather than adding to the list
			// the setting already holds.
			var forbiddenDefinitions = new List<ForbiddenDefinition>();
			foreach (Garletor.Verification.TermVerifier.ForbiddenDefinition _ in settings2011.ForbiddenDefValues)
			{
				forbiddenDefinitions.Add(new ForbiddenDefinition(_.PicklistValue, _.PicklistName));
			}

			settingsGroup2009Sp3.ForbiddenDefValues.Value = forbiddenDefinitions;
			settingsBundle.RemoveSettingsGroup(SettingsGroupName2011);
		}
	}
}
