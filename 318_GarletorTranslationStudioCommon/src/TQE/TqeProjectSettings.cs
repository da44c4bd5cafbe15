/*
 * Stores TQE color bands per system as a settings group and reshapes them for display. Locked and
 * Systems are read through GetSetting by their string ids. UISystems uses the stored Systems map
 * when it holds at least one entry, and otherwise uses built-in bands for two systems.
 * GroupUISystemsByColor regroups that system-to-bands map into one AgreggateTqeCategory per label,
 * each listing the range every system gives that label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.TranslationStudio.Common.TQE
{
    public class TqeProjectSettings : SettingsGroup
    {
        /// <summary>
        /// String ids passed to GetSetting for the Locked and Systems settings below.
        /// </summary>
        internal const string LockedSettingId = "Locked";
        internal const string SystemSettingId = "Systems";

        /// <summary>
        /// System keys of the default bands; TQESystemToFriendlyNameConverter maps these same
        /// strings to display names.
        /// </summary>
        internal const string DrarovexSmartReviewLabel = "drarovex-smartreview";
        internal const string LwQeLabel = "lw-qe";

        public Setting<Dictionary<string, bool>> Locked => GetSetting<Dictionary<string, bool>>(LockedSettingId);

        public Setting<Dictionary<string, ObservableList<ColorCategory>>> Systems =>
            GetSetting<Dictionary<string, ObservableList<ColorCategory>>>(SystemSettingId);

        /// <summary>
        /// Lazy builds the default map once, on first use, and every later read returns that same
        /// instance, so changing a list taken from DefaultUIProjectSystems or UISystems changes the
        /// defaults for every settings object.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ObservableList<ColorCategory>>> LazyDefaultUIProjectSystems =
            new Lazy<Dictionary<string, ObservableList<ColorCategory>>>(() =>
                new Dictionary<string, ObservableList<ColorCategory>>
                {
                    {
                        DrarovexSmartReviewLabel, new ObservableList<ColorCategory>
                        {
                            new ColorCategory
                            {
                                // Smart-review bands: red 0–70, amber 71–90, green 91–100,
                                // contiguous and without overlap across 0–100.
                                ColorHex = "#FF0000",
                                Label = "red",
                                MaxValue = 70,
                                MinValue = 0
                            },
                            new ColorCategory
                            {
                                ColorHex = "#FFBF00",
                                Label = "amber",
                                MaxValue = 90,
                                MinValue = 71
                            },
                            new ColorCategory
                            {
                                ColorHex = "#008000",
                                Label = "green",
                                MaxValue = 100,
                                MinValue = 91
                            }
                        }
                    },
                    {
                        LwQeLabel, new ObservableList<ColorCategory>
                        {
                            new ColorCategory
                            {
                                // lw-qe splits 0–100 into thirds: red 0–33, amber 34–66, green
                                // 67–100.
                                ColorHex = "#FF0000",
                                Label = "red",
                                MaxValue = 33,
                                MinValue = 0
                            },
                            new ColorCategory
                            {
                                ColorHex = "#FFBF00",
                                Label = "amber",
                                MaxValue = 66,
                                MinValue = 34
                            },
                            new ColorCategory
                            {
                                ColorHex = "#008000",
                                Label = "green",
                                MaxValue = 100,
                                MinValue = 67
                            }
                        }
                    }
                });

        public static Dictionary<string, ObservableList<ColorCategory>> DefaultUIProjectSystems => LazyDefaultUIProjectSystems.Value;

        /// <summary>
        /// A null or empty stored map counts as no systems, so a project with an empty map shows
        /// the defaults and not an empty list.
        /// </summary>
        public Dictionary<string, ObservableList<ColorCategory>> UISystems
            => HasSystems() ? Systems.Value : DefaultUIProjectSystems;

        /// <summary>
        /// With the defaults this yields three categories in the order red, amber, green, e.g. red
        /// with {drarovex-smartreview: 0–70, lw-qe: 0–33}.
        /// </summary>
        public List<AgreggateTqeCategory> GroupUISystemsByColor()
        {
            return GroupByColor(UISystems);
        }

        internal bool HasSystems()
        {
            return Systems.Value != null && Systems.Value.Any();
        }

        // Group from
        // "Systems": {
        //     "drarovex-smartreview": [
        //     {
        //         "Label": "red",
        //         "ColorHex": "#FF0000",
        //         "MinValue": 0,
        //         "MaxValue": 70
        //     },
        //     {
        //         "Label": "amber",
        //         "ColorHex": "#FFBF00",
        //         "MinValue": 71,
        //         "MaxValue": 90
        //     },
        //     {
        //         "Label": "green",
        //         "ColorHex": "#008000",
        //         "MinValue": 91,
        //         "MaxValue": 100
        //     }
        // ]
        // }
        //
        // To
        // [
        //      { Label = "red",
        //      ColorHex = "#FF0000",
        //      Systems = [
        //                  {"drarovex-smartreview", {min: 0, max: 70}},
        //                ]
        //      }
        // ];
        //
        private static List<AgreggateTqeCategory> GroupByColor(
            Dictionary<string, ObservableList<ColorCategory>> systems)
        {
            // Categories are added in the order each label is first met while enumerating systems
            // and their bands.
            var colorCategories = new List<AgreggateTqeCategory>();
            foreach (var system in systems)
            {
                foreach (var systemColor in system.Value)
                {
                    // Any exception for one band drops only that band; the loops carry on with the
                    // rest.
                    try
                    {
                        // Bands merge by case-sensitive Label alone; ColorHex isn't compared, so a
                        // merged category keeps the hex of the first band seen with that label. A
                        // category with a null Label makes this lambda throw.
                        var foundColor =
                            colorCategories.FirstOrDefault(resultColor => resultColor.Label.Equals(systemColor.Label));
                        // A label not seen yet starts a new category holding only this system's
                        // range.
                        if (foundColor == null)
                        {
                            var category = new AgreggateTqeCategory
                            {
                                ColorHex = systemColor.ColorHex,
                                Label = systemColor.Label,
                                Systems = new Dictionary<string, LabelRange>
                                {
                                    {
                                        system.Key, new LabelRange {MinValue = systemColor.MinValue, MaxValue = systemColor.MaxValue}
                                    }
                                }
                            };
                            colorCategories.Add(category);
                        }
                        else
                        {
                            // Dictionary.Add throws when this system already has a range under
                            // this label (two bands with the same label in one system); the catch
                            // then keeps the first range and skips the rest.
                            foundColor.Systems.Add(system.Key, new LabelRange{MinValue = systemColor.MinValue, MaxValue = systemColor.MaxValue});
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }

            return colorCategories;
        }
    }
}
