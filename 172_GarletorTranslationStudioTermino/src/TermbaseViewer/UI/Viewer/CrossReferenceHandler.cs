/*
 * Turns links clicked in the viewer's browser into jumps between termbase entries and raises
 * CrossReferenceClicked with the resolved TermHit. GoToLink is the entry point; it needs Termbase,
 * ActiveEntry and ActiveTerm assigned beforehand, and it stores the browser so GetCrossrefJump can
 * read the page's CrossRefJump element. A "clink:<id>" URL jumps straight to a numeric entry id.
 * Other links have the form "language:term" and are resolved through GetCrossLinkedEntry, which
 * returns XML holding a concept number. A link that resolves to nothing leads to
 * HandleInvalidEntry, which can rewrite the link in the active entry's XML.
 */
using System;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using System.Xml;
using Garletor.Platform.Interfaces;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;
using Drarovex.Resources.UI;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.Utilities;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
	class CrossReferenceHandler
	{
		/// <summary>
		/// Raised with the TermHit to display, both after a successful jump and, for an unresolved
		/// link, with the term that was active before.
		/// </summary>
		public event CrossReferenceClickedHandler CrossReferenceClicked;

		public TermbaseInfo Termbase
		{
			set
			{
				_termbase = value;
			}
		}

		public TermHit ActiveTerm { get; set; }
		public IEntry ActiveEntry { get; set; }

		TermbaseInfo _termbase = null;
		WebBrowser _Browser = null;


		// Recognize and remove tlink from URL if it's present.
		// Otherwise, return an empty string.
		private string ClearTlinkFromURL(ref string url)
		{
			// Despite its name, this marker is searched for anywhere in the URL, not only at the
			// end.
			const string tlinkSuffix = "tlink:";

			// Example: "xtlink:English:dog" has the marker at 1, so the URL becomes "xEnglish:dog"
			// and "English:dog" is returned.
			int positionTlink = url.IndexOf(tlinkSuffix);
			if (url != String.Empty && positionTlink != -1)
			{
				url = url.Substring(0, positionTlink) + url.Substring(positionTlink + tlinkSuffix.Length);
				return url.Substring(positionTlink);
			}
			return String.Empty;
		}
		/// <summary>
		/// Returns true when the navigation was handled here, which tells the caller to cancel it.
		/// lastUrl receives the unescaped URL unless it is about:blank.
		/// </summary>
		public bool GoToLink(WebBrowser browser, string url, ref string lastUrl)
		{
			string tlink = ClearTlinkFromURL(ref url);
			bool bHandled = false;

			url = Uri.UnescapeDataString(url);

			// for debugging, do nothing for blank documents: this allows the browser to be used for debugging the app
			if ("about:blank" == url)
				return bHandled;
			// Must be assigned before GetCrossrefJump, which reads the page body from this
			// browser.
			_Browser = browser;
			lastUrl = url;

			// A tlink taken from the URL is used only when the page supplies no CrossRefJump text.
			string crossrefJump = GetCrossrefJump();
			if (crossrefJump == String.Empty && tlink != string.Empty)
				crossrefJump = tlink;

			if (url.StartsWith("clink:"))
			{
				return CrossLinkToEntryId(url);
			}

			// if a : is anywhere in the url but not with "\" if it's an absolute path, it must be a crossref
			//
			bool bIsCrossref = crossrefJump.Equals("undefined") && (url.IndexOf(':') != -1) && !url.Substring(1, 2).Equals(@":\");

			int jumpTarget = url.IndexOf('#');
			if (((-1 != jumpTarget) || (url.StartsWith("about:"))) || bIsCrossref)
			{
				if (bIsCrossref)
				{
					crossrefJump = url;
				}

				if (crossrefJump.StartsWith("about:"))
					crossrefJump = crossrefJump.Substring("about:".Length);

				bHandled = true;

				// Captured before CrossLink runs so a failed jump can re-raise the term that was
				// active before.
				TermHit activeTerm = this.ActiveTerm;

				if (!CrossLink(crossrefJump, false))
				{
					if (CrossReferenceClicked != null)
						CrossReferenceClicked(activeTerm);
				}
			}

			return bHandled;
		}

		/// <summary>
		/// "clink:42" splits into "clink" and "42", and 42 becomes the entry id. A missing or
		/// non-numeric id throws inside the try and is reported as an invalid cross-reference.
		/// </summary>
		private bool CrossLinkToEntryId(string url)
		{
			try
			{
				string[] uri = url.Split(':');
				return CrossLink(uri[1], true);
			}
			catch (Exception e)
			{
				GlobalServices.MessageService.ShowError(TermbaseViewerResource.Xref_Invalid + "\r\n\r\n" + e.Message);
				return false;
			}
		}

		/// <summary>
		/// isClink selects a numeric entry id; otherwise url is "language:term". Returns false
		/// after showing an error or the repair prompt.
		/// </summary>
		private bool CrossLink(string url, bool isClink)
		{
			int iEntryId;

			if (!isClink)
			{
				if (url.EndsWith(":"))
				{
					GlobalServices.MessageService.ShowError(TermbaseViewerResource.Xref_Invalid);
					return false;
				}

				// check for : for the Language delimiter
				var colon = url.IndexOf(':');
				if (-1 == colon || colon == 0)
				{
					HandleInvalidEntry(url, url);
					return false;
				}

				string name = null;
				string term = null;
				// Chooses the longest language name that prefixes the URL, ignoring case. With
				// languages "English" and "English (US)", "English (US):color" picks "English
				// (US)", and term becomes "color" because the character after the name is skipped.
				foreach (Garletor.TranslationResourcesApi.TB.DefinitionLanguage language in _termbase.Termbase.Definition.Languages)
				{
					if (url.ToLower().StartsWith(language.Name.ToLower()))
					{
						if (String.IsNullOrEmpty(name) || language.Name.Length > name.Length)
						{
							name = language.Name;
							term = url.Substring(url.ToLower().IndexOf(name.ToLower()) + name.Length + 1);
						}
					}
				}
				try
				{
					string sCrossLink;

					sCrossLink = _termbase.Termbase.Entries.GetCrossLinkedEntry(name, term, ActiveEntry.Id);
					// An empty string or an empty cg element means no entry is linked under that
					// language and term.
					if ("" == sCrossLink || (sCrossLink == "<cg/>") || (sCrossLink == "<cg />"))
					{
						HandleInvalidEntry(url, term);
						return false;
					}

					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(sCrossLink);
					XmlNode oNode = xmlDoc.SelectSingleNode("//concept");
					string sConceptNumber = oNode.InnerText;

					iEntryId = System.Convert.ToInt32(sConceptNumber);
				}
				catch (Exception e)
				{
					GlobalServices.MessageService.ShowError(e.ToString());
					return false;
				}

				IEntry entry = _termbase.Termbase.Entries.Item(iEntryId);
				// The hit is built on the source language first and falls back to the language
				// named in the link if that yields no hit.
				string term2 = TermUtilities.TermForIndex(_termbase.Source.Name, entry);
				TermHit newActiveTerm = TermHit.FromEntry(_termbase.Termbase.Id, _termbase.Source.Name, entry.Id, term2);
				if (newActiveTerm == null)
				{
					term2 = TermUtilities.TermForIndex(name, entry);
					newActiveTerm = TermHit.FromEntry(_termbase.Termbase.Id, name, entry.Id, term2);
				}

				// add matches filter
				if (_termbase.Filter != null)
				{
					IEntry e = _termbase.Termbase.Entries.Item(newActiveTerm.Id);
					// Marks whether the target entry passes the termbase's active filter for the
					// source and target languages.
					newActiveTerm.MatchesFilter = e.ApplyFilter(_termbase.Filter.ID, _termbase.Source.Name, _termbase.Target.Name);
				}

				if (CrossReferenceClicked != null)
					CrossReferenceClicked(newActiveTerm);
			}
			else
			{
				iEntryId = int.Parse(url);
				IEntry objEntry = _termbase.Termbase.Entries.Item(iEntryId);

				// A numeric jump tries the source language first, then the target language.
				string term = TermUtilities.TermForIndex(_termbase.Source.Name, objEntry);
				TermHit newActiveTerm = TermHit.FromEntry(_termbase.Termbase.Id, _termbase.Source.Name, iEntryId, term);
				if (newActiveTerm == null)
				{
					term = TermUtilities.TermForIndex(_termbase.Target.Name, objEntry);
					newActiveTerm = TermHit.FromEntry(_termbase.Termbase.Id, _termbase.Target.Name, iEntryId, term);
				}

				// add matches filter
				if (_termbase.Filter != null)
				{
					IEntry e = _termbase.Termbase.Entries.Item(newActiveTerm.Id);
					newActiveTerm.MatchesFilter = e.ApplyFilter(_termbase.Filter.ID, _termbase.Source.Name, _termbase.Target.Name);
				}

				if (CrossReferenceClicked != null)
					CrossReferenceClicked(newActiveTerm);
			}
			return true;
		}

		/// <summary>
		/// Shows a search status message and returns the name of the first language defined in the
		/// termbase, or null when it defines none. The status is cleared in finally even if reading
		/// the languages throws.
		/// </summary>
		private string SearchTermInAllIndices(string term)
		{

			Notify.Message(TermbaseViewerResource.Xref_Search);

			try
			{
				term = term.Insert(0, "!");
				var languages = _termbase.Termbase.Definition.Languages;
				foreach (var language in languages)
				{
					return language.Name;
				}
				return null;
			}
			finally
			{
				Notify.Message("");
			}
		}
		/// <summary>
		/// Rewrites every xref Tlink attribute in the active entry whose value equals url to
		/// "language:term", then saves the entry. The entry must be locked first; on an exception
		/// it is unlocked only if the lock was taken.
		/// </summary>
		private void RepairCrossReference(string url, string term)
		{
			IEntry entry = ActiveEntry;
			bool bLocked = false;

			// A leading ':' is dropped so that the rebuilt link does not contain "::".
			if (term.StartsWith(":"))
				term = term.Substring(1);

			try
			{
				string languageName = SearchTermInAllIndices(term);
				if (languageName == null)
				{
					GlobalServices.MessageService.AskYesNoQuestion(TermbaseViewerResource.Ask_Xref_EditManually);
					return;
				}

				Notify.Message(TermbaseViewerResource.XRef_Update);

				string LockException;
				if (!TermUtilities.LockEntry(entry, out LockException))
				{
					GlobalServices.MessageService.ShowInformation(LockException);
					return;
				}
				bLocked = true;

				XmlDocument xmlOrig = new XmlDocument();
				xmlOrig.LoadXml(entry.Content.Content);
				string newTlink = languageName + ":" + term;
				XmlNodeList links = xmlOrig.SelectNodes("//xref/@Tlink");
				foreach (XmlNode link in links)
					if (link.Value == url)
						link.InnerText = newTlink;

				entry.Content.Content = xmlOrig.InnerXml;
				entry.Save();

				GlobalServices.MessageService.ShowInformation(TermbaseViewerResource.Xref_Repaired + "\r\n" + newTlink);
			}
			catch (Exception e)
			{
				if (bLocked)
					TermUtilities.UnlockEntry(entry);
				GlobalServices.MessageService.ShowError(e.ToString());
			}
			finally
			{
				Notify.Message("");
			}
		}
		/// <summary>
		/// In a read-only termbase the user is only told the link is invalid; otherwise a Yes
		/// answer starts the repair.
		/// </summary>
		private void HandleInvalidEntry(string url, string term)
		{
			if (_termbase.Termbase.IsReadOnly)
			{
				GlobalServices.MessageService.ShowInformation(TermbaseViewerResource.Xref_Invalid_ReadOnly);
				return;
			}

			if (Garletor.Platform.Interfaces.UI.Buttons.Yes ==
				GlobalServices.MessageService.AskYesNoQuestion(TermbaseViewerResource.Ask_Xref_Repair))
				RepairCrossReference(url, term);
		}
		/// <summary>
		/// Returns the unescaped inner text of the page element CrossRefJump. An empty string is
		/// returned when there is no document or body, when the element is missing, or when it has
		/// no text.
		/// </summary>
		private string GetCrossrefJump()
		{
			string jump = string.Empty;

			// for debugging, do nothing for blank documents: this allows the browser to be used for debugging the app
			if (null == _Browser.Document || null == _Browser.Document.Body)
				return "";
			HtmlElement body = _Browser.Document.Body;

			HtmlElement crossrefJump = body.All["CrossRefJump"];
			if (null != crossrefJump)
			{
				jump = crossrefJump.InnerText;
				if (jump == null)
				{
					return "";
				}
				jump = Uri.UnescapeDataString(jump);
			}

			return jump;
		}
    }
}
