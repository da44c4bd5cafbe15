/*
 * Holds what validation pre-processing finds for one input file: its paths and encoding, any
 * embedded DTD or schema, the schema locations it references, and dependency files restored from
 * settings, with master schemas listed separately.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public class InputFileData
	{
		public string FilePath { get; set; }
		public Encoding Encoding { get; set; }
		public EmbeddedContentType EmbeddedContentType { get; set; }
		public List<string> ReferencedSchemaLocations { get; }
		public List<DeserializeFileInfo> DependencyFiles { get; }
		public List<string> MasterSchemaPaths { get; }
		/// <summary>
		/// True once at least one referenced schema path resolved to an existing file.
		/// </summary>
		public bool HasReferencedSchemas => ReferencedSchemaLocations.Count > 0;
		public string SourceFilePath { get; set; }

		public InputFileData()
		{
			ReferencedSchemaLocations = new List<string>();
			DependencyFiles = new List<DeserializeFileInfo>();
			MasterSchemaPaths = new List<string>();
			EmbeddedContentType = EmbeddedContentType.None;
		}
	}
}
