/*
 * Tracks hyperlinks while parts are written and rewrites hyperlink destination markup with
 * localized URLs. Check sees each new part. A hyperlink start raises NeedDelay for one part and
 * marks the current paragraph level as inside a link. Text that follows a TAG context is taken out
 * of the list and kept as a localized URL under the context id. OpenHyperlinkLevel must be called
 * before Check or ProcessFormattingEnd. WriteHyperlinks later swaps in the stored URLs and keeps
 * one destination per key.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Icml.Resources;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
	internal sealed class HyperlinksHandler : IWriterFeatureHandler
	{
		/// <summary>
		/// One flag per open paragraph level; IsInsideHyperlink reads and writes the top entry.
		/// </summary>
		private readonly List<bool> isInsideHyperlinkList;
		/// <summary>
		/// Pairs of context id and encoded URL text, in the order the text parts were seen.
		/// </summary>
		readonly List<KeyValuePair<string, string>> localizedUrl;
		/// <summary>
		/// IDs of every hyperlink start met during the handler's lifetime; a repeated ID is an
		/// error.
		/// </summary>
		private readonly List<string> hyperlinksID;
		private int paragraphLevelForHyperlinks;

		private bool needDelayForHypelink;
		private bool isLocalizedUrl;
		private string localizedUrlID;

		public HyperlinksHandler()
		{
			isInsideHyperlinkList = new List<bool>();
			paragraphLevelForHyperlinks = 0;
			localizedUrl = new List<KeyValuePair<string, string>>();
			isLocalizedUrl = false;
			needDelayForHypelink = false;
			hyperlinksID = new List<string>();
		}

		public bool NeedDelay
		{
			get { return needDelayForHypelink; }
		}

		private bool IsInsideHyperlink
		{
			get { return isInsideHyperlinkList[paragraphLevelForHyperlinks - 1]; }
			set { isInsideHyperlinkList[paragraphLevelForHyperlinks - 1] = value; }
		}

		public bool Check(List<WriterPart> list)
		{
			WriterPart part = list.Last();
			// NeedDelay lasts exactly one call: it is cleared here and set again only by a
			// hyperlink start.
			if (needDelayForHypelink)
			{
				needDelayForHypelink = false;
			}

			// A second hyperlink start at the same level before its end tag is rejected as
			// nesting.
			if (part.Type == TypeOutput.StartFormattingTag && part.TagContent.StartsWith("<hyperlink", StringComparison.Ordinal))
			{
				if (!IsInsideHyperlink)
				{
					needDelayForHypelink = true;
					IsInsideHyperlink = true;
				}
				else
				{
					throw new FileTypeSupportException(StringResources.Error_NestedHyperlinks);
				}
			}

			switch (part.Type)
			{
				case TypeOutput.ContextInfo:
					// A context whose content starts with TAG begins a localized URL part; any
					// other context ends it.
					if (part.TagContent.StartsWith("TAG", StringComparison.Ordinal))
					{
						isLocalizedUrl = true;
						localizedUrlID = part.GetMetaData("ID");
					}
					else
					{
						isLocalizedUrl = false;
					}
					break;
				case TypeOutput.Text:
					// The text is stored and removed from the list, and true tells the caller it
					// was taken. The mode stays on, so later text parts add more pairs under the
					// same id, and WriteHyperlinks uses the first pair for a key.
					if (isLocalizedUrl)
					{
						localizedUrl.Add(
							new KeyValuePair<string, string>(localizedUrlID,
															 FrameworkToIcml.TextToXmlTags(FrameworkToIcml.EncodeSpecialSigns(part.TagContent))));
						list.RemoveLast(); //Контекстная информация и текст для локалзиуемой части урла
						return true;
					}
					break;
				case TypeOutput.EndFormattingTag:
					isLocalizedUrl = false;
					break;
				case TypeOutput.StructureTag:
					isLocalizedUrl = false;
					break;
			}
			return false;
		}


		public void MoveTags(List<WriterPart> list)
		{
		}


		public void ProcessFormattingStart(List<WriterPart> list, WriterPart part)
		{
			if (part.TagContent.StartsWith("<hyperlink", StringComparison.Ordinal))
			{
				// Starts without an ID are not tracked.
				string hyperlinkID = part.GetMetaData("ID");
				if (!string.IsNullOrEmpty(hyperlinkID))
				{
					if (!hyperlinksID.Contains(hyperlinkID))
					{
						hyperlinksID.Add(hyperlinkID);
					}
					else
					{
						throw new FileTypeSupportException(StringResources.Error_HyperlinkCopied);
					}
				}
			}
		}


		public void ProcessFormattingEnd(List<WriterPart> list, WriterPart part)
		{
			if (part.TagContent == "</hyperlink>")
			{
				IsInsideHyperlink = false;
			}
		}


		public string WriteHyperlinks(string hypelinkSource)
		{
			// With nothing localized, the source is returned unchanged.
			if (localizedUrl.Count > 0)
			{
				StringFeeder sf = new StringFeeder(hypelinkSource, int.MaxValue);
				TagParser parser = new TagParser(sf);
				parser.TagDictionary = TagDirectory.HyperlinkDictionary;
				// Spaces are kept so that untouched text comes back unchanged.
				parser.IgnoreSpaces = false;

				string resultStr = String.Empty;
				List<String> hyperlinksDictionary = new List<string>();
				while (parser.Next())
				{
					if (parser.TagID == IcmlTags.HyperlinkUrlDestination)
					{
						string currentHyperlinkUrl = parser.ParsedText;
						string key = StringHelper.AttributeValue(currentHyperlinkUrl, "DestinationUniqueKey", "");
						int indexInLocalizedUrlDictionary = -1;
						// The first stored pair with the same key supplies the new URL.
						for (int i = 0; i < localizedUrl.Count; i++)
						{
							if (key == localizedUrl[i].Key)
							{
								indexInLocalizedUrlDictionary = i;
								break;
							}
						}

						if (indexInLocalizedUrlDictionary != -1)
						{
							// Example: with a stored value Url2, DestinationURL="Url1" Name="Url1"
							// becomes DestinationURL="Url2" Name="Url2"; a Name that differs from
							// the URL is left alone.
							string hyperlinkUrl = StringHelper.AttributeValue(currentHyperlinkUrl, "DestinationURL", "");
							string oldDestinationURl = "DestinationURL=\"" + hyperlinkUrl + "\"";
							string name = StringHelper.AttributeValue(currentHyperlinkUrl, "Name", "");
							string oldName = "Name=\"" + name + "\"";
							currentHyperlinkUrl = currentHyperlinkUrl.Replace(oldDestinationURl,
																	"DestinationURL=\"" + localizedUrl[indexInLocalizedUrlDictionary].Value + "\"");
							if (name == hyperlinkUrl)
							{
								currentHyperlinkUrl = currentHyperlinkUrl.Replace(oldName, "Name=\"" + localizedUrl[indexInLocalizedUrlDictionary].Value + "\"");
							}
						}
						
						// Only the first destination for each key is written; later ones with the
						// same key are dropped, whether or not they were localized.
						if (!hyperlinksDictionary.Contains(key))
						{
							resultStr += currentHyperlinkUrl;
							hyperlinksDictionary.Add(key);
						}
					}
					else
					{
						// Every other parsed piece is copied through as it is.
						resultStr += parser.ParsedText;
					}
				}
				hypelinkSource = resultStr;
			}
			return hypelinkSource;
		}

		/// <summary>
		/// Open and close calls must pair up, because they push and pop one flag and move the level
		/// that IsInsideHyperlink uses.
		/// </summary>
		public void OpenHyperlinkLevel()
		{
			paragraphLevelForHyperlinks++;
			isInsideHyperlinkList.Add(false);
		}

		public void CloseHyperlinkLevel()
		{
			paragraphLevelForHyperlinks--;
			isInsideHyperlinkList.RemoveLast();
		}
	}
}
