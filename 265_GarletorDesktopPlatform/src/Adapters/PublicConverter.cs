/*
 * Holds the conversion helpers the adapters share between the external plug-in API and internal
 * platform types. Enum mappings translate value by value and throw NotSupportedException for
 * anything unmapped. Icons come from manifest resources with a fallback, and ribbon group flags
 * expand into one location per tab. Command-line definitions and arguments are copied field by
 * field in either direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using MideLix.API;
using MideLix.API.UI;
using MideLix.API.UI.Action;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandLine;
using CtxSiteType = Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType;
using RibbonGroupLocation = Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation;

namespace Garletor.Desktop.Platform.Adapters
{
    internal static class PublicConverter
    {
        /// <summary>
        /// Loads an icon from an embedded resource of the given assembly. Any exception while
        /// opening or decoding the resource, such as one caused by a missing resource name, is
        /// swallowed, and the shared plug-in icon is returned instead, so callers get the fallback
        /// rather than an exception.
        /// </summary>
        public static Icon IconFromStream(Assembly assembly, string fullyQualifiedResourceName)
        {
            try
            {
                // The stream is disposed once the Icon has been constructed from it.
                using (var stream = assembly.GetManifestResourceStream(fullyQualifiedResourceName))
                {
                    return new Icon(stream);
                }
            }
            catch (Exception)
            {
                return ImageResources.Plugin;
            }
        }

        /// <summary>
        /// Maps each of the four external sizes to the internal value of the same name; anything
        /// else throws.
        /// </summary>
        public static Garletor.Platform.Interfaces.CommandBars.ActionSize InternalActionSize(ActionSize size)
        {
            Garletor.Platform.Interfaces.CommandBars.ActionSize convertedSize;
            switch (size)
            {
                case ActionSize.ButtonAndText:
                    convertedSize = Garletor.Platform.Interfaces.CommandBars.ActionSize.ButtonAndText;
                    break;
                case ActionSize.Icon:
                    convertedSize = Garletor.Platform.Interfaces.CommandBars.ActionSize.Icon;
                    break;
                case ActionSize.Text:
                    convertedSize = Garletor.Platform.Interfaces.CommandBars.ActionSize.Text;
                    break;
                case ActionSize.Large:
                    convertedSize = Garletor.Platform.Interfaces.CommandBars.ActionSize.Large;
                    break;
                default:
                    throw new NotSupportedException();
            }

            return convertedSize;
        }

        /// <summary>
        /// Uses the same target site mapping as the adapters, with FileType becoming FileFormat;
        /// unmapped values throw NotSupportedException.
        /// </summary>
        public static CtxSiteType InternalTargetSite(TargetSiteType targetSiteType)
        {
            CtxSiteType convertedSite;
            switch (targetSiteType)
            {
                case TargetSiteType.UiControl:
                    convertedSite = CtxSiteType.UiControl;
                    break;
                case TargetSiteType.General:
                    convertedSite = CtxSiteType.General;
                    break;
                case TargetSiteType.FileType:
                    convertedSite = CtxSiteType.FileFormat;
                    break;
                default:
                    throw new NotSupportedException();
            }

            return convertedSite;
        }

        /// <summary>
        /// Tests every defined RibbonTabs value against the group's Locations flags, and each match
        /// yields one location for that tab. For example, Locations set to Home and Review gives
        /// two entries, with paths from TabNameFromEnum and the group's display name as instance
        /// name.
        /// </summary>
        public static List<RibbonGroupLocation> ToInternalRibbonGroupLocations(IRibbonGroup group)
        {
            var ribbonLocations = new List<RibbonGroupLocation>();
            foreach (RibbonTabs tab in Enum.GetValues(typeof(RibbonTabs)))
            {
                if (group.Locations.HasFlag(tab))
                {
                    // Each location is marked as a custom, available item with a dynamic
                    // integration location and InsertAfter set to "*".
                    var pg = new RibbonGroupLocation
                    {
                        Path = TabNameFromEnum(tab),
                        InstanceAvailable = true,
                        InstanceName = group.DisplayName,
                        IsCustomItem = true,
                        IntegrationLocation = new DynamicLocation(),
                        InsertAfter = "*"
                    };
                    ribbonLocations.Add(pg);
                }               
            }
           
            return ribbonLocations;
        }

        /// <summary>
        /// Copies each field of an external definition into a new internal one; the method below
        /// does the same in the other direction.
        /// </summary>
        public static CommandLineArgumentDefinition CommandLineArgumentDefinitionFromExternal(MideLix.API.CommandLine.CommandLineArgumentDefinition external)
        {
            return new CommandLineArgumentDefinition
            {
                Name = external.Name,
                Description = external.Description,
                MinValues = external.MinValues,
                MaxValues = external.MaxValues,
                Required = external.Required,
                Aliases = external.Aliases,
                SampleValues = external.SampleValues
            };
        }
        public static MideLix.API.CommandLine.CommandLineArgumentDefinition CommandLineArgumentDefinitionFromInternal(CommandLineArgumentDefinition def)
        {
            return new MideLix.API.CommandLine.CommandLineArgumentDefinition
            {
                Name = def.Name,
                Description = def.Description,
                MinValues = def.MinValues,
                MaxValues = def.MaxValues,
                Required = def.Required,
                Aliases = def.Aliases,
                SampleValues = def.SampleValues
            };
        }
        /// <summary>
        /// Builds a new external argument collection with one entry per internal argument, in
        /// enumeration order, converting each definition and passing its Values through.
        /// </summary>
        public static MideLix.API.CommandLine.CommandLineArguments CommandLineArgumentsFromInternal(Garletor.Platform.Interfaces.CommandLine.CommandLineArguments args)
        {
            var rc = new MideLix.API.CommandLine.CommandLineArguments();
            foreach (var arg in args)
            {
                var def = CommandLineArgumentDefinitionFromInternal(arg.Definition);
                rc.Add(new MideLix.API.CommandLine.CommandLineArgument { Definition = def, Values = arg.Values});

            }

            return rc;
        }
       

        /// <summary>
        /// Returns the internal ribbon tab id for a single tab value; any value not listed throws
        /// NotSupportedException naming that value.
        /// </summary>
        private static string TabNameFromEnum(RibbonTabs tabs)
        {
            switch (tabs)
            {
                case RibbonTabs.Home:
                    return "TranslationStudio.HomeRibbon";
                case RibbonTabs.View:
                    return "viewRibbon";
                case RibbonTabs.Addins:
                    return "AddinsRibbonTab";
                case RibbonTabs.Help:
                    return "helpRibbon";
                case RibbonTabs.Review:
                    return "ReviewRibbon";
                case RibbonTabs.EditorAdvanced:
                    return "EditorAdvancedRibbon";
                default:
                    throw new NotSupportedException($"Unknown tab target {tabs}");
            }
        }
    }
}
