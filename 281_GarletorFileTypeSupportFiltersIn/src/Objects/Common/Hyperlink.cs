/*
 * Turns one hyperlink, described by a tag's attributes, into inline tags in the parser output;
 * HyperlinkSourceStart, HyperlinkSourceEnd and UrlDestinationValue are not set by the constructor
 * and must be assigned before OutputReference runs. The start reference emits either a paired
 * start tag or a standalone "start" placeholder, and the matching end reference emits the matching
 * closing form. Both calls share pairId and isInOneTextBlock through fields. When the destination
 * value begins with "DBF", the start reference instead folds everything up to the end reference
 * into one datamerge placeholder. The start tag's target comes from an internal text or page
 * destination or from the URL, with mailto URLs split into to, cc, bcc, subject and body
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Text = Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.Text;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	public class Hyperlink
	{
		#region Properties
		public string Name { get; set; }
		public string Char { get; set; }
		public string HyperlinkSourceId { get; set; }
		public string HyperlinkSourceStart { get; set; }
		public string HyperlinkSourceEnd { get; set; }
		public string UrlDestinationId { get; set; }
		public string UrlDestinationValue { get; set; }
		#endregion
		/// <summary>
		/// Set when the start tag is emitted and reused by the end tag, so both ends of one
		/// hyperlink carry the same pair id.
		/// </summary>
		private string pairId;
		internal const string MailTo = "mailto:";
		internal const string Subject = "?subject=";
		private bool isInOneTextBlock;
		public bool IsStartOutputed;

		public Hyperlink(string tagContent)
		{
			Name = StringHelper.AttributeValue(tagContent, "pnam", true);
			HyperlinkSourceId = StringHelper.AttributeValue(tagContent, "hlsc", true);
			UrlDestinationId = StringHelper.AttributeValue(tagContent, "hlds", true);
			Char = StringHelper.AttributeValue(tagContent, "Char", true);
		}

		public void OutputReference(IInxParser parser, Reference reference)
		{
			// IsStartOutputed stops a repeated start reference from opening a second tag before
			// the end reference has closed the first.
			if (reference.Self == HyperlinkSourceStart && !IsStartOutputed)
			{
				// datamerge - fiels contain text info - no text in inx file
				if (IsDatamerge() && OutputDataMergeObject(parser, reference ))
				{
					return;
				}
				// Computed before the start tag is written because OutputStartTag and the later
				// OutputEndTag both branch on it; the end call must pick the same form as the
				// start.
				isInOneTextBlock = IsInOneTextBlock(reference);
				OutputStartTag(parser, reference);
				return;
			}

			if (reference.Self == HyperlinkSourceEnd && IsStartOutputed)
			{
				OutputEndTag(parser, reference);
				return;
			}
		}

		/// <summary>
		/// True only if the end reference appears among the following objects before any BreakTag;
		/// a break first, or running out of objects, gives false.
		/// </summary>
		private bool IsInOneTextBlock(Reference reference)
		{
			foreach (SimpleObject obj in reference.GetNextObjects())
			{
				Reference ro = obj as Reference;
				if(ro != null && ro.Self == HyperlinkSourceEnd)
				{
					return true;
				}
				if(obj is BreakTag)
					return false;
			}
			return false;
		}

		public bool IsDatamerge()
		{
			return (UrlDestinationValue != null && UrlDestinationValue.StartsWith("DBF", StringComparison.Ordinal));
		}

		/// <summary>
		/// Walks forward from the start reference, collecting raw text for the value and
		/// XML-escaped text plus reference source for the tag source, until the end reference is
		/// reached. For start ref, Text "Name", end ref, this gives value="Name", display "Name",
		/// and source = start source + "Name" + end source.
		/// </summary>
		private bool OutputDataMergeObject(IInxParser parser, Reference reference)
		{
			SimpleObject hlrObj = reference;
			var content = new System.Text.StringBuilder(reference.SourceContent);
			var sb = new System.Text.StringBuilder();
			Reference ro = null;

			Text textObj = null;
			IList<SimpleObject> objsToRemove = new List<SimpleObject>();
			do
			{
				hlrObj = hlrObj.GetNextObject();

				ro = hlrObj as Reference;
				textObj = hlrObj as Text;
				if(textObj != null)
				{
					sb.Append(textObj.TextValue);
					content.Append(StringHelper.TextToXmlTags(textObj.TextValue));
				}
				else if(ro != null)
				{
					content.Append(ro.SourceContent);
				}
				// The end reference itself is also collected; nothing is removed unless the end
				// reference was found, so on failure the object tree is left as it was.
				objsToRemove.Add(hlrObj);
			} while(hlrObj != null && (ro == null || (ro.Self != HyperlinkSourceEnd)));

			// ro is non-null only when the loop stopped on the end reference; if the objects ran
			// out, the last hlrObj was null and so was ro.
			if(ro != null)
			{
				IPlaceholderTagProperties ph = parser.PropertiesFactory.CreatePlaceholderTagProperties(string.Format(
					CultureInfo.InvariantCulture, "{0} value=\"{1}\">", "<datamerge", sb));
				ph.DisplayText = sb.ToString();
				ph.SegmentationHint = SegmentationHint.IncludeWithText;
				Helper.SetSource(ph, content.ToString());
				parser.Output.InlinePlaceholderTag(ph, true, false);
				foreach(SimpleObject obj in objsToRemove)
				{
					obj.RemoveFromParent();
				}
				return true;
			}
			return false;
		}

		private void OutputStartTag(IInxParser parser, Reference reference)
		{
			// Fetched before branching so both the paired tag and the placeholder get an id that
			// OutputEndTag can reuse.
			pairId = parser.Output.NextPairId();
			if(isInOneTextBlock)
			{
				// The tag is left unclosed here; SetStartTagProperties appends the attributes and
				// the final ">".
				IStartTagProperties ph = parser.PropertiesFactory.CreateStartTagProperties("<hyperlink");
				SetStartTagProperties(parser, reference, ph);
				Helper.SetStartTagId(ph, pairId);
				parser.Output.InlineStartTag(ph, false);
			}
			else
			{
				IPlaceholderTagProperties ph = parser.PropertiesFactory.CreatePlaceholderTagProperties("<hyperlink position=\"start\"");
				SetStartTagProperties(parser, reference, ph);
				Helper.SetStartTagId(ph, pairId);
				ph.SegmentationHint = SegmentationHint.IncludeWithText;
				parser.Output.InlinePlaceholderTag(ph, true, false);
			}

			// Set only after a start tag is written; the datamerge path returns earlier and leaves
			// it false.
			IsStartOutputed = true;
		}

		private void OutputEndTag(IInxParser parser, Reference reference)
		{
			if(isInOneTextBlock)
			{
				IEndTagProperties ph = parser.PropertiesFactory.CreateEndTagProperties("<hyperlink>");
				ph.DisplayText = "hyperlink";
				Helper.SetSource(ph, reference.SourceContent);
				Helper.SetEndTagId(ph, pairId);
				parser.Output.InlineEndTag(ph, false);
			}
			else
			{
				IPlaceholderTagProperties ph = parser.PropertiesFactory.CreatePlaceholderTagProperties("<hyperlink position=\"end\">");
				ph.DisplayText = "hyperlink";
				Helper.SetSource(ph, reference.SourceContent);
				Helper.SetEndTagId(ph, pairId);
				ph.SegmentationHint = SegmentationHint.IncludeWithText;
				parser.Output.InlinePlaceholderTag(ph, true, false);
			}

			IsStartOutputed = false;
		}

		/// <summary>
		/// Appends name, then exactly one target, and closes the tag in every branch. With no URL,
		/// a text destination is tried first, then a page destination, else the tag closes with no
		/// target attribute.
		/// </summary>
		private void SetStartTagProperties(IInxParser parser, Reference reference, IAbstractTagProperties startTag)
		{
			startTag.TagContent += string.Format(CultureInfo.InvariantCulture, " name=\"{0}\"",
				StringHelper.SepToUnderscore(StringHelper.XmlTagsToText(Name, false)));
			startTag.DisplayText = "hyperlink";
			Helper.SetSource(startTag, reference.SourceContent);

			if (UrlDestinationValue == null)
			{
				// hyperlink controls internal target inside the document
				var dest = parser.BookmarkManager.GetTextDestination(UrlDestinationId);
				if (dest != null)
				{
					startTag.TagContent += string.Format(CultureInfo.InvariantCulture, " text-anchor=\"{0}\">", StringHelper.SepToUnderscore(StringHelper.XmlTagsToText(dest.Name, false)));
				}
				else
				{
					var destName = parser.HyperlinkManager.GetPageDestinationName(UrlDestinationId);
					if (destName != null)
					{
						startTag.TagContent += string.Format(CultureInfo.InvariantCulture, " page=\"{0}\">", StringHelper.SepToUnderscore(StringHelper.XmlTagsToText(destName, false)));
					}
					else
					{
						startTag.TagContent += ">";
					}
				}

				return;
			}

			// Must be read before AddProcessedUrlDestination below, because NeedsLocalization
			// returns false once the id is marked processed; only the first hyperlink with a given
			// destination id gets localizable sub-segments.
			bool needsLocalization = NeedsLocalization(parser);
			foreach (var info in GetHyperlinkInfo())
			{
				startTag.TagContent += string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", info.Key,
					info.Value);
				if (needsLocalization && info.Key != "type")
				{
					// url=... and mailto=... are localizable, so added them as subsegment ph. type="..." is extractable
					// so no need to add it as localizable content
					int startIndex = startTag.TagContent.Length - info.Value.Length - 1;
					ISubSegmentProperties segment = parser.PropertiesFactory.CreateSubSegmentProperties(startIndex, info.Value.Length);
					startTag.AddSubSegment(segment);
				}
			}
			parser.HyperlinkManager.AddProcessedUrlDestination(UrlDestinationId);

			// If startTag is marked as having content for localization, we need to
			// mark a special attribute for reconstructing this tag from stored properties so
			// target can be properly regenerated.
			if (startTag.HasLocalizableContent)
			{
				startTag.SetMetaData("HLUd", UrlDestinationId);
			}
			startTag.TagContent += ">";
		}

		/// <summary>
		/// Only reached when UrlDestinationValue is non-null. A mailto value is converted first and
		/// then parsed; any other value yields a single "url" pair.
		/// </summary>
		private IEnumerable<KeyValuePair<string, string>> GetHyperlinkInfo()
		{
			if (UrlDestinationValue.StartsWith(MailTo, StringComparison.Ordinal))
			{
				// Parse mailto: http://www.w3.org/TR/2001/WD-html40-20010308/interact/forms.html#h-17.13.4.1
				foreach (var info in GetMailtoInfo(SpecSymbolManager.ConvertFromUtf8(UrlDestinationValue)))
				{
					yield return info;
				}
			}
			else
			{
				// Other url's
				yield return new KeyValuePair<string, string>("url",
					StringHelper.SepToUnderscore(StringHelper.XmlTagsToText(UrlDestinationValue, false)));
			}
		}

		/// <summary>
		/// Yields nothing for null or for a value no longer than "mailto:"; the prefix itself is
		/// not checked, only its length is skipped. Pairs come in the order type, to, cc, bcc,
		/// subject, body. For "mailto:a@x,b@y?cc=c@z&amp;subject=Hi" the result is type=mailto,
		/// to=a@x, to=b@y, cc=c@z, subject=Hi.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, string>> GetMailtoInfo(string urlDestinationValue)
		{
			if (urlDestinationValue == null)
			{
				yield break;
			}
			if (urlDestinationValue.Length <= MailTo.Length)
			{
				yield break;
			}
			yield return new KeyValuePair<string, string>("type", "mailto");


			// [http://www.w3.org/TR/2001/WD-html40-20010308/interact/forms.html#h-17.13.4.1]
			// This syntax specification is non-normative.
			// mailtoURL = "mailto:" to ["?" hfield "=" hvalue *("&" hfield "=" hvalue) ]
			// to = #rfc822-addr-spec
			// hfield
			// subject | cc | bcc | body | attach | message-id | any additional RFC 822 header field (e.g., in-reply-to) 
			// hvalue = *qchar
			// qchar = unreserved | "%" hex hex | reserved 
			// unreserved = alpha | digit | "@" | "&" | "=" | "+" | "$" | "," | "-" | "_" | "." | "!" | "~" | "*" | "'" | "" | "/" | "?" 
			// where "&" must be quoted as &amp; "+" must be quoted as %2B "/" must be quoted as %2F "=" must be quoted as %3D
			// reserved = ";" | "/" | ":" | "@" | "&" | "=" | "+" | "," | "$" | " " 
			// where ":" must be quoted as %3A ";" must be quoted as %3B "," must be quoted as %2C (comma) "+" must be quoted as %2b "$" must be quoted as %24 "/" must be quoted as %2F " " (space) must be quoted as %20. 
			// alpha
			// as defined in section 2.3 of [RFC1738].  digit corresponds to the char class as defined in [RFC1738].

			// Split the url into fields
			var fields = urlDestinationValue.Substring(MailTo.Length).Split(new[] { '?', '&' });
			// adress of the mail
			var toRecepients = fields[0].Split(new[] { ',' });
			string[] ccRecepients = null;
			string[] bccRecepients = null;
			string subject = null;
			string body = null;

			if (fields.Length > 1)
			{
				for (int i = 1; i < fields.Length; i++)
				{
					// Splitting on both '=' and ',' lets "cc=a,b" become ["cc","a","b"], so
					// Skip(1) gives every recipient. For subject and body, only the text before
					// the first ',' or '=' is kept. Unknown field names are ignored, and a
					// repeated field overwrites the earlier one.
					var strs = fields[i].Split(new[] { '=', ',' });
					switch (strs[0])
					{
						case "cc":
							ccRecepients = strs.Skip(1).ToArray();
							continue;
						case "bcc":
							bccRecepients = strs.Skip(1).ToArray();
							continue;
						case "subject":
						{
							if (strs.Length <= 1)
							{
								continue;
							}
							subject = SpecSymbolManager.ConvertFromUtf8(strs[1]);
							continue;
						}
						case "body":
						{
							if (strs.Length <= 1)
							{
								continue;
							}
							body = SpecSymbolManager.ConvertFromUtf8(strs[1]);
							continue;
						}
					}
				}
			}

			foreach (var p in GetRecipients(toRecepients, "to"))
			{
				yield return p;
			}
			foreach (var p in GetRecipients(ccRecepients, "cc"))
			{
				yield return p;
			}
			foreach (var p in GetRecipients(bccRecepients, "bcc"))
			{
				yield return p;
			}
			// Empty or missing subject and body produce no pair.
			if (!string.IsNullOrEmpty(subject))
			{
				yield return new KeyValuePair<string, string>("subject", SpecSymbolManager.ConvertFromUtf8(subject));
			}
			if (!string.IsNullOrEmpty(body))
			{
				yield return new KeyValuePair<string, string>("body", SpecSymbolManager.ConvertFromUtf8(body));
			}
		}

		/// <summary>
		/// A null array, as for cc or bcc when absent, yields nothing; each entry is converted and
		/// tagged with the given key.
		/// </summary>
		static IEnumerable<KeyValuePair<string, string>> GetRecipients(string[] recepients, string source)
		{
			if (recepients != null)
			{
				foreach (var to in recepients)
				{
					yield return new KeyValuePair<string, string>(source, SpecSymbolManager.ConvertFromUtf8(to));
				}
			}
		}

		/// <summary>
		/// None never localizes. Partial localizes only values starting with one of
		/// CommonHyperlinkTypes. Any other mode skips that prefix check. In all modes an already
		/// processed destination id returns false.
		/// </summary>
		private bool NeedsLocalization(IInxParser parser)
		{
			if (parser.Settings.HyperlinkExtractMode == HyperlinkExtractMode.None)
			{
				return false;
			}
			if (parser.Settings.HyperlinkExtractMode == HyperlinkExtractMode.Partial)
			{
				if(!StringHelper.StartsWithAny(UrlDestinationValue, CommonHyperlinkTypes))
				{
					return false;
				}
			}
			return !parser.HyperlinkManager.IsUrlDestinationProcessed(UrlDestinationId);
		}

		/// <summary>
		/// Prefixes that Partial extract mode accepts as localizable; mailto is included through
		/// MailTo.
		/// </summary>
		public static readonly string[] CommonHyperlinkTypes = new[] { "http://", "https://", "ftp://", "www.", MailTo };
	}

    public class HyperlinkTextDestination
	{
		#region Properties
		public string Self { get; set;}
		public string Name { get; set;}
		public string DestinationTextItem { get; set;}
		#endregion

		/// <summary>
		/// Reads three attribute values from a destination tag's content.
		/// </summary>
		public HyperlinkTextDestination(string tagContent)
		{
			Self = StringHelper.AttributeValue(tagContent, "Self", true);
			Name = StringHelper.AttributeValue(tagContent, "pnam", true);
			DestinationTextItem = StringHelper.AttributeValue(tagContent, "hTxt", true);
		}

    }
}
