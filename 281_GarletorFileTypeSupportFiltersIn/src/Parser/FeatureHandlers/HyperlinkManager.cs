/*
 * Holds the hyperlink lookups built while parsing: page destination names by id, the url
 * destinations already handled, and hyperlinks keyed by both the start and end id of their source.
 * AddHyperlinks must be given the source and url maps before GetHyperlink is used. GetHyperlink
 * prefers a hyperlink's end entry only after its start has been output, so the start is found
 * first.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	public class HyperlinkManager
	{
		private IDictionary<string, Hyperlink> hyperlinkStarts = new Dictionary<string, Hyperlink>();
		private IDictionary<string, Hyperlink> hyperlinkEnds = new Dictionary<string, Hyperlink>();
		private IDictionary<string, string> pageDestinations = new Dictionary<string, string>();
		private HashSet<string> processedUrlDestinations = new HashSet<string>();

		public void AddPageDestination(string pageDestinationId, string pageDestinationName)
		{
			// Add throws on a duplicate page destination id.
			pageDestinations.Add(pageDestinationId, pageDestinationName);
		}

		public string GetPageDestinationName(string pageDestinationId)
		{
			return Helper.TryGetValue(pageDestinations, pageDestinationId);
		}

        public void AddProcessedUrlDestination(string urlDestinationId)
        {
            processedUrlDestinations.Add(urlDestinationId);
        }

        public bool IsUrlDestinationProcessed(string urlDestinationId)
        {
            return processedUrlDestinations.Contains(urlDestinationId);
        }

        public void AddHyperlinks(IEnumerable<Hyperlink> hyperlinkList, IDictionary<string, string> hyperlinkSources, IDictionary<string, string> urlDestinations)
		{
			foreach (Hyperlink hyperlink in hyperlinkList)
			{
				if (hyperlinkSources.TryGetValue(hyperlink.HyperlinkSourceId, out string hyperlinkSource))
				{
					// A source value has the form "start:end" and is split at its first colon. For
					// example, "u12:u34" gives start "u12" and end "u34". A value with no colon
					// makes Substring throw.
					int separatorIndex = hyperlinkSource.IndexOf(':');
					string hyperlinkSourceStart = hyperlinkSource.Substring(0, separatorIndex);
					hyperlink.HyperlinkSourceStart = hyperlinkSourceStart;
					string hyperlinkSourceEnd = hyperlinkSource.Substring(separatorIndex + 1);
					hyperlink.HyperlinkSourceEnd = hyperlinkSourceEnd;
					// This is null when the id is absent; markup is converted to text only for a
					// non-empty value.
					hyperlink.UrlDestinationValue = Helper.TryGetValue(urlDestinations, hyperlink.UrlDestinationId);
					if (!string.IsNullOrEmpty(hyperlink.UrlDestinationValue))
					{
						hyperlink.UrlDestinationValue = StringHelper.XmlTagsToText(hyperlink.UrlDestinationValue, false);
					}
					// The indexer overwrites, so a later hyperlink sharing a start or end id
					// replaces an earlier one.
					hyperlinkStarts[hyperlinkSourceStart] = hyperlink;
					hyperlinkEnds[hyperlinkSourceEnd] = hyperlink;
				}
			}
		}

		public Hyperlink GetHyperlink(Reference reference)
		{
			Hyperlink hyperlink = Helper.TryGetValue(hyperlinkEnds, reference.Self);
			// Trace: a Self matching an end id whose hyperlink's start is already output returns
			// that hyperlink. Otherwise the start map is tried, which may yield null.
			if (hyperlink == null || !hyperlink.IsStartOutputed)
			{
				hyperlink = Helper.TryGetValue(hyperlinkStarts, reference.Self);
			}
			return hyperlink;
		}

		public bool ContainsReference(Reference reference)
		{
			// This is true for either id, regardless of whether the start has been output.
			return hyperlinkStarts.ContainsKey(reference.Self) || hyperlinkEnds.ContainsKey(reference.Self);
		}
	}
}
