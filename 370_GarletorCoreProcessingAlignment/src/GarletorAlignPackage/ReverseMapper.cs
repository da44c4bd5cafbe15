using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Alignment.GarletorAlignPackage
{
	/// <summary>
	/// Leads the left segments of a retrofit package back to the segments of the bilingual file they were taken from:
	/// each left segment of the package's paragraph unit is the target of a segment pair there.
	/// </summary>
	public class ReverseMapper
	{
		private readonly GarletorRetrofitPackage _package;
		private readonly Dictionary<SegmentId, DocumentSegmentId> _mappings = new Dictionary<SegmentId, DocumentSegmentId>();
		private readonly Dictionary<SegmentId, DocumentSegmentId> _connections = new Dictionary<SegmentId, DocumentSegmentId>();

		public ReverseMapper(GarletorRetrofitPackage package)
		{
			_package = package;
		}

		/// <summary>
		/// Every mapping of a left segment of the package to the bilingual file's segment it stands for.
		/// </summary>
		public IEnumerable<KeyValuePair<SegmentId, DocumentSegmentId>> Mappings => _mappings;

		public void AddMapping(SegmentId packageSegmentId, DocumentSegmentId bilingualSegmentId)
		{
			_mappings[packageSegmentId] = bilingualSegmentId;
		}

		/// <summary>
		/// Connects the mappings to the segments of the package's paragraph unit as it now is: a mapping whose segment
		/// the paragraph unit no longer has (the user removed it) leads nowhere.
		/// </summary>
		public void SetConnections()
		{
			_connections.Clear();
			if (_package.ParagraphUnit == null)
			{
				return;
			}
			HashSet<SegmentId> present = new HashSet<SegmentId>(_package.ParagraphUnit.Source.AllSubItems.OfType<ISegment>().Select(s => s.Properties.Id));
			foreach (KeyValuePair<SegmentId, DocumentSegmentId> mapping in _mappings)
			{
				if (present.Contains(mapping.Key))
				{
					_connections[mapping.Key] = mapping.Value;
				}
			}
		}

		/// <summary>
		/// The segment of the bilingual file a left segment of the package stands for; null for one that is not
		/// connected.
		/// </summary>
		public DocumentSegmentId GetBilingualSegment(DocumentSegmentId packageSegmentId)
		{
			DocumentSegmentId bilingual;
			return packageSegmentId != null && _connections.TryGetValue(packageSegmentId.SegmentId, out bilingual) ? bilingual : null;
		}
	}
}
