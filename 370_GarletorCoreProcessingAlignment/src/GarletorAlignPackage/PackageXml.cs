/*
 * Turns a package into the XML alignments entry and back. Write builds a GarletorAlign root
 * holding the format version, a Settings element, and one Alignment element per alignment whose
 * Left and Right children each name a paragraph unit and segment id. A retrofit package also gets
 * a Retrofit element with its bilingual path, project, minimum quality and one Map per reverse
 * mapping. Read fills a given package from such a root, and most missing attributes fall back to
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Alignment.GarletorAlignPackage
{
	/// <summary>
	/// The alignments entry of an alignment or retrofit file: how the package was made, its alignments (the segments of
	/// each named by paragraph unit and segment id) and, for a retrofit package, the bilingual file it belongs to and
	/// the way back from its left segments to that file's segments.
	/// </summary>
	internal static class PackageXml
	{
		/// <summary>
		/// The names of the two entries inside the zip archive: this XML, and the aligned content
		/// as a bilingual file.
		/// </summary>
		public const string AlignmentsEntry = "alignments.xml";
		public const string ContentEntry = "content.sdlxliff";

		public static void Write(GarletorAlignPackage package, Stream stream)
		{
			// A package without settings is written with default values: version 0, the mode's
			// default and empty language and memory attributes.
			AlignmentSettingsInfo info = package.AlignmentSettingsInfo ?? new AlignmentSettingsInfo();
			XElement root = new XElement("GarletorAlign",
				new XAttribute("version", info.Version),
				new XElement("Settings",
					new XAttribute("mode", info.AlignmentMode),
					new XAttribute("left", info.LeftDocumentLanguage ?? string.Empty),
					new XAttribute("right", info.RightDocumentLanguage ?? string.Empty),
					new XAttribute("tm", info.TmPath ?? string.Empty)),
				new XElement("Alignments", package.Alignments.Select(Write)));
			// Only a retrofit package gets the Retrofit part. Each Map links a left segment id
			// (segment) to the bilingual file's segment (pu and id).
			GarletorRetrofitPackage retrofit = package as GarletorRetrofitPackage;
			if (retrofit != null)
			{
				root.Add(new XElement("Retrofit",
					new XAttribute("bilingual", retrofit.BilingualFilePath ?? string.Empty),
					new XAttribute("project", retrofit.ProjectId ?? string.Empty),
					new XAttribute("minimumQuality", retrofit.MinimumAlignmentQuality),
					retrofit.ReverseMapper.Mappings.Select(m => new XElement("Map",
						new XAttribute("segment", m.Key.Id),
						new XAttribute("pu", m.Value.ParagraphUnitId.Id),
						new XAttribute("id", m.Value.SegmentId.Id)))));
			}
			new XDocument(root).Save(stream);
		}

		private static XElement Write(AlignmentData alignment)
		{
			// Enum values are written by name, and Read parses them back by name. Quality names
			// that share a value, such as High and Good, come back as the same value. The stored
			// type is written as it stands, not recomputed from the counts.
			return new XElement("Alignment",
				new XAttribute("confirmed", alignment.Confirmed),
				new XAttribute("quality", alignment.Quality),
				new XAttribute("score", alignment.Score),
				new XAttribute("type", alignment.AlignmentType),
				alignment.LeftIds.Select(id => Write("Left", id)),
				alignment.RightIds.Select(id => Write("Right", id)));
		}

		private static XElement Write(string name, DocumentSegmentId id)
		{
			return new XElement(name, new XAttribute("pu", id.ParagraphUnitId.Id), new XAttribute("id", id.SegmentId.Id));
		}

		/// <summary>
		/// Reads the entry into the package (a <see cref="GarletorRetrofitPackage"/> takes the retrofit part too).
		/// </summary>
		public static void Read(Stream stream, GarletorAlignPackage package)
		{
			// Any root other than GarletorAlign is rejected before the package is changed.
			XElement root = XDocument.Load(stream).Root;
			if (root == null || root.Name != "GarletorAlign")
			{
				throw new InvalidDataException(StringResources.InvalidAlignmentFile);
			}
			// A missing Settings element leaves the languages and memory address null and the mode
			// at AutomaticAlignment.
			XElement settings = root.Element("Settings");
			package.AlignmentSettingsInfo = new AlignmentSettingsInfo
			{
				Version = (int?)root.Attribute("version") ?? 0,
				AlignmentMode = (AlignmentMode)Enum.Parse(typeof(AlignmentMode), (string)settings?.Attribute("mode") ?? AlignmentMode.AutomaticAlignment.ToString()),
				LeftDocumentLanguage = (string)settings?.Attribute("left"),
				RightDocumentLanguage = (string)settings?.Attribute("right"),
				TmPath = (string)settings?.Attribute("tm")
			};
			package.Alignments = (root.Element("Alignments")?.Elements("Alignment") ?? Enumerable.Empty<XElement>()).Select(Read).ToList();
			// A plain package ignores a Retrofit element. A retrofit package read from a file
			// without one keeps its current retrofit fields and mappings.
			GarletorRetrofitPackage retrofit = package as GarletorRetrofitPackage;
			XElement retrofitElement = root.Element("Retrofit");
			if (retrofit != null && retrofitElement != null)
			{
				retrofit.BilingualFilePath = (string)retrofitElement.Attribute("bilingual");
				retrofit.ProjectId = (string)retrofitElement.Attribute("project");
				retrofit.MinimumAlignmentQuality = (int?)retrofitElement.Attribute("minimumQuality") ?? 0;
				foreach (XElement map in retrofitElement.Elements("Map"))
				{
					retrofit.ReverseMapper.AddMapping(new SegmentId((string)map.Attribute("segment")),
						new DocumentSegmentId(new ParagraphUnitId((string)map.Attribute("pu")), new SegmentId((string)map.Attribute("id"))));
				}
			}
		}

		private static AlignmentData Read(XElement element)
		{
			// The constructor derives the type from the id counts, and then the stored type
			// attribute replaces it. A missing type attribute makes Enum.Parse throw.
			return new AlignmentData(element.Elements("Left").Select(ReadId), element.Elements("Right").Select(ReadId))
			{
				Confirmed = (bool?)element.Attribute("confirmed") ?? false,
				Quality = (AlignmentQuality)Enum.Parse(typeof(AlignmentQuality), (string)element.Attribute("quality") ?? AlignmentQuality.None.ToString()),
				Score = (int?)element.Attribute("score") ?? 0,
				AlignmentType = (AlignmentType)Enum.Parse(typeof(AlignmentType), (string)element.Attribute("type"))
			};
		}

		private static DocumentSegmentId ReadId(XElement element)
		{
			// A missing pu or id attribute gives an id built from null.
			return new DocumentSegmentId(new ParagraphUnitId((string)element.Attribute("pu")), new SegmentId((string)element.Attribute("id")));
		}
	}
}
