/*
 * Reads an OLIF file one entry at a time as an XmlDocument per entry. The constructor opens the
 * file and records its size. Reset must be called before ReadOlifEntry, because it creates the
 * XmlReader at the start of the stream, optionally with schema validation that gathers messages in
 * ValidationErrors. ReadOlifEntry returns null and closes the reader at the end or on an error.
 * ReadUser calls Reset itself and closes the reader when it is done, so Reset is needed again
 * before reading entries.
 */
using Garletor.MultiTerm.Convert.Utility;

using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using Alchemy = Garletor.MultiTerm.Convert.Api;

namespace Garletor.MultiTerm.Convert.Plugins.Olif
{
	#region OlifReader
	/// <summary>
	/// Summary description for OlifReader.
	/// </summary>
	class OlifReader
	{
		#region Private declarations

		private string _InputFile;
		private XmlReader _Reader;
		private long _FileSize;
		private long _CurrentPos;
		private Stream _Stream;
		OlifOptions _Options;
		private ArrayList _ValidationErrors = new ArrayList();
		Alchemy.ConversionDefinition _ConversionDefinition;
		/// <summary>
		/// Static, so it is shared by all readers. It holds the InnerXml of the last entry that
		/// loaded, and the parse error message shows it.
		/// </summary>
		private static string entryContent;
		#endregion

		#region Private properties

		public ArrayList ValidationErrors  
		{  
			get { return _ValidationErrors; }  
		}  

		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public OlifReader(string inputFile, OlifOptions options, Alchemy.ConversionDefinition conversionDefinition)
		{
			_InputFile = inputFile;
			_Options = options;
			_ConversionDefinition = conversionDefinition;

			FileInfo fi = new FileInfo(inputFile);
			_FileSize = fi.Length;

			// Only the underlying stream is kept, and its position is moved back to 0 on each
			// Reset.
			StreamReader sr = new StreamReader(inputFile);
			_Stream = sr.BaseStream;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Reset XML reader.
		/// </summary>
		public void Reset()
		{
			_ValidationErrors.Clear();

			XmlReaderSettings Settings = new XmlReaderSettings();

			if (_Options.Validate)
			{
				// validate?
				ValidationEventHandler eh = new ValidationEventHandler(OlifValidationEventHandler);

				//  load OLIF schema
				XmlTextReader xsdReader = new XmlTextReader(_Options.XsdFile);
				// A null resolver means that external resources named in the schema file are not
				// fetched.
				xsdReader.XmlResolver = null;
				XmlSchema xmlSchema = XmlSchema.Read(xsdReader, eh);
                try
                {
                    // If the schema cannot be added, the error is shown and logged, but the
                    // validation settings below are still applied.
                    Settings.Schemas.Add(xmlSchema);
                }
                catch (System.Xml.Schema.XmlSchemaException e)
                {
                    string XmlFileLine = Localization.GetString("xmlFileLineUc");
                    string XmlFilePosition = Localization.GetString("xmlFilePosition");

                    string strMessage = Localization.GetString("ErrorParsingXsdFile");
                    strMessage += "\r\n" + XmlFileLine + ": " + e.LineNumber.ToString() +
                                ", " + XmlFilePosition + ": " + e.LinePosition.ToString() +
                                "\r\n" + e.Message;
                    string strMessageHeading = Localization.GetString("ErrorParsingXsdFileHeading");
                    System.Windows.Forms.MessageBox.Show(strMessage, strMessageHeading);

                    _ConversionDefinition.LogMessages.Add( strMessageHeading + ": " + e.Message);
                }

				Settings.ValidationType = ValidationType.Schema;
				Settings.ValidationEventHandler += eh;
			}

			// Closes the earlier reader before making a new one on the same stream.
			if (_Reader != null)
			{
				_Reader.Close();
			}

			_Stream.Position = 0;
			_Reader = XmlReader.Create(_Stream, Settings);
		}

		/// <summary>
		/// Sets arguments for the event that occurs when validation error is found.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">System.Xml.Schema.ValidationEventArgs</param>
		private void OlifValidationEventHandler(object sender, ValidationEventArgs e)
		{
			string XmlFileLine = Localization.GetString("xmlFileLineUc");
			string XmlFilePosition = Localization.GetString("xmlFilePosition");

			// Each message holds the localised line and position labels with their numbers,
			// followed by the validator's text.
			_ValidationErrors.Add(XmlFileLine + " " + e.Exception.LineNumber.ToString() +
					", " + XmlFilePosition + " " + e.Exception.LinePosition.ToString() + ": " +
					e.Message);
		}

		/// <summary>
		/// Read next available OLIF entry from the OLIF file.
		/// </summary>
		/// <returns>Current OLIF entry as an XML Document.</returns>
		public XmlDocument ReadOlifEntry()
		{
			XmlDocument document = new XmlDocument();

			try
			{
				// Moves forward to the next start element named entry at any depth. Each call then
				// loads that element's subtree as a separate document.
				if (_Reader.ReadToFollowing("entry"))
				{
					XmlReader document_reader = _Reader.ReadSubtree();
					document.Load(document_reader);

					// The stream position counts what the XmlReader has buffered, so it can be
					// ahead of the entry just parsed.
					_CurrentPos = _Stream.Position;

                    entryContent = document.InnerXml;

					document_reader.Close();
				}
				else
				{
					// no more 'entry'
					_Reader.Close();
					document = null;
				}
			}
			catch (Exception e)
			{
                    string strMessage;
					strMessage = Localization.GetString("errorParsingXmlFile");
                    // Because entryContent is set only after a successful load, this shows the
                    // entry before the one that failed.
                    strMessage += "\r\n" + Localization.GetString("EntryContent") + " \r\n" + entryContent;
					string strMessageHeading = Localization.GetString("errorParsingXmlFileHeading");
					System.Windows.Forms.MessageBox.Show(strMessage, strMessageHeading);
					
				    _ConversionDefinition.LogMessages.Add(strMessageHeading + ": " + e.Message);
				
				_Reader.Close();
				document = null;
			}

			// When the reader has reached end of file, null is returned even if an entry was
			// loaded on this call.
			if (_Reader.EOF)
			{
				_Reader.Close();
				document = null;
			}

			return document;
		}

		/// <summary>
		/// Current position in the XML file.
		/// </summary>
		public int CurrentPosition
		{
			// A percentage of the file size, truncated to an integer. For example, position 512 in
			// a 2048-byte file gives 25.
			get { return (int) ((_CurrentPos * 100d) / _FileSize); }
		}

		/// <summary>
		/// Read user name from the OLIF file header.
		/// </summary>
		/// <returns>OLIF file owner name.</returns>
		public string ReadUser()
		{
			Reset();

			XmlDocument document = new XmlDocument();
			string owner = null;

			try
			{
				// The owner is the CreaId attribute on the header's first child. If that is
				// missing, it is the text of the first name child of the first owner element. Any
				// failure leaves the owner null.
				bool found = _Reader.ReadToFollowing("header");
				if (found)
				{
					XmlReader StudyReader = _Reader.ReadSubtree();
					document.Load(StudyReader);
					StudyReader.Close();

					try
					{
						owner = document.FirstChild.Attributes.GetNamedItem("CreaId").Value;
					}
					catch
					{
						try
						{
							XmlNode node = document.GetElementsByTagName("owner")[0];
							foreach(XmlNode child in node.ChildNodes)
							{
								if("name" == child.Name)
								{
									owner = child.InnerText;
									break;
								}
							}
						}
						catch
						{}
					}
				}
			}
			catch
			{}

			// The reader is closed whatever the result, so Reset must run again before
			// ReadOlifEntry.
			_Reader.Close();

			return owner;
		}


        #endregion
    }
	#endregion 
}
