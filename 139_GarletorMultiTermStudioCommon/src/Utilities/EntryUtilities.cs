/*
 * Finds entries of the active termbase by number, opens them in a term window, reports what the
 * user may do with an entry, and turns typed entry numbers into ints. Everything reaches the
 * termbase through the static MultiTermServices properties, so ServiceContext must be set and a
 * termbase must be active first. Text input goes through ConvertEntryStringToInt, then
 * GetEntryForId, then ShowEntry, which catches its own failures and reports them through the
 * message service rather than throwing.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Studio.Common.Utilities
{
	public static class EntryUtilities
	{
		//------------------------------------------------------------------------
		//
		//	Get the entry for an Id
		//
		//------------------------------------------------------------------------
		
		public static IEntry GetEntryForId(int id)
		{
			// Precondition: a termbase is active. The id is passed unchanged to the termbase's
			// Entries.Item.
			TermbaseStatus termbaseStatus = MultiTermServices.TermbaseService.ActiveTermbase;
			return termbaseStatus.Termbase.Entries.Item(id);
		}

		public static IEntry GetEntryForId(string value)
		{
			// showError is true, so blank, "*", null or non-numeric text shows the invalid-format
			// message and then returns null.
			int? id = EntryUtilities.ConvertEntryStringToInt(value, true);
			if (!id.HasValue)
			{
				return null;
			}

			return GetEntryForId(id.Value);
		}		

		//------------------------------------------------------------------------
		//
		//	Show an Entry by its Id
		//
		//------------------------------------------------------------------------
		public static void ShowEntryNumber(int id)
		{
			ShowEntryNumber(id, false);
		}

		public static void ShowEntryNumber(int id, bool newWindow)
		{
			ShowEntry(GetEntryForId(id), newWindow);		
		}

		public static void ShowEntryNumber(string value)
		{
			ShowEntryNumber(value, false);
		}

		public static void ShowEntryNumber(string value, bool newWindow)
		{
			// Uses the same parse as GetEntryForId(string): invalid text shows a message, and no
			// window opens.
			int? id = EntryUtilities.ConvertEntryStringToInt(value, true);
			if (id.HasValue)
			{		
				EntryUtilities.ShowEntryNumber(id.Value, newWindow);
			}
		}
		
		//------------------------------------------------------------------------
		//
		//	Show an Entry object
		//
		//------------------------------------------------------------------------
		public static void ShowEntry(IEntry entry)
		{
			ShowEntry(entry, false);
		}

		public static void ShowEntry(IEntry entry, bool newWindow)
		{
			try
			{
				string entryContent = entry.Content.Content;
				// Remembers the current source index so that a temporary switch below can be
				// undone afterwards.
				IIndex originalIndex = MultiTermServices.TermbaseService.ActiveTermbase.Source;
				ITermHit termHit = Garletor.MultiTerm.Client.TermAccess.DataContainers.TermHit.FromEntry(MultiTermServices.TermbaseService.ActiveTermbase.Id, MultiTermServices.TermbaseService.ActiveTermbase.Source.Label, entry);
				// If the entry gives no hit for the current source index, each index in the
				// definition is tried in order, and the first one that gives a hit becomes the
				// active source. For example, if the source is English and the indexes are German
				// then French, a German hit sets Source to German before the window opens.
				if (termHit == null && MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Definition.Indexes.Count > 0)
				{			
					foreach (IIndex index in MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Definition.Indexes)
					{
						termHit = Garletor.MultiTerm.Client.TermAccess.DataContainers.TermHit.FromEntry(MultiTermServices.TermbaseService.ActiveTermbase.Id, index.Label, entry);
						if (termHit != null)
						{
							MultiTermServices.TermbaseService.ActiveTermbase.Source = index;
							break;
						}
					}
				}

				if (termHit != null) 
				{
					MultiTermServices.TermService.RequestOpenTermWindow(termHit, newWindow);					
				}
				// Restores the remembered source if the loop changed it; the two indexes are
				// compared by label.
				if (originalIndex.Label != MultiTermServices.TermbaseService.ActiveTermbase.Source.Label)
				{
					MultiTermServices.TermbaseService.ActiveTermbase.Source = originalIndex;
				}
			}
// Handle the exception here so we don't get further exceptions		  		
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// An entry that does not exist is recognised by the COM error code or by text in
				// the message, and is reported as an invalid entry number using the entry's ID.
				// Any other COM error is shown as an error.
				if (ex.ErrorCode == -2147220940 || ex.Message.Contains("80040234") || ex.Message.Contains("The entry number does not exist in this termbase"))
				{
					ShowInvalidEntryNumberMessage(entry.ID);
				}
				else
				{
					GlobalServices.MessageService.ShowError(ex);
				}
			}
			catch (System.SystemException ex)
			{
				// Non-COM system exceptions get the same message-text test, without the error-code
				// check.
				if (ex.Message.Contains("80040234") || ex.Message.Contains("The entry number does not exist in this termbase"))
				{
					ShowInvalidEntryNumberMessage(entry.ID);
				}
				else
				{
					GlobalServices.MessageService.ShowError(ex);
				}
			}
			catch (Exception ex)
			{
				GlobalServices.MessageService.ShowError(ex);
			}
		}

		//------------------------------------------------------------------------
		//
		//	What the user may do with an entry
		//
		//------------------------------------------------------------------------

		/// <summary>
		/// The user who holds the entry's edit lock, or null when it is not locked.
		/// </summary>
		public static string GetEntryLockedBy(this IEntry entry)
		{
			// An empty lock owner counts as not locked, so callers only need to test for null.
			return string.IsNullOrEmpty(entry.LockedBy) ? null : entry.LockedBy;
		}

		/// <summary>
		/// A local termbase's entries are all readable; a server termbase's need a live connection and, for an entry
		/// of an entry class, the right to read that class.
		/// </summary>
		public static bool IsEntryReadable(this IEntry entry, TermbaseStatus termbase)
		{
			// A local termbase returns true without checking the connection or the entry class.
			if (termbase.Information.Local)
			{
				return true;
			}
			if (!termbase.ConnectionAlive)
			{
				return false;
			}

			string entryClass = entry.Content.EntryClass;
			// An entry without an entry class is readable once connected; otherwise the user's
			// read permission on that class decides.
			return string.IsNullOrEmpty(entryClass) || termbase.Termbase.AccessPermissions.EntryClasses[entryClass].Read;
		}

		/// <summary>
		/// The termbase can be edited and the user may write the entry's entry class.
		/// </summary>
		public static bool IsEntryWriteable(this IEntry entry, TermbaseStatus termbase)
		{
			return termbase.IsEditable && TermUtilities.HasEntryClassWriteAccess(termbase, entry);
		}

		public static bool CanDeleteEntry(this IEntry entry)
		{
			// The delete, copy and merge rights below come from the entry's own termbase, not from
			// a termbase passed in.
			return entry.Termbase.CanDeleteEntry;
		}

		public static bool CanCopyEntry(this IEntry entry)
		{
			return entry.Termbase.CanCopyEntry;
		}

		public static bool CanMergeEntry(this IEntry entry)
		{
			return entry.Termbase.CanMergeEntry;
		}

		//------------------------------------------------------------------------
		//
		//	Get an int from a string value
		//
		//------------------------------------------------------------------------
		public static int? ConvertEntryStringToInt(string value)
		{
			return EntryUtilities.ConvertEntryStringToInt(value, false);
		}

		public static int? ConvertEntryStringToInt(string value, bool showError)
		{
			// Assume "" means *
			if (value != null && !showError)
			{
				// This applies only when showError is false: blank text or "*" means no particular
				// entry, and null is returned silently. With showError true, both fall through to
				// the parse, fail, and show the format message.
				if (value.Trim() == string.Empty || value == "*")
				{
					return null;
				}
			}
			
			int result;
			// With the default style, TryParse accepts surrounding whitespace and a sign: " 42 "
			// gives 42 and "-3" gives -3. "4.2" and out-of-range numbers fail.
			if (int.TryParse(value, out result))
			{
				return result;
			}

			if (showError)
			{
				string message = string.Format(ResourceLibrary.GetString("Error_SearchId_InvalidFormat"), value);
				GlobalServices.MessageService.ShowInformation((IWin32Window)null, message);
			}						
			
			return null;
		}

		//------------------------------------------------------------------------
		//
		//	Local methods
		//
		//------------------------------------------------------------------------
		private static void ShowInvalidEntryNumberMessage(int entryId)
		{
			// The entry ID fills the first placeholder of the resource text.
			string message = string.Format(ResourceLibrary.GetString("Invalid_Entry_Number"), entryId);
			GlobalServices.MessageService.ShowInformation((IWin32Window)null, message);
		}
	}
}
