/*
 * Supplies the fail criteria units as lower-case display names, building a new list on each
 * access. It also supplies the default unit "points" in the same lower-case form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    public static class Helpers
    {
        public static List<FailCriteriaDisplayItem> FailCriteriaUnits =>
            Enum.GetValues(typeof(FailCriteriaUnit)).Cast<FailCriteriaUnit>()
                .Select(e => new FailCriteriaDisplayItem { DisplayName = e.ToString().ToLower() }).ToList();

        public static string DefaultFailCriteriaUnit => FailCriteriaUnit.Points.ToString().ToLower();
    }
}
