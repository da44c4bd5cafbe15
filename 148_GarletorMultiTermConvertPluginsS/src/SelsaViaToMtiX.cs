using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders;
using Garletor.MultiTerm.Convert.Builders.Entry;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.SelsaVia
{
	/// <summary>
	/// Base class for plugins which convert Microsoft Access databases made with
	/// versions of GARLETOR MultiTerm prior to version 2005. That is, Access databases
	/// consisting of the four tables with names ending in _core, _fld, _entry and _enfld.
	/// </summary>
	public abstract class SelsaViaToMtiX : System.IDisposable,
		Garletor.MultiTerm.Convert.Api.IConversionPlugin,
		IOtherToMtiX,
		IPlugin,
		Garletor.MultiTerm.Convert.Wizard.IWizardPagesHost
	{
		private enum State { Created, Initted, PreProcessed, Executed, PostProcessed };
		private State mState;
		private Garletor.MultiTerm.Convert.Api.ConversionDefinition mConversionDefinition;
		private System.Data.OleDb.OleDbConnection mDbConn;
		private System.Data.OleDb.OleDbCommand mSelectConcept;
		private System.Data.OleDb.OleDbCommand[] mSelectFields;
		private System.Collections.ArrayList mConceptIDs;
		private int mConceptIdx;

		// hacks to get around lack of multiple inheritance:
		/// <summary>
		/// override this method to determine if the MDB file is a valid TB of this type.
		/// </summary>
		public abstract bool isValidDatabase(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to SELECT distinct language IDs
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand selectLcids(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to select descriptive field definitions. First column must be name,
		/// second column must be MT type (Date, text or picklist), third column must be multiplicity flag.
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand selectFields(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to select the admitted values of a picklist. It will have 
		/// a single parameter: the name of the field for which picklist values are required. This
		/// function is called once per descriptive field.
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand selectFieldPicklistValues(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to select a list of all the concept IDs in the Access database
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand selectConceptIds(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to select all the term data. It will have a single parameter:
		/// the concept ID for which data is required.
		/// 
		/// First column must be lang, second column must be UTF8 term.
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand selectConceptData(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to select all the data items which are not part of the term data.
		/// It will have a single parameter: the concept ID for which the data is required.
		/// 
		/// First column must be lang, second column must be the name of the field, third
		/// column must be the value. The fields are assumed to be term-level.
		/// 
		/// This method will be called once per field for each concept, so it composite commands must be
		/// prepared beforehand by PreProcess().
		/// </summary>
		public abstract System.Data.OleDb.OleDbCommand[] selectFieldData(System.Data.OleDb.OleDbConnection conn);
		/// <summary>
		/// override this method to map your type codes of descriptive fields to a MT type code.
		/// </summary>
		public abstract Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.FieldTypes mtFieldTypeFromGarletorTbFieldType(int t);
		// end of hacks
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SelsaViaToMtiX()
		{
			// warning: returning out of a constructor or an 'except' clause in a constructor
			// without calling mMut.ReleaseMutex() causes the mutex to be held by the calling
			// thread. Imagine releasing the mutex but imagine the wrong thread was releasing it...
			if ( ! mMut.WaitOne() )
			{
				throw new System.Exception(string.Format(Localization.GetString("tbtomtix.ngetmutex"), GetType().Name));
			}
			// localeInitted is read and written only while the mutex is held. This way
			// localization is initialised once per process even when plugins are constructed on
			// several threads.
			if ( ! localeInitted )
			{
				try
				{
					Localization.InitLocalization("Garletor.MultiTerm.Convert.Plugins.SelsaVia.Resource.strings");
				}
				catch
				{
					// The mutex must be released before rethrowing. Otherwise this thread keeps it
					// and constructors on other threads block in WaitOne.
					mMut.ReleaseMutex();
					throw;
				}
			}
			localeInitted = true;
			mMut.ReleaseMutex();
			mState = State.Created;
		}
		
		~SelsaViaToMtiX()
		{
			Dispose();
		}
		
		private struct GarletorHist
		{
			public string locale;
			public string term;
			public string origUser;
			public DateTime origDate;
			public string modUser;
			public DateTime modDate;
		}
		
		private static Term langFindTerm(Index lang, string val)
		{
			if ( lang == null )
			{
				throw new System.InvalidOperationException();
			}
			foreach (Term t in lang.Terms)
			{
				if ( t.Value == val )
				{
					return t;
				}
			}
			return null;
		}
		
		private static void CreateHistory(XmlElement xmlParent,
			string origUser, DateTime origDate, string modUser, DateTime modDate)
		{
			if (xmlParent == null)
			{
				return;
			}
			// The origination and modification groups are written as a pair or not at all.
			if ( origUser == null || modUser == null )
			{
				return;
			}
			XmlElement xmlHist = xmlParent.OwnerDocument.CreateElement("transacGrp");
			XmlElement xmlHistOWho = xmlParent.OwnerDocument.CreateElement("transac");
			xmlHistOWho.SetAttribute("type", "origination");
			xmlHistOWho.InnerText = origUser;
			xmlHist.AppendChild(xmlHistOWho);
			XmlElement xmlHistODate = xmlParent.OwnerDocument.CreateElement("date");
			// "s" writes the sortable form yyyy-MM-ddTHH:mm:ss, the same format Execute parses
			// dates with.
			xmlHistODate.InnerText = origDate.ToString("s");
			xmlHist.AppendChild(xmlHistODate);
			xmlParent.AppendChild(xmlHist);
			
			xmlHist = xmlParent.OwnerDocument.CreateElement("transacGrp");
			xmlHistOWho = xmlParent.OwnerDocument.CreateElement("transac");
			xmlHistOWho.SetAttribute("type", "modification");
			xmlHistOWho.InnerText = modUser;
			xmlHist.AppendChild(xmlHistOWho);
			XmlElement xmlHistMDate = xmlParent.OwnerDocument.CreateElement("date");
			xmlHistMDate.InnerText = modDate.ToString("s");
			xmlHist.AppendChild(xmlHistMDate);
			xmlParent.AppendChild(xmlHist);
		}
		
		private static int indexOfInvalidXml(string s)
		{
			// the XML specification: http://www.w3.org/TR/REC-xml/#charsets
			foreach (char c in s)
			{
				// Accepts 0x20–0xFFFD plus tab, LF and CR. Other control chars and 0xFFFE/0xFFFF
				// are rejected, while surrogate halves fall inside the range and pass.
				if ( (c >= 32 && c <= 0xfffd) ||
					c == '\t' || c == '\n' || c == '\r')
				{
					continue;
				}
				// IndexOf finds the current position, because an earlier copy of c would already
				// have been returned.
				return s.IndexOf(c);
			}
			return -1;
		}
		
		// translates a char which was in windows-1252 in mdb file in U.S.A into the actual char.
		private static int win1252char(char c)
		{
			// For our purposes, (c <= 0xff) means char fits in windows-1252
			if (c <= 0xff)
			{
				// Chars up to 0xFF pass unchanged. Above that, only the Unicode chars that
				// windows-1252 places at 0x80–0x9F are mapped back to their byte.
				return c;
			}
			// everything not listed in http://support.microsoft.com/kb/290098 is rejected:
			switch ((int)c)
			{
			case 8364:
				return 0x80;
			case 8218:
				return 0x82;
			case 402:
				return 0x83;
			case 8222:
				return 0x84;
			case 8230:
				return 0x85;
			case 8224:
				return 0x86;
			case 8225:
				return 0x87;
			case 710:
				return 0x88;
			case 8240:
				return 0x89;
			case 352:
				return 0x8a;
			case 8249:
				return 0x8b;
			case 338:
				return 0x8c;
			case 381:
				return 0x8e;
			case 8216:
				return 0x91;
			case 8217:
				return 0x92;
			case 8220:
				return 0x93;
			case 8221:
				return 0x94;
			case 8226:
				return 0x95;
			case 8211:
				return 0x96;
			case 8212:
				return 0x97;
			case 732:
				return 0x98;
			case 8482:
				return 0x99;
			case 353:
				return 0x9a;
			case 8250:
				return 0x9b;
			case 339:
				return 0x9c;
			case 382:
				return 0x9e;
			case 376:
				return 0x9f;
			default:
				// Any other char cannot have come from a windows-1252 byte. Throwing here makes
				// tryDecode return the text as stored.
				throw new Exception();
			}
		}
		
		// written based upon mdb files seen produced by Garletor.MultiTerm.Convert.Plugins.Notepad
		private static string utf8_1252_decode(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				// Each char is first turned back into the windows-1252 byte it would have been. A
				// char with no such byte throws inside win1252char.
				int c = win1252char(s[i]);
				if (c > 0xff)
				{
					throw new Exception(string.Format("{0} {1}: invalid char {2} ({3})", s, i, (char)c, c));
				}
				
				int n = 0;
				// n counts the leading 1 bits of the byte. It is 0 for an ASCII byte and 2 or more
				// for a lead byte; a lone continuation byte (10xxxxxx) gives n == 1 and is
				// rejected.
				while (( c & (0x80 >> n) ) != 0)
				{
					n++;
				}
				if (n == 1)
				{
					throw new Exception(string.Format("{0} {1}: n == 1", s, i));
				}
				c &= 0xff >> n;
				while (n > 1)
				{
					i++;
					if (i >= s.Length)
					{
						throw new Exception(string.Format("{0} {1}: Not enough bytes available", s, i));
					}
					int c2 = win1252char(s[i]);
					// Each following byte must have the form 10xxxxxx. Anything else, or running
					// out of characters, throws, so tryDecode keeps the original text.
					if ( c2 > 0xff || (c2 & 0x80) == 0 || (c2 & 0x40) != 0 )
					{
						throw new Exception(string.Format("{0} {1}: Invalid extra byte {2} ({3})", s, i, (char)c2, c2));
					}
					// Worked example: "Ã©" maps back to bytes 0xC3, 0xA9. Here n = 2 and c = 0xC3
					// & 0x3F = 0x03, then (0x03 << 6) | (0xA9 & 0x3F) = 0xC0 | 0x29 = 0xE9, which
					// is 'é'.
					c = ( c << 6 ) | ( c2 & ( 0xff >> 2 ) );
					n--;
				}
				sb.Append((char)c);
			}
			return sb.ToString();
		}
		
		private static
		string tryDecode(string s)
		{
			// the GARLETOR MultiTerm 7.x COM plugin unconditionally performs a utf8-encode operation
			// on anything it stores in a _fld.fldTxt or _core.cdeTxt field. Thus if anyone has
			// non-English text in TBs converted from GARLETOR/xdb, they'll get exactly this unwanted effect.
			// The following function reverses the octet-stream utf8-encode as performed
			// by the GARLETOR MultiTerm plugin exactly as it 'encoded' text created using windows-1252.
			// The plugin and this converter thus had the same problem, but this code undoes that.
			try
			{
				// Pure ASCII decodes to itself, so only text holding such byte sequences changes.
				// Text that is not a valid sequence throws and comes back unchanged.
				return utf8_1252_decode(s);
			}
			catch
			{
				// there is no way to decode this text - it definitely needs the extra codec
				// so presumably the data has been saved properly this time - return.
				return s;
			}
		}
		
		#region IConversionPlugin Members
		/// <summary>
		/// Cleanup the object.
		/// </summary>
		public void Dispose()
		{
			mConversionDefinition = null;
			if (mDbConn != null)
			{
				if (mDbConn.State != System.Data.ConnectionState.Closed)
				{
					mDbConn.Close();
				}
				mDbConn.Dispose();
				mDbConn = null;
			}
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.ConversionDefinition" />
		/// </summary>
		public Garletor.MultiTerm.Convert.Api.ConversionDefinition ConversionDefinition
		{
			get
			{
				return mConversionDefinition;
			}
			set
			{
				mConversionDefinition = value;
			}
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.InputFileFilter" />
		/// </summary>
		public string InputFileFilter
		{
			get
			{
				return Localization.GetString(GetType().Name + ".pluginInputFilter");
			}
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.OutputFileFilter" />
		/// </summary>
		public string OutputFileFilter
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Init()" />
		/// </summary>
		public void Init()
		{
			if (mConversionDefinition == null)
			{
				throw new System.InvalidOperationException();
			}
			try
			{
				string connstr = "Provider=" + "Microsoft.Jet.OLEDB.4.0; " +
					"Data Source=" + mConversionDefinition.InputFileName;
				if (mDbConn != null)
				{
					// Init may be called again. The open connection is kept only if it already
					// passed validation (state past Created) and points at the same file;
					// otherwise it is replaced.
					if (mState != State.Created && connstr == mDbConn.ConnectionString)
					{
						mState = State.Initted;
						return;
					}
					mDbConn.Dispose();
					mDbConn = null;
				}
				mDbConn = new OleDbConnection(connstr);
				mDbConn.Open();
				if ( ! isValidDatabase(mDbConn) )
				{
					throw new System.Exception(string.Format(
						Localization.GetString("tbtomtix.invalidfile"),
						mConversionDefinition.InputFileName));
				}
			}
			catch
			{
				// Any failure, including a file that fails isValidDatabase, drops the connection
				// and leaves mState unchanged, so a retry opens the file afresh.
				if (mDbConn != null)
				{
					mDbConn.Dispose();
					mDbConn = null;
				}
				throw;
			}
			mState = State.Initted;
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Name" />
		/// </summary>
		public string Name
		{
			get
			{
				return Localization.GetString(GetType().Name + ".pluginTitle");
			}
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Description" />
		/// </summary>
		public string Description
		{
			get
			{
				return Localization.GetString(GetType().Name + ".pluginDescription");
			}
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.UniqueId" />
		/// </summary>
		public System.Guid UniqueId
		{
			get
			{
				// The concrete plugin type must carry a GuidAttribute; without one, attrs[0]
				// throws.
				object[] attrs = GetType().GetCustomAttributes(typeof(GuidAttribute), true);
				return new System.Guid(((GuidAttribute)attrs[0]).Value);
			}
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Save(Garletor.MultiTerm.Convert.Utility.DataHelper)" />
		/// </summary>
		public void Save(Garletor.MultiTerm.Convert.Utility.DataHelper helper)
		{
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Load(Garletor.MultiTerm.Convert.Utility.DataHelper)" />
		/// </summary>
		public void Load(Garletor.MultiTerm.Convert.Utility.DataHelper helper)
		{
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.PreProcess()" />
		/// </summary>
		public bool PreProcess()
		{
			try
			{
				if (mState != State.Initted)
				{
					throw new System.InvalidOperationException();
				}
				
				// All concept IDs are read up front. Execute then converts one per call, indexed
				// by mConceptIdx.
				mConceptIDs = new System.Collections.ArrayList();
				mConceptIdx = 0;
				System.Data.OleDb.OleDbCommand colCmd = selectConceptIds(mDbConn);
				System.Data.OleDb.OleDbDataReader colReader = colCmd.ExecuteReader(
					CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
				while ( colReader.Read() )
				{
					mConceptIDs.Add(colReader.GetValue(0).ToString());
				}
				colReader.Close();
				
				// The per-concept commands are prepared once here and reused with a new parameter
				// value for each concept.
				mSelectConcept = selectConceptData(mDbConn);
				mSelectConcept.Prepare();
				mSelectFields = selectFieldData(mDbConn);
				foreach (OleDbCommand c in mSelectFields)
				{
					c.Prepare();
				}
				
				mState = State.PreProcessed;
				
				// Success and failure both return false. A failed PreProcess shows only as the
				// state staying Initted, which makes Execute throw.
				return false;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Execute()" />
		/// </summary>
		public XmlDocument Execute()
		{
			// Once every concept has been returned, further calls yield null.
			if (mState == State.Executed)
			{
				return null;
			}
			if (mState != State.PreProcessed)
			{
				throw new System.InvalidOperationException();
			}
			if (mConceptIdx >= mConceptIDs.Count)
			{
				mState = State.Executed;
				return null;
			}
			
			string cidAsString = "[none]";
			XmlDocument ret = null;
			try
			{
				int convertedEntryID = int.Parse(mConceptIDs[mConceptIdx].ToString());
				cidAsString = convertedEntryID.ToString();
				Garletor.MultiTerm.Convert.Builders.Entry.Builder entry = new Garletor.MultiTerm.Convert.Builders.Entry.Builder();
				entry.Indexes = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Indexes();
				entry.Fields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
				
				// These are sentinels. oDate starts at MaxValue and mDate at MinValue, so the
				// concept history takes the earliest origination and the latest modification over
				// all its term rows.
				string oWho = null;
				DateTime oDate = DateTime.MaxValue;
				string mWho = null;
				DateTime mDate = DateTime.MinValue;
				System.Collections.ArrayList hist = new System.Collections.ArrayList();
				
				mSelectConcept.Parameters[0].Value = convertedEntryID;
				OleDbDataReader rdr = mSelectConcept.ExecuteReader(
					CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
				try
				{
					while ( rdr.Read() )
					{
						// Columns used are 0 for the language ID, 2 for the term, 3/4 for the
						// origination user and date, and 5/6 for the modification user and date.
						locale loc = locale.fromLCID( int.Parse(rdr.GetValue(0).ToString()) );
					
						string termVal = tryDecode( rdr.GetValue(2).ToString() );
					
						GarletorHist cdeHist = new GarletorHist();
						cdeHist.locale = loc.code;
						cdeHist.term = termVal;
						cdeHist.origUser = rdr.GetValue(3).ToString();
						try
						{
							cdeHist.origDate = DateTime.ParseExact(rdr.GetValue(4).ToString(), "s", null);
						}
						catch
						{
							// An unparseable date blanks its user, which keeps this row out of the
							// concept-level history.
							cdeHist.origUser = "";
							cdeHist.origDate = DateTime.MaxValue;
						}
						cdeHist.modUser = rdr.GetValue(5).ToString();
						try
						{
							cdeHist.modDate = DateTime.ParseExact(rdr.GetValue(6).ToString(), "s", null);
						}
						catch
						{
							cdeHist.modUser = "";
							cdeHist.modDate = DateTime.MinValue;
						}

						// Checked on the decoded text before XmlToPlain, so the reported index points
						// into that value.
						int termValInvalidIdx = indexOfInvalidXml(termVal);
						if (termValInvalidIdx >= 0)
						{
							throw new Exception(string.Format(
								Localization.GetString("tbtomtix.termbadchar"),
								convertedEntryID, loc.desc, termVal, termValInvalidIdx, (int)(termVal[termValInvalidIdx])));
						}
					
						if (cdeHist.origUser != "" && cdeHist.origDate < oDate)
						{
							oWho = cdeHist.origUser;
							oDate = cdeHist.origDate;
						}
						if (cdeHist.modUser != "" && cdeHist.modDate > mDate)
						{
							mWho = cdeHist.modUser;
							mDate = cdeHist.modDate;
						}
					
						Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Index lang = entry.Indexes[loc.desc];
						if ( lang == null )
						{
							lang = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Index(loc.desc, loc.code);
							lang.Terms = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Terms();
							lang.Fields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
							entry.Indexes.Add(lang);
						}
						// The term is parsed as an XML fragment and reduced to its text, so "a &amp;
						// b" becomes "a & b". Malformed markup throws, and the whole entry is logged
						// as failed.
						termVal = XmlToPlain(termVal);
						Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Term term = langFindTerm(lang, termVal);
						// A term repeated in one language is added once, and only its first row's
						// history is kept for the term. Every row still counts toward the concept
						// history.
						if ( term == null )
						{
							term = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Term(termVal);
							term.Fields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
							hist.Add(cdeHist);
							lang.Terms.Add(term);
						}
					}
				}
				finally
				{
					rdr.Close();
				}
				
				foreach (OleDbCommand c in mSelectFields)
				{
					c.Parameters[0].Value = convertedEntryID;
					rdr = c.ExecuteReader(
						CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
					try
					{
						while ( rdr.Read() )
						{
							// Columns are 0 for the language ID, 2 for the term, 3 for the field name
							// and 4 for the field value. The term goes through XmlToPlain, as in the
							// term query, so it matches the stored term.
							locale loc = locale.fromLCID( int.Parse(rdr.GetValue(0).ToString()) );
							string termVal = tryDecode( rdr.GetValue(2).ToString() );
							string fldName = tryDecode( rdr.GetValue(3).ToString() );
							string fldValue = tryDecode( rdr.GetValue(4).ToString() );
						
							{
								int fldValueInvalidIdx = indexOfInvalidXml(fldValue);
								if (fldValueInvalidIdx >= 0)
								{
									throw new Exception(string.Format(
										Localization.GetString("tbtomtix.fieldbadchar"),
										convertedEntryID, loc.desc, termVal, fldName, fldValue, fldValueInvalidIdx,
										(int)(fldValue[fldValueInvalidIdx])));
								}
							}
						
							// A field row whose language or term did not come from the term query
							// fails the whole entry. langFindTerm throws on a missing language, and an
							// unknown term throws below.
							Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Index lang = entry.Indexes[loc.desc];
							termVal = XmlToPlain(termVal);
							Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Term term = langFindTerm(lang, termVal);
							if ( term == null )
							{
								throw new System.InvalidOperationException();
							}
							Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField field = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField(fldName);
							field.Value = fldValue;
							term.Fields.Add(field);
						}
					}
					finally
					{
						rdr.Close();
					}
				}
				
				ret = entry.Content;
				XmlElement convertedEntryElem = ret.CreateElement("concept");
				convertedEntryElem.InnerText = convertedEntryID.ToString();
				ret.DocumentElement.AppendChild(convertedEntryElem);
				// Concept-level history is written only when both an origination and a
				// modification were found.
				if (oDate < DateTime.MaxValue && mDate > DateTime.MinValue)
				{
					CreateHistory(ret.DocumentElement,
						oWho, oDate, mWho, mDate);
				}
				foreach (XmlElement elClose in ret.SelectNodes("/conceptGrp/languageGrp/termGrp"))
				{
					// A termGrp without a language or term node simply gets no history.
					try
					{
						string loc = elClose.SelectSingleNode("../language/@lang").InnerText;
						string term = elClose.SelectSingleNode("term").InnerText;
						foreach (GarletorHist h in hist)
						{
							if (h.locale == loc && h.term == term)
							{
								CreateHistory(elClose,
									h.origUser, h.origDate, h.modUser, h.modDate);
								break;
							}
						}
					}
					catch
					{
					}
				}
			}
			catch (Exception e)
			{
				// One bad concept does not stop the run. It is logged with its ID ("[none]" if the
				// ID did not parse), and an empty document is returned in its place.
				ConversionDefinition.LogMessages.Add(
					Localization.GetString("ErrorConvertingEntry") + ", " + cidAsString
					+ "\r\n" + e.Message);
				ret = new XmlDocument();
			}
			
			if (ActionProgress != null)
			{
				// Progress is reported before the increment, so it starts at 0. With 4 concepts
				// the calls report 0, 25, 50 and 75.
				ActionProgress(100 * mConceptIdx / mConceptIDs.Count);
			}
			mConceptIdx++;
			if (mConceptIdx == mConceptIDs.Count)
			{
				mState = State.Executed;
			}
			
			return ret;
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.PostProcess()" />
		/// </summary>
		public bool PostProcess()
		{
			try
			{
				// PostProcess disposes the prepared commands but leaves the connection open,
				// because CreateTermbaseDefinition still reads from it. Only Dispose closes it.
				if (mState != State.PreProcessed && mState != State.Executed)
				{
					throw new System.InvalidOperationException();
				}
				
				if (mSelectConcept != null)
				{
					mSelectConcept.Dispose();
					mSelectConcept = null;
				}
				if (mSelectFields != null)
				{
					foreach (OleDbCommand c in mSelectFields)
					{
						c.Dispose();
					}
					mSelectFields = null;
				}
				
				mConceptIDs = null;
				
				mState = State.PostProcessed;
				
				return false;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.CreateTermbaseDefinition()" />
		/// </summary>
		public XmlDocument CreateTermbaseDefinition()
		{
			try
			{
				// This needs only the open connection, so it may run at any time after PreProcess.
				if (mState != State.PreProcessed && mState != State.Executed && mState != State.PostProcessed)
				{
					throw new System.InvalidOperationException();
				}
				
				Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Builder outputDoc = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Builder();
				outputDoc.Indexes = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.Indexes();
				outputDoc.DescriptiveFields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
				outputDoc.TermFields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
				outputDoc.EntryFields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
				outputDoc.IndexFields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveFields();
				outputDoc.HistoryFields = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.HistoryFields();
				System.Data.OleDb.OleDbCommand colCmd = selectLcids(mDbConn);
				System.Data.OleDb.OleDbDataReader colReader = colCmd.ExecuteReader(
					CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
				while ( colReader.Read() )
				{
					locale ll = locale.fromLCID(int.Parse(colReader.GetValue(0).ToString()));
					outputDoc.Indexes.Add(ll.desc, ll.code);
				}
				colReader.Close();
				colCmd = selectFields(mDbConn);
				colReader = colCmd.ExecuteReader(
					CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
				while ( colReader.Read() )
				{
					Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField f = new Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField(colReader.GetValue(0).ToString());
					f.Type = mtFieldTypeFromGarletorTbFieldType(int.Parse(colReader.GetValue(1).ToString()));
					// Any nonzero multiplicity flag marks the field as repeatable.
					f.IsMultiple = int.Parse(colReader.GetValue(2).ToString()) != 0;
					// Every field is term-level, so each one is registered both as a descriptive
					// field and as a term field.
					f.Level = Level.Term;
					outputDoc.DescriptiveFields.Add(f);
					outputDoc.TermFields.Add(f);
				}
				colReader.Close();
				
				colCmd = selectFieldPicklistValues(mDbConn);
				// One prepared command serves every picklist field; only its parameter, the field
				// label, changes.
				colCmd.Prepare();
				foreach (Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField f in outputDoc.DescriptiveFields)
				{
					if (f.Type == Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.FieldTypes.Picklist)
					{
						colCmd.Parameters[0].Value = f.Label;
						colReader = colCmd.ExecuteReader(
							CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
						while ( colReader.Read() )
						{
							f.PicklistValues.Add(colReader.GetValue(0).ToString());
						}
						colReader.Close();
					}
				}
				
				XmlDocument ret = outputDoc.Content;
				
				// The builder's Multiply flags are overwritten with the database multiplicity.
				// Each node is matched to its field by its TextChild label.
				foreach (XmlElement el in ret.SelectNodes("/Output/Object/Tree//Node[NodeType=\"1\"]/Multiply"))
				{
					try
					{
						string name = el.SelectSingleNode("../TextChild").InnerText;
						if ( outputDoc.DescriptiveFields[name].IsMultiple )
						{
							el.InnerText = "1";
						}
						else
						{
							el.InnerText = "0";
						}
					}
					catch
					{
						// A node whose label matches no field defaults to repeatable.
						el.InnerText = "1";
					}
				}
				
				return ret;
			}
			catch
			{
				// Any failure yields null rather than an exception.
				return null;
			}
		}
		
		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.ActionProgress" />
		/// </summary>
		public event ActionProgressHandler ActionProgress;

		/// <summary>
		/// <see cref="Garletor.MultiTerm.Convert.Api.IConversionPlugin.Analyse()" />
		/// </summary>
		public void Analyse()
		{
		}

		#endregion

		#region IPlugin Members

		void IPlugin.Cancel(bool performCancel)
		{
		}

		void IPlugin.Rollback()
		{
		}

		#endregion

		// global cache means it does not block when another locale has already initted it
		private static bool localeInitted = false;
		private static Mutex mMut = new Mutex();
		
		private string XmlToPlain(string xml)
		{
			XmlDocument xd = new XmlDocument();
			XmlNode xn = xd.CreateElement("dummy");
			xn.InnerXml = xml;
			return xn.InnerText;
		}



		#region IWizardPagesHost Members

		public void OnBeforeShow()
		{
		}

		public void OnAfterShow()
		{
		}

		public Garletor.MultiTerm.Convert.Wizard.WizardPageCollection Pages
		{
			get
			{
				return new Garletor.MultiTerm.Convert.Wizard.WizardPageCollection();
			}
		}

		#endregion
	}
}
