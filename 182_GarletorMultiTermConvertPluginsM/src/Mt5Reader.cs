using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;


using Message = System.Windows.Forms.MessageBox;

using MsgText = Garletor.MultiTerm.Convert.Utility.Localization;
using TermDesc = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;


namespace Garletor.MultiTerm.Convert.Plugins.Mt5
{
	using System.Diagnostics;
	using Garletor.MultiTerm.Convert.Plugins.Mt5.Gui;
	using Garletor.MultiTerm.Convert.Utility;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Read entries from an MTW file
	/// </summary>
	public class Mt5Reader
	{					
		private string fileName; 
		private string txtFileName;
		private StreamReader entryReader;
		private Mt5ToMtiX parent;

		/// <summary>
		/// Maps each Index to an ArrayList of upper-cased terms. ExtractIndexInfo fills it during
		/// the ReadTermsOnly pass, and GetIndexTerm searches it to label cross references.
		/// </summary>
		private ListDictionary indexTerms;
		private bool manualDefinition;

		private SmallProgressForm spForm = null;
		
		private Process preConversionProcess = null;

		/// <summary>
		/// Set for each language group while reading an entry, and reset at every ReadEntry. Until
		/// then, field text is recoded with the field's own locale.
		/// </summary>
		private TermDesc.Index lastReadIndex;
		/// <summary>
		/// The last Text field seen in the pre-read. Picklist fields that follow it are registered
		/// as its children. It is cleared at every language and term line.
		/// </summary>
		private TermDesc.DescriptiveField lastTextField;

		#region Win32 find window API's
		/// <summary>
		/// The FindWindowEx API.
		/// The function retrieves a handle to a window whose class name and window name match the specified strings.
		/// The function searches child windows, beginning with the one following the specified child window. 
		/// </summary>
		/// <param name="hwndParent">A handle to the parent window whose child windows are to be searched.</param>
		/// <param name="hwndChildAfter">A handle to a child window. The search begins with the next child window in the Z order.</param>
		/// <param name="className">The class name to search for. It can be the window class atom.</param>
		/// <param name="caption">The window name (the window's title).</param>
		/// <returns>If the function succeeds, the return value is the handle to the window that has the specified class
		/// and window names; if the function fails, the return value is NULL. </returns>
		[DllImport("user32.dll", EntryPoint="FindWindowEx") ]
		private static extern IntPtr FindWindowEx( IntPtr hwndParent, IntPtr hwndChildAfter, string className, string caption);
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fileName">The MTW file name</param>
		public Mt5Reader(string fileName, Mt5ToMtiX parent)
		{
			this.parent = parent; 
			this.fileName = fileName;										
			// The constructor blocks until the conversion tool has finished and its progress
			// dialog has closed. It throws if the tool produced no usable output.
			indexTerms = new ListDictionary();
			
			//convert the mtw-file to a txt-file
			ConvertMtwToXml();

		}
		
		
		/// <summary>
		/// Close the file
		/// </summary>
		public void Close()
		{
			if (entryReader != null)
			{
				entryReader.Close();
			}
			
			//remove the temporarily created files and folders
			try
			{
				// Removes the intermediate file, then its MtConvertTemp folder. Every failure is
				// swallowed, including a folder that is not empty, so Close can be called more
				// than once.
				File.Delete(txtFileName);
				string tempFolder = txtFileName.Substring(0, txtFileName.LastIndexOf("\\"));
				Directory.Delete(tempFolder);
			}
			catch{}			
		}

		/// <summary>
		/// Close the entry file and start at the beginning
		/// </summary>
		public void Reset()
		{
			// Needs an open reader. The next ReadEntry or ReadTermsOnly reopens the file at the
			// start.
			entryReader.Close();
			entryReader = null;
		}

		/// <summary>
		/// returns all indexes in an array
		/// </summary>
		/// <returns>the indexes</returns>
		public string[] GetIndexes()
		{
			//get all the indexes
			XmlDocument tags = ReadXmlFile("<fontGrp>", "</fontGrp>");
			
			//get all the different field types
			XmlNodeList nodeList = tags.DocumentElement.SelectNodes("item");			
			// Types are returned in file order. If there is no fontGrp section, the array is
			// empty.
			ArrayList tagValues = new ArrayList();
			
			foreach(XmlElement element in nodeList)
			{
				string indexType = element.GetAttribute("type");
				tagValues.Add(indexType);
			}
			
			return (string[])tagValues.ToArray(typeof(string));
		}

		/// <summary>
		/// returns all fields
		/// </summary>
		/// <returns></returns>
		public XmlDocument GetFields()
		{
			return ReadXmlFile("<fieldGrp>", "</fieldGrp>");
		}

		/// <summary>
		/// Read an entry
		/// </summary>
		/// <returns>null when no more record are found</returns>
		public XmlDocument ReadEntry(bool manual)
		{
			this.manualDefinition = manual;
			XmlDocument xmlEntry = new XmlDocument();
			#region get a valid streamReader
			if (entryReader == null)
			{
				// The file is read in the system ANSI code page. ConvertString turns text back
				// into bytes with the same encoding before decoding them with a locale encoding,
				// so both must stay Encoding.Default.
				entryReader = new StreamReader(txtFileName, Encoding.Default);
			}
			if (entryReader.Peek() == -1)
			{				
				return null;
			}
			#endregion
			// ReadTransacGrps expects a fixed sequence of lines straight after the conceptEntry
			// line.
			if (GoToElement("<conceptEntry>") == null)
			{
				return null;
			}
			xmlEntry.LoadXml("<conceptGrp/>");
			XmlElement xmlRoot = (xmlEntry.DocumentElement);
			lastReadIndex = null;
			//TransacGrps
			ReadTransacGrps( xmlRoot );
			// The first line that is not a descrip line is handed on as the first language line.
			string line = ReadFields(xmlRoot);
			//languageGrp (i.e. terms + descrip Grps inside them)
			ReadIndexes(xmlRoot, line);

			// Must run last, because it copies the entry-level modification user and date into
			// every transac and date left empty below it.
			FillEmptyHistoryFields(xmlRoot);
			
			return xmlEntry;
		}

		/// <summary>
		/// Convert the mtw file in a txt file with the tags converted to xml-tags
		/// </summary>
		public void ConvertMtwToXml()
		{
			//the exe to convert the mtw-file
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			FileInfo fi = new FileInfo(a.Location);
			            
			string exeName = fi.DirectoryName + "\\MigrationToolSPMT.exe";
			string mdxName = fi.DirectoryName + "\\MigrationToolSPMT.mdx";
			
			// find a location to write to
			string tempLocation = FindWriteableTempFolder(fi.Directory.FullName);
			
			// The intermediate output goes to <temp>\MtConvertTemp\intermediate.txt. Close deletes
			// both the file and the folder.
			string outputFilename = tempLocation + "\\MtConvertTemp\\intermediate";			
			if (!Directory.Exists(tempLocation + "\\MtConvertTemp"))
			{
				Directory.CreateDirectory(tempLocation + "\\MtConvertTemp");				
			}				
			txtFileName = outputFilename + ".txt";


			//start a progress form
			spForm = new SmallProgressForm();

			// Paths longer than 127 characters are rejected before the tool is started.
			if (this.fileName.Length > 127)
				throw new Exception("The input file path can't be longer than 126 characters.");
			
			//start the pre conversion tool			
			preConversionProcess = Process.Start(exeName, this.fileName + "," + mdxName + "," + txtFileName);
			// The thread drives the dialog's bar. Being a background thread, it does not keep the
			// process alive.
			Thread progressThread = new Thread(new ThreadStart(this.ProgressThreadFunc));
			progressThread.IsBackground = true;
			progressThread.Start();

			//wait until the conversion is done 
			spForm.ShowDialog();

			// The modal dialog returns once the thread has seen the tool exit. Output of 50 bytes
			// or less counts as failure, and Close clears the temp files before the throw.
			FileInfo newFile = new FileInfo(txtFileName);
			if ( !newFile.Exists || newFile.Length <= 50 ) 
			{
				this.Close();
				// delete files and folder
				throw new Exception("Evaluation failed.");
			}
		}

		/// <summary>
		/// Preliminary read of termcount, indexes & descriip elements
		/// </summary>
		/// <returns>true unless the file has no more terms to read</returns>
		public bool ReadTermsOnly()
		{			
			#region get a valid streamReader
			if (entryReader == null)
			{
				entryReader = new StreamReader(txtFileName, Encoding.Default);
			}
			if (entryReader.Peek() == -1)
			{				
				return false;
			}
			#endregion

			// Each call consumes lines up to the next language, term or descrip line, so callers
			// loop until it returns false. A line that matches in the middle but not at its start
			// is consumed and nothing is recorded.
			string line = GoToElement("<language", "<term", "<descrip");
			if (line == null) 
				return false;

			if (line.StartsWith("<language")) 
				ExtractIndexInfo(line);
			if (line.StartsWith("<term")) 
				ExtractTermInfo(line);
			if (line.StartsWith("<descrip")) 
				ExtractDescripInfo(line);			
			
			return (true);
		}

		/// <summary>
		/// The MTW file name
		/// </summary>
		public string FileName
		{
			get {return fileName;}
		}

		/// <summary>
		/// The position in the input file in percent
		/// </summary>
		public int CurrentPosition
		{
			// Measures the underlying stream, so it runs ahead of the lines parsed because
			// StreamReader buffers. Example: position 512 of 2048 gives 25. It needs an open
			// reader.
			get {return (int)(entryReader.BaseStream.Position * 100d / entryReader.BaseStream.Length); }
		}
			
		#region Progress
		private void ProgressThreadFunc() 
		{
			// first wait as long as the Password dialog is shown
			do
			{
				// Always sleeps at least once, then polls every 3 seconds while a top-level window
				// with this caption exists.
				Thread.Sleep(3000);
			}
			while (FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "Multiterm Convert - Password") != IntPtr.Zero);
			
			// update the progres bar with a slowing pattern until the preConversionProcess exits
			while (!preConversionProcess.HasExited)
			{
				// Each step waits Percentage/10+1 seconds: 1 s per step from 0 to 9, 6 s per step
				// from 50 to 59. The bar holds at 90 until the tool exits.
				int time = (spForm.Percentage / 10) + 1;
				Thread.Sleep(1000*time);
				if (spForm.Percentage < 90) spForm.Percentage += 1;
			}

			// finish the status bar
			spForm.Percentage = 100;
			Thread.Sleep(1000);

			//close the small progress form
			spForm.Percentage = 101;
		}
		#endregion

		#region Read Indexes
		private void ReadIndexes(XmlElement xmlRoot, string line)
		{
			// An empty line means ReadFields reached the end of the file.
			if (string.IsNullOrEmpty(line)) return;
			
			string tagName;
			string tagType;
			
			while (true)
			{
				ReadTag(line, out tagName, out tagType);
				// The first line that is not a language line is consumed and ends the entry.
				// ReadEntry later scans ahead to the next conceptEntry.
				if (tagName != "language") break;
				
				// Every language type in the file must be defined in the builder, since its Locale
				// is used below.
				TermDesc.Index index = parent.DefinitionBuilder.Indexes[tagType];

				XmlElement xmlLangGrp = (XmlElement)xmlRoot.SelectSingleNode("languageGrp[language/@type = \"" + tagType + "\"]");
				if (xmlLangGrp == null)
				{
					xmlLangGrp = xmlRoot.OwnerDocument.CreateElement("languageGrp");
					XmlElement xmlLang = xmlRoot.OwnerDocument.CreateElement("language");
					xmlLang.SetAttribute("type", tagType);
					xmlLang.SetAttribute("lang", index.Locale.ToUpper());

					xmlLangGrp.AppendChild(xmlLang);
				}

				lastReadIndex = index;
				ReadTerm(xmlLangGrp, index);
				// Appending a group that is already present moves it to the end rather than
				// duplicating it.
				xmlRoot.AppendChild(xmlLangGrp);
				// ReadTerm drops the line that ended its fields. The line after that is expected
				// to be the next language tag.
				line = entryReader.ReadLine();
			}
		}

		private XmlElement ReadTerm(XmlElement xmlLangGrp, TermDesc.Index index)
		{
			XmlElement xmlTermGrp = xmlLangGrp.OwnerDocument.CreateElement("termGrp");
			XmlElement xmlTerm = xmlLangGrp.OwnerDocument.CreateElement("term");

			string tagName, tagType, tagValue;
			string line = entryReader.ReadLine();
			ReadTag(line, out tagName, out tagType, out tagValue);
			// Cross references are not kept in term text; they are stripped and the entry is
			// logged.
			if (tagValue.Contains("<xref>"))
			{
				tagValue = tagValue.Replace("<xref>", "");
				tagValue = tagValue.Replace("</xref>", "");
				
				// log the error for the user
				parent.ConversionDefinition.LogMessages.Add("Unsupported cross references removed from entry \""+tagValue+"\"");
			}
			ConvertString(ref tagValue, index.Locale);
			xmlTerm.InnerText = tagValue;
			xmlTermGrp.AppendChild(xmlTerm);
			ReadFields(xmlTermGrp);

			return (XmlElement)xmlLangGrp.AppendChild(xmlTermGrp);
		}
		#endregion
		#region XML creation functions

		/// <summary>
		/// The new group has an empty date and empty transac text. IsSetTransacDate and
		/// IsSetTransacUser rely on that.
		/// </summary>
		private XmlElement AppendTransacGrp(XmlElement xmlParent, bool creation)
		{
			XmlElement xmlTransacGrp = xmlParent.OwnerDocument.CreateElement("transacGrp");
			XmlElement xmlTransac = xmlParent.OwnerDocument.CreateElement("transac");				
			xmlTransac.SetAttribute("type", (creation ? "origination" : "modification"));
			XmlElement xmlDate = xmlParent.OwnerDocument.CreateElement("date");
			xmlTransacGrp.AppendChild(xmlTransac);
			xmlTransacGrp.AppendChild(xmlDate);
			
			return (XmlElement)xmlParent.AppendChild(xmlTransacGrp);
		}

		private XmlElement GetTransacGrp(XmlElement xmlParent, bool creation)
		{
			XmlElement xmlCreationTransacGrp = (XmlElement)xmlParent.SelectSingleNode("transacGrp[transac/@type = \"origination\"]");
			XmlElement xmlModificationTransacGrp = (XmlElement)xmlParent.SelectSingleNode("transacGrp[transac/@type = \"modification\"]");

			if (creation)
			{
				if (xmlCreationTransacGrp == null)
				{
					xmlCreationTransacGrp = AppendTransacGrp(xmlParent, true);
				}						
			}
			else
			{
				//always set the creation transacGrp - it can't harm
				if (xmlCreationTransacGrp == null)
				{
					xmlCreationTransacGrp = AppendTransacGrp(xmlParent, true);
				}

				if (xmlModificationTransacGrp == null)
				{
					xmlModificationTransacGrp = AppendTransacGrp(xmlParent, false);
				}
			}

			return (creation ? xmlCreationTransacGrp : xmlModificationTransacGrp);
		}
	
		private void SetTransacDate(XmlElement xmlTransacGrp, string value)
		{
			// Assumes the group has a date child, as groups built by AppendTransacGrp and
			// ReadTransacInfo do.
			xmlTransacGrp.SelectSingleNode("date").InnerText = ConvertToMtiXDateFormat(value);
		}

		private bool IsSetTransacDate(XmlElement xmlTransacGrp)
		{
			return (xmlTransacGrp.SelectSingleNode("date").InnerText != "");
		}				
		
		private void SetTransacUser(XmlElement xmlTransacGrp, string value)
		{
			xmlTransacGrp.SelectSingleNode("transac").InnerText = value;
		}

		private bool IsSetTransacUser(XmlElement xmlTransacGrp)
		{
			return (xmlTransacGrp.SelectSingleNode("transac").InnerText  != "");
		}				

		
		private void AppendHistoryInfo(XmlElement xmlParent, string line, TermDesc.HistoryField field)
		{
			FindAnyParentDescripGrp(xmlParent);

			string tagName, tagType, tagValue;
			ReadTag(line, out tagName, out tagType, out tagValue);

			// A change date or change user also fills the creation value when it is empty.
			// Example: a lone change date 21.12.09 gives the origination and the modification the
			// same date.
			if (field.Type == TermDesc.HistoryFieldTypes.CreationDate)
			{
				XmlElement xmlTransacGrp = GetTransacGrp(xmlParent, true); //always gets a creation transactioning
				SetTransacDate(xmlTransacGrp, tagValue);				
			}
			else if(field.Type == TermDesc.HistoryFieldTypes.CreationUser)
			{
				XmlElement xmlTransacGrp = GetTransacGrp(xmlParent, true); //always gets a creation transactioning
				SetTransacUser(xmlTransacGrp, tagValue);
			}
			else if(field.Type == TermDesc.HistoryFieldTypes.ModificationDate)
			{
				XmlElement xmlCreationTransacGrp = GetTransacGrp(xmlParent, true); //always gets a creation transactioning
				XmlElement xmlModificationTransacGrp = GetTransacGrp(xmlParent, false);

				//make sure these values are filled in.
				if (!IsSetTransacDate(xmlCreationTransacGrp)) SetTransacDate(xmlCreationTransacGrp, tagValue);

				SetTransacDate(xmlModificationTransacGrp, tagValue);
			}
			else 
			{
				XmlElement xmlCreationTransacGrp = GetTransacGrp(xmlParent, true); //always gets a creation transactioning
				XmlElement xmlModificationTransacGrp = GetTransacGrp(xmlParent, false);

				//make sure these values are filled in.
				if (!IsSetTransacUser(xmlCreationTransacGrp)) SetTransacUser(xmlCreationTransacGrp, tagValue);

				SetTransacUser(xmlModificationTransacGrp, tagValue);
			}
		}
		
		private XmlElement AppendDescripGrp(XmlElement xmlParent,string line, bool picklistField)
		{
			string localName, tagType, tagValue;
			ReadTag(line, out localName, out tagType, out tagValue);

			// Returns null, so an empty Graphic field produces no group.
			if (tagType == "Graphic" && tagValue.Length == 0) return null; 
			//we don't want something stupid like 
			//<descrip type="Graphic"></descrip>

			TermDesc.DescriptiveField	field = parent.DefinitionBuilder.DescriptiveFields[tagType];			
			
			XmlElement xmlDescripGrp = xmlParent.OwnerDocument.CreateElement("descripGrp");
			XmlElement xmlDescrip = xmlParent.OwnerDocument.CreateElement("descrip");
			xmlDescrip.SetAttribute("type", tagType);			

			//find out if we have an xref in the tagValue
			int xrefPos;
			// Each pass consumes the text up to and including one </xref>. Every <xref> therefore
			// needs a matching </xref>.
			while ( (xrefPos = tagValue.IndexOf("<xref>")) != -1)
			{
				AppendXref(xmlDescrip, field, ref tagValue, xrefPos, picklistField);			
			}			

			//if we still have tagValue to set then do it
			if (tagValue.Length != 0)
			{
				//in case of index specific fields we must convert using 
				// definition.index.locale (only if the user has selected the option to do so, in the gui)
				if (parent.Definition.UseIndexLocale == true && !picklistField && lastReadIndex != null)
				{
					this.ConvertString(ref tagValue, lastReadIndex.Locale);
				}
				else
				{
					// Comma-space separators become pipes, e.g. "ABC, DEC" becomes "ABC|DEC".
					// Plain commas are kept.
					if (picklistField)
					{
						/*Bug2303: Convert, MTW to MTB, picklist values are read incorrectly
						A picklist could be defined to have X number of possible choices. 
						Default=ABC,DEC,GHI,JKL,MNO,PQR,STU,VWX, YZ. Using the description 
						doesn't suppose to be entered.  Only use the actual values from the
						list, i.e. ABC or DEC or GHI or JKL or MNO or PQR or STU or YZ. When
						converting using the Convert tool, a correct value will be displayed 
						like *DEC,GHI,JKL,MNO,PQR,STU,VWX,YZ where * is the unknown char. The 
						* really should be ABC. Somehow, there is a space inserted after the 
						comman that's causing the data to be corrupt. The Default above should 
						look like ABC,DEC,GHI,JKL,MNO,PQR,STU,VWX,YZ.*/
						tagValue = tagValue.Replace(", ", "|");
					}
					ConvertString(ref tagValue, field.Locale);
				}
				
				XmlText text = xmlParent.OwnerDocument.CreateTextNode(tagValue);
				xmlDescrip.AppendChild(text);
			}

			xmlDescripGrp.AppendChild(xmlDescrip);

			return (XmlElement)xmlParent.AppendChild(xmlDescripGrp);
		}

		/// <summary>
		/// Append the text before the xref and the xref itself, and remove both from the tagValue
		/// </summary>
		/// <param name="xmlParent"></param>
		/// <param name="field"></param>
		/// <param name="tagValue"></param>
		/// <param name="xrefPos"></param>
		/// <param name="picklistField"></param>
		private void AppendXref(XmlElement xmlParent, TermDesc.DescriptiveField field, ref string tagValue, int xrefPos, bool picklistField)
		{
			string value;


			if (xrefPos != 0)
			{
				value = tagValue.Substring(0, xrefPos);
				// in case of index specific fields we must convert using 
				// definition.index.locale (only if the user has selected the option to do so, in the gui)
				if (parent.Definition.UseIndexLocale ==true && picklistField==false && lastReadIndex!=null)
				{
					this.ConvertString(ref value, lastReadIndex.Locale);
				}
				else
				{
					this.ConvertString(ref value, field.Locale);
				}
				
				xmlParent.AppendChild(xmlParent.OwnerDocument.CreateTextNode(value));
			}

			//remove the xref tag and translate the remaining tagValue 
			tagValue = tagValue.Remove(0, xrefPos + 6);
			xrefPos = tagValue.IndexOf("</xref>");
			value = tagValue.Substring(0, xrefPos);

			
			if (parent.Definition.UseIndexLocale == true && picklistField == false && lastReadIndex != null)
			{
				this.ConvertString(ref value, lastReadIndex.Locale);
			}
			else
			{
				this.ConvertString(ref value, field.Locale);
			}			

			XmlElement xref = xmlParent.OwnerDocument.CreateElement("xref");
			
			//set the Tlink (index it's pointing T_Link:Heading)
			TermDesc.Index index = GetIndexTerm(value);
			// The format is "label:term". A term found in no index gives ":term".
			xref.SetAttribute("Tlink", (index != null ? index.RenamedLabel : "") +":"+ value); 
			
			//set the text
			xref.InnerText = value;
				
			xmlParent.AppendChild(xref);			

			//remove the /xref tag from the tagValue
			tagValue = tagValue.Remove(0, xrefPos + 7);				
		}

		/// <summary>
		/// Return the index that contains the term. When the term is contained in multiple indexes it will
		/// return the current index.
		/// </summary>
		/// <param name="term"></param>
		/// <returns></returns>
		private TermDesc.Index GetIndexTerm(string term)
		{
			TermDesc.Index index = null;

			//look if the term is contained in one index (when contained in multpiple return the current index)
			foreach (TermDesc.Index listIndex in this.indexTerms.Keys)
			{
				ArrayList termValues = (ArrayList)this.indexTerms[listIndex];
				// Terms were stored upper-cased, so the match ignores case.
				if (termValues.Contains(term.ToUpper()))
				{
					// The current language's index wins. Otherwise the last match in dictionary
					// order is used.
					if (lastReadIndex != null && listIndex.Label == lastReadIndex.Label) return listIndex;
					
					index = listIndex;
				}
			}

			return index;
		}

		/// <summary>
		/// Return the last descrip grp
		/// </summary>
		/// <param name="xmlParent"></param>
		/// <returns></returns>
		private XmlElement FindAnyParentDescripGrp(XmlElement xmlParent)
		{
			// Falls back to xmlParent itself when there is no descripGrp.
			XmlNodeList descripGrps = xmlParent.SelectNodes("descripGrp");
			if (descripGrps.Count != 0)
			{
				xmlParent = (XmlElement)descripGrps[descripGrps.Count - 1];
			}

			return xmlParent;
		}

		/// <summary>
		/// Look for a text descrip grp (mandatory) and loop to find the most recent descrip grp (visits all previous
		/// descrip grps).
		/// </summary>
		/// <param name="xmlParent"></param>
		/// <returns></returns>
		private XmlElement FindParentDescripGrp(XmlElement xmlParent)
		{
			XmlNodeList descripGroups = xmlParent.SelectNodes("descripGrp");
			// Scans backwards for the most recent Text-type group and falls back to xmlParent.
			// Every descrip type present must be defined in the builder.
			for (int i = descripGroups.Count - 1; i >= 0; --i)
			{				
				XmlElement xmlDescrip = (XmlElement)descripGroups[i].SelectSingleNode("descrip");
				string fieldName = xmlDescrip.GetAttribute("type");
				TermDesc.DescriptiveField def = parent.DefinitionBuilder.DescriptiveFields[fieldName];

				//only TEXT types are fine
				if (def.Type == TermDesc.FieldTypes.Text)
				{
					xmlParent = (XmlElement)descripGroups[i];
					break;
				}
			}

			return xmlParent;
		}
		#endregion

		/// <summary>
		/// Take care about the descripGrps
		/// </summary>
		/// <param name="xmlParent">need it to append the descripGrps</param>
		/// <returns>the last unhandled line read</returns>
		private string  ReadFields(XmlElement xmlParent)
		{					
			string tagName;
			string tagType;

			XmlElement xmlDescripParent = xmlParent; 
			//this element holds the descripGrp

			string line;

			while (true)
			{
				line = entryReader.ReadLine();
				// A null or empty line ends the fields with string.Empty, which ReadIndexes takes
				// as "no more languages".
				if (string.IsNullOrEmpty(line))
				{
					return string.Empty;
				}
				ReadTag(line, out tagName, out tagType);
				if (tagName != "descrip")
				{
					break;
				}
				TermDesc.DescriptiveField def = parent.DefinitionBuilder.DescriptiveFields[tagType];
				// Types that are neither descriptive fields nor history fields are skipped without
				// output.
				if (def == null)
				{
					TermDesc.HistoryField h_def = parent.DefinitionBuilder.HistoryFields[tagType];
					if (h_def != null)
					{
						// History attaches to the group made by the preceding field, or to
						// xmlParent when no field precedes it.
						if (parent.Definition.KeepHistory)
						{
							AppendHistoryInfo(xmlDescripParent != null ? xmlDescripParent : xmlParent, line, h_def);
						}
					}
				}
				else
				{
					bool picklistField = false;
					if (def.Type == TermDesc.FieldTypes.Picklist)
					{
						picklistField = true;

						//a picklist field needs to be put in a descriptive field with a 'text' field attribute type
						xmlDescripParent = AppendDescripGrp(FindParentDescripGrp(xmlParent), line, picklistField);
					}
					else
					{
						xmlDescripParent = AppendDescripGrp(xmlParent, line, picklistField);
					}
				}
			}
			
			return line;

		}

		/// <summary>
		/// Fixed layout: a skipped line, the creation info, a skipped line, the modification info,
		/// the entryClass line, one descrip line and the concept line. Nothing is appended if the
		/// entryClass or concept line is missing.
		/// </summary>
		private void  ReadTransacGrps(XmlElement xmlRoot)
		{
			string tagName;
			string tagValue;
			string tagType;
			entryReader.ReadLine();
			XmlElement xmlTransacGrp = xmlRoot.OwnerDocument.CreateElement("transacGrp");
			ReadTransacInfo(xmlTransacGrp);

			entryReader.ReadLine();
			XmlElement xmlTransacGrpModif = xmlRoot.OwnerDocument.CreateElement("transacGrp");
			ReadTransacInfo(xmlTransacGrpModif);

			string line = entryReader.ReadLine();
			if (string.IsNullOrEmpty(line))
			{
				return;
			}
			ReadTag(line, out tagName, out tagType, out tagValue);
			XmlElement xmlSystem = xmlRoot.OwnerDocument.CreateElement("system");
			xmlSystem.SetAttribute("type", "entryClass");
			xmlSystem.InnerText = tagValue;

			string descripString = entryReader.ReadLine();

			line = entryReader.ReadLine();
			if (string.IsNullOrEmpty(line))
			{
				return;
			}
			ReadTag(line, out tagName, out tagType, out tagValue);
			XmlElement xmlConcept = xmlRoot.OwnerDocument.CreateElement("concept");
			xmlConcept.InnerText = tagValue;

			xmlRoot.AppendChild(xmlSystem);
			xmlRoot.AppendChild(xmlConcept);
			xmlRoot.AppendChild(xmlTransacGrp);
			xmlRoot.AppendChild(xmlTransacGrpModif);

			// The descrip line is read before the concept but appended last, giving system,
			// concept, transacs, descrip.
			AppendDescripGrp(xmlRoot, descripString, false);
		}

		/// <summary>
		/// Reads a date line and a transac line, whose tag type becomes the transac type, then
		/// skips one closing line. The transac is appended before the date to match
		/// AppendTransacGrp.
		/// </summary>
		private void  ReadTransacInfo(XmlElement xmlGroup)
		{
			string line = entryReader.ReadLine();
			if (string.IsNullOrEmpty(line))
			{
				return;
			}
			string tagName, tagType, tagValue;
			ReadTag(line, out tagName, out tagType, out tagValue);
			XmlElement xmlDate = xmlGroup.OwnerDocument.CreateElement("date");
			xmlDate.InnerText = ConvertToMtiXDateFormat(tagValue);

			line = entryReader.ReadLine();
			XmlElement xmlOrigination = xmlGroup.OwnerDocument.CreateElement("transac");
			ReadTag(line, out tagName, out tagType, out tagValue);
			xmlOrigination.SetAttribute("type", tagType);
			xmlOrigination.InnerText = tagValue;

			xmlGroup.AppendChild(xmlOrigination);
			xmlGroup.AppendChild(xmlDate);

			entryReader.ReadLine();
		}

		#region Read XML
		private string GoToElement(params string[] elemNames)
		{
			return GoToElement(entryReader, elemNames);
		}

		private string GoToElement(StreamReader reader, params string[] elemNames)
		{
			string line;
			// Matches anywhere in a line. Returns null when nothing matches, leaving the reader at
			// the end.
			while (reader.Peek() > -1)
			{
				line = reader.ReadLine();
				foreach (string elemName in elemNames)
				{			
					if (line.IndexOf(elemName) != -1)
					{
						return line;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Read a file that contains xml tags
		/// </summary>
		/// <param name="startElement">start reading at the start element</param>
		/// <param name="endElement">end reading at the end element</param>
		/// <returns></returns>
		private XmlDocument ReadXmlFile(string startElement, string endElement)
		{						
			// Uses its own reader, so the entry reader's position is untouched and every call
			// rescans from the start.
			StreamReader reader = new StreamReader(txtFileName, Encoding.Default);
			
			XmlDocument tags = new XmlDocument();
			tags.LoadXml("<items/>");
			XmlElement root = tags.DocumentElement;
			GoToElement(reader, startElement);

			// If the start element is absent, the reader is already at the end and the result is
			// an empty items element.
			while (reader.Peek() > -1)
			{
				string line = reader.ReadLine();
								
				if (line.IndexOf(endElement) != -1)
				{
					break;
				}

				string tagName;
				string tagValue;
				string tagType;

				ReadTag(reader, line, out tagName, out tagType, out tagValue);
				XmlElement xmlNewElem = tags.CreateElement("item");
				xmlNewElem.SetAttribute("name", tagName);
				xmlNewElem.SetAttribute("type", tagType);
				xmlNewElem.SetAttribute("value", tagValue);
				root.AppendChild(xmlNewElem);
			}
			reader.Close();
			return tags;
		}
	
		private void  ReadTag(string line, out string name, out string type)
		{			
			int pos = GetCloseBracket(line);			
			// The tag text runs from the second character up to the first '>'. Example: <descrip
			// type="Note">x</descrip> gives name "descrip" and type "Note"; <language type=#EN#>
			// gives type "EN".
			string tagName = line.Substring(1, pos - 1);
			name = tagName.Split(' ')[0];
			type = "";			
			if (tagName.IndexOf("type=#") != -1)
			{
				type = tagName.Split('#')[1];
			}
			else if(tagName.IndexOf("type=\"") != -1)
			{
				type = tagName.Split('"')[1];
			}
			
		}

		private void  ReadTag(string line, out string name, out string type, out string tagValue)
		{
			ReadTag(entryReader, line, out name, out type, out tagValue);
		}

		private void  ReadTag(StreamReader reader, string line, out string name, out string type, out string tagValue)
		{			
			int pos = GetCloseBracket(line);
			ReadTag(line, out name, out type);

			line = line.Remove(0, pos + 1);
			tagValue = "";
			// A value spanning several lines is joined with CRLF until the closing tag appears.
			// The extra lines come from the given reader.
			while (line.LastIndexOf("</" + name + ">") == -1)
			{							
				tagValue += line + "\r\n";
				line = reader.ReadLine();
			}
			tagValue += line;

			// Cuts from the last closing tag to the end, e.g. "abc</term>" becomes "abc".
			tagValue = tagValue.Replace(tagValue.Substring(tagValue.LastIndexOf("</" + name + ">")), "");
		}

		private int GetCloseBracket(string line)
		{
			return line.IndexOf(">");
		}
		#endregion
		#region Helper functions

		private void ConvertString(ref string text, string locale)
		{
			try
			{
				//convert the encoding
				byte[] byteArray = Encoding.Default.GetBytes(text);
				// A two-letter locale is doubled, "de" to "de-de", before the encoding lookup. On
				// failure a message is shown and the text is left as it was.
				if (locale.Length == 2)
				{
					locale = locale + "-" + locale; 
				}
				Encoding e = LanguageHelper.EncodingFromIso(locale); 
				text = e.GetString(byteArray);				
			}
			catch(Exception ex)
			{
				Message.Show(ex.Message, MsgText.GetString("applicationTitle"));
			}
		}

		private string ConvertToMtiXDateFormat(string dateTime)
		{
			/* Flds like Creation_Date have a value like 
			 * 10/21/98 4:49 PM or 21.12.09 12:00
			 * this holds true for date formats like
			 * DD/MM/YY  DD.MM.YY YY/MM/DD YYYY/MM/DD MM/DD/YY MM/DD/YYYY...
			 * but when they have UK/US locals, we don't know the domain of the field
			 * UK locals mean we receive a datefield like 21.12.09 but if we want to 
			 * know if this is a field of a different locale (13-X-Y for instance) we have to
			 * set UK before US, we studied all the possibilities
			 */
			string value = "";
			string[] date = null;
			try
			{
				// A value without '/' is reversed and a short year gains a century, so
				// "21.12.09 12:00" gives "2009-12-21T". With
				// '/', a short first part gains a century: "98/10/21" gives "1998-10-21T", and
				// "05/..." gives "2005". A null value or an unparsable first part gives
				// "00-00-00T00:00:00".
				date = dateTime.Split('.', ' ', '/');
				if (dateTime.IndexOf("/") == -1)
				{
					if (date[2].Length < 4)
					{
						date[2] = (int.Parse(date[2]) < 70 ? "20" : "19") + date[2];
					}
					value += date[2] + "-" + date[1] + "-" + date[0] + "T";
				}
				else 
				{					
					int year = int.Parse(date[0]);
					if (date[0].Length < 4)
					{
						date[0] = (year < 70 ? "20" : "19" ) + date[0];
					}
					value += date[0] + "-" + date[1] + "-" + date[2] + "T";
				}
			}
			catch (Exception)
			{
				value = "00-00-00T00:00:00";
				return value;
			}			
			
			try 
			{
				// The time comes from the fourth part and a fifth "PM" adds 12 hours; missing
				// seconds become 00, so "21.12.09 12:00" ends as "T12:00:00" and "4:49 PM" as
				// "T16:49:00". Without a time part it is 00:00:00.
				string[] time = date[3].Split(':');
				int hour = int.Parse(time[0]);
				if (date.Length > 4)
				{
					hour = hour % 12 + (date[4].ToUpper() == "PM" ? 12 : 0);
				}
				value += hour.ToString("00") + ":" + time[1] + ":" + (time.Length > 2 ? time[2] : "00");
			}		
			catch(Exception)
			{
				value += "00:00:00";
			}
			
			return value;
		}


		private void ExtractIndexInfo(string line)
		{
			string tagName, tagType;
			ReadTag(line, out tagName, out tagType);
			tagType = tagType.Trim();

			string localName, tagValue;
			TermDesc.Index index = parent.DefinitionBuilder.Indexes[tagType];			

			//read the term
			line = entryReader.ReadLine();
			ReadTag(line, out tagName, out localName, out tagValue);
			// The term is recoded with the index locale like the text GetIndexTerm later receives,
			// so the two compare alike.
			ConvertString(ref tagValue, index.Locale);
			
			//add the term to the listdictionary
			ArrayList list = (ArrayList)indexTerms[index];
			if (list == null)
			{
				list = new ArrayList();
				indexTerms.Add(index, list);
			}

			list.Add(tagValue.ToUpper());

			//set the lastTextField
			lastTextField = null;
		}

		private void ExtractTermInfo(string line)
		{
			//set the lastTextField
			lastTextField = null;		
		}

		/// <summary>
		/// Now we use the descrip text fields only, 
		/// a picklist field always gets a parent descrip text field
		/// a text field goes in to a separate descrip
		/// </summary>
		/// <param name="line"></param>
		private void ExtractDescripInfo(string line)
		{			
			// get a reference to the definition builder
			TermDesc.Builder defBuilder = parent.DefinitionBuilder;
			
			string tagName, tagType;
			ReadTag(line, out tagName, out tagType);

			TermDesc.DescriptiveField def = defBuilder.DescriptiveFields[tagType];
			if (def == null) return;
			
			//the text fields are put in a parent descrip following the way how  
			//multiterm writes them. The fact that storing them in another
			//descrip element doesn't result in a error, might cause
			//interesting results and hurt even more the black box 
			//correctness of MtiX.
			if (def.Type == TermDesc.FieldTypes.Text)
			{
				lastTextField = def;
			}

			if (def.Type == TermDesc.FieldTypes.Picklist && lastTextField != null )
			{				
				// Each picklist is registered once per Text field, keyed by label.
				if (lastTextField.Fields[def.Label] == null)
				{
					lastTextField.Fields.Add(new TermDesc.DescriptiveField(def));				
				}					
			}
		}
		#endregion
		private void FillEmptyHistoryFields(XmlElement xmlRoot)
		{
			//more or less mimic the behaviour of multiterm					
			XmlElement xmlModification = (XmlElement)xmlRoot.SelectSingleNode("transacGrp/transac[@type = 'modification']");
			
			//this is the only correct modification date if we're talking about an Drarovex 
			//or an OpenExchange Source
			XmlElement xmlModificationDate = (XmlElement)xmlRoot.SelectSingleNode("transacGrp[transac/@type = 'modification']/date");
		
			//fill in the empty modification users
			foreach(XmlElement transacUser in xmlRoot.GetElementsByTagName("transac"))
			{
				if(transacUser.InnerText == "")
				{
					transacUser.InnerText = xmlModification.InnerText;
				}
			}
			
			//fill in the creation dates
			foreach(XmlElement transacDate in xmlRoot.GetElementsByTagName("date"))
			{
				if(transacDate.InnerText == "")
				{
					transacDate.InnerText = xmlModificationDate.InnerText;
				}
			}
		}
		/// <summary>
		/// Find a writable temporary folder
		/// </summary>
		private string FindWriteableTempFolder(string fallback)
		{
			// Tried in order: Documents, Tmp, Temp, then the assembly folder. Each is probed by
			// creating and deleting a file.
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        
			if (folder == null || !canWrite(folder)) folder = Environment.GetEnvironmentVariable("Tmp");
			if (folder == null || !canWrite(folder)) folder = Environment.GetEnvironmentVariable("Temp");
			if (folder == null || !canWrite(folder)) folder = fallback;

			return folder;
		}

		private bool canWrite(string folder)
		{
			string filename = folder + "\\$$can_delete_this.txt";
			
			try 
			{
				FileStream fs = File.Create(filename);
				fs.Close();
				File.Delete(filename);
			} 
			catch 
			{
				// Any failure to create or delete the probe file counts as not writable.
				return false;
			}

			return true;
		}
	}
}
