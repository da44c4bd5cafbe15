/*
 * Builds reader settings for schema validation, DTD validation or well-formedness only, and opens
 * validating readers over a stream with those settings. All the settings share one base: a
 * resolver that serves only existing local files, and a handler that receives errors and warnings.
 * The caller first gets settings from a CreateSettings overload, then passes them to CreateReader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// Readers that validate as they read: against given schema files, against the document's DTD,
	/// or only for well-formedness. Referenced schemas and DTDs are looked up on disk only.
	/// </summary>
	public class XmlValidationReaderFactory : IValidationReaderFactory
	{
		public XmlReader CreateReader(Stream inputStream, Encoding encoding, XmlReaderSettings settings)
		{
			// With no encoding, XmlReader detects the encoding from the bytes. Otherwise the
			// stream reader uses the given one, though a byte order mark still overrides it.
			return encoding == null
				? XmlReader.Create(inputStream, settings)
				: XmlReader.Create(new StreamReader(inputStream, encoding, true), settings);
		}

		public XmlReaderSettings CreateSettings(IEnumerable<string> schemasPaths, List<string> dependencyFilePaths, ValidationEventHandler validationErrorMessageHandler)
		{
			var settings = CreateBaseSettings(validationErrorMessageHandler);
			settings.ValidationType = ValidationType.Schema;
			// The DOCTYPE is skipped, so only the given schemas govern validation.
			settings.DtdProcessing = DtdProcessing.Ignore;
			// Includes and imports inside the schemas resolve through the local-file resolver.
			settings.Schemas.XmlResolver = new LocalFileResolver();
			foreach (var schemaPath in schemasPaths)
			{
				// A null target namespace means the namespace is taken from each schema file
				// itself.
				settings.Schemas.Add(null, schemaPath);
			}
			return settings;
		}

		public XmlReaderSettings CreateSettings(EmbeddedContentType embeddedContentType, List<string> dependencyFilePaths, ValidationEventHandler validationErrorMessageHandler)
		{
			var settings = CreateBaseSettings(validationErrorMessageHandler);
			if (embeddedContentType == EmbeddedContentType.DTD)
			{
				settings.DtdProcessing = DtdProcessing.Parse;
				settings.ValidationType = ValidationType.DTD;
			}
			else
			{
				// For any other content type there is no validation; the reader checks only that
				// the document is well-formed.
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.ValidationType = ValidationType.None;
			}
			return settings;
		}

		private static XmlReaderSettings CreateBaseSettings(ValidationEventHandler validationErrorMessageHandler)
		{
			// This resolver also serves external DTDs and entities for the reader itself.
			var settings = new XmlReaderSettings
			{
				XmlResolver = new LocalFileResolver(),
				ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings
			};
			// Warnings reach the same handler as errors, because of ReportValidationWarnings.
			settings.ValidationEventHandler += validationErrorMessageHandler;
			return settings;
		}

		/// <summary>
		/// Resolves file URIs only; anything else (a DTD or schema on the web) reads as empty.
		/// </summary>
		private sealed class LocalFileResolver : XmlUrlResolver
		{
			public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
			{
				// Only a file URI naming an existing file is read, for example a local .xsd file.
				// An http URI or a missing file gets an empty stream instead.
				if (absoluteUri != null && absoluteUri.IsFile && File.Exists(absoluteUri.LocalPath))
				{
					return base.GetEntity(absoluteUri, role, ofObjectToReturn);
				}
				return new MemoryStream();
			}

			public override ICredentials Credentials
			{
				// The setter discards any credentials, so none are stored for lookups.
				set { }
			}
		}
	}
}
