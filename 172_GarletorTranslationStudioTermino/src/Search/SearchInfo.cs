using System;
using System.Linq;
using System.Text;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology.Search
{
	internal static class IIndexExtension
	{
		public static string Major(this ILanguage idx)
		{
			// Only the region-neutral locale name is returned, so regional variants of one
			// language share a value.
			return idx.Locale.RegionNeutralName;
		}
	}

	/// <summary>
	/// Information about failure or success of client's attempt to request a <see cref="SearchResult"/> object.
	/// </summary>
	public class SearchInfo
	{
	    public TermbaseContext TermbaseContext { get; set; }

		/// <summary>
		/// to find out if hits found 
		/// </summary>
		public bool HitsFound { get; set; }

		/// <summary>
		/// The text of error message, if none - null
		/// </summary>
		public string ErrorMessage { get; set; }

		/// <summary>
		/// The error code, -1 after an error, otherwise 0.
		/// </summary>
		public int ErrorCode { get; set; }

		public void SetSearchContext(TermbaseSearchParams tbParams)
		{
		    TermbaseContext = tbParams.TermbaseContext;
		}

		/// <summary>
		/// Set error message text and improper code.
		/// </summary>
		/// <param name="ex">The exception within the context of which the error had occurred. 
		/// Get the exception's message as error's text.</param>
		public void SetError(Exception ex)
		{
			// ErrorCode stays 0 until an error is set; nothing here resets it.
			ErrorCode = -1;
			ErrorMessage = ex.Message;
		}
	}

	/// <summary>
	/// A <see cref="SearchResult"/> object position.
	/// </summary>
	public struct SearchPosStruct
	{
		/// <summary>
		/// The Term value accessor/mutator property taking its object from <see cref="GetTerm"/>/<see cref="SetTerm"/> appropriatly.
		/// </summary>
		/// <value>Using a string representing a serie of "valueN, " with valueN ranging from 0 to N, we change the term value according to that serie.</value> 
		public string Term { get; set; }

		/// <summary>
		/// The EntryId value accessor/mutator property.
		/// </summary>
		/// <value>Using an integer, we change the current term's EntryId to that integer value.</value> 
		public int EntryId { get; set; }


		/// <summary>
		/// Set the term value to the given termText.
		/// </summary>
		/// <param name="termText">The given term whose value will replace the current one.</param>
		public void SetTerm(string termText)
		{
			// A null term stays null rather than becoming an empty string, so GetTerm can tell the
			// two apart only by returning null for both.
			if (termText == null)
			{
				Term = null;
				return;
			}

			StringBuilder resultTerm = new StringBuilder();

			for (int i = 0; i < termText.Length; i++)
			{
				// Each UTF-16 code unit is written as its decimal number, joined by commas with no
				// spaces; "Ab" becomes "65,98".
				resultTerm.Append(Convert.ToInt32(termText[i]));

				if (i < termText.Length - 1)
				{
					resultTerm.Append(",");
				}
			}

			Term = resultTerm.ToString();
		}


		/// <summary>
		/// Returns the current term value as a string.
		/// </summary>
		/// <returns>Returns a string of "valueN, " with valueN ranging from 0 to N.</returns> 
		public string GetTerm()
		{
			if (Term == null || Term.Length == 0)
			{
				return null;
			}

			StringBuilder resultTerm = new StringBuilder();

			// Splitting on commas reverses SetTerm; an empty term was already turned away above,
			// so every piece should hold one code.
			string[] codes = Term.Split(',');

			try
			{
				for (int i = 0; i < codes.Length; i++)
				{
					// A piece that is not a number or exceeds the char range throws; decoding
					// stops there and the characters read so far are returned.
					resultTerm.Append((char)Convert.ToInt32(codes[i]));
				}
			}
			catch (Exception)
			{
				// Term is non-empty here, so this test never returns; a partial result falls
				// through.
				if (Term == null || Term.Length == 0)
					return null;
			}

			return resultTerm.ToString();
		}


		public override string ToString()
		{
			StringBuilder tmp = new StringBuilder();
			tmp.AppendFormat("EntryId = {0}, ", EntryId);
			tmp.AppendFormat("Term = {0}, ", GetTerm());
			return tmp.ToString();
		}
	}
}
