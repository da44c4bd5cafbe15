/*
 * Holds the string identifiers used as keys for the tag verifier and its settings group.
 */
using System;

namespace Garletor.Verification.TagVerifier
{
	internal static class SettingsConstants
	{
		public const String TagVerifierSettingsGroupId = "SettingsTagVerifier";
		public const String TagVerifierSettingsId = "TagVerifier_Settings";
		public const String TagVerifierId = "TagVerifier";
	}
}
