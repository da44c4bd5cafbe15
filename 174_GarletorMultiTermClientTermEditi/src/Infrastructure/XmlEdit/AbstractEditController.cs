/*
 * Drives editing of one terminology entry. init builds an exception handler, a script controller
 * and an edit connector, then parses the connector's entry XML against its schema into a
 * Definition tree of PersistanceLevel nodes. Callers browse and change that tree through
 * getAvailableChildren/addPersistanceLevel, moveUp/moveDown, removeLevel and getValue/setValue,
 * which show DrarovexException failures through the exception handler instead of throwing. save
 * stamps history info, serializes the tree, rejects duplicate synonyms and passes the XML to the
 * connector; if a later step fails after the tree was stamped, it rebuilds the tree from a
 * snapshot. Subclasses supply the connector, the readers and the script wiring through the
 * abstract factory hooks.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Xml;
using log4net;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
	public abstract class AbstractEditController : IEditController
	{
		private const string LOCALE_PARAMETER = "locale";
		private const string PERMIT_EMPTY_MANDATORY_FIELDS = "permitEmptyMandatoryFields";

		/// <summary>
		/// Static, so the flag is shared by every controller instance, and the last init to run
		/// decides what Active reports.
		/// </summary>
		private static bool _active;
		private Definition _definition;
		private EditConnector _editConnector;
		private ExceptionHandler _exceptionHandler;
		/// <summary>
		/// This field and _lastAvailablePersistanceLevels are set together by getAvailableChildren
		/// and are then used by index in addPersistanceLevel, getAvailablePersistanceLevel and
		/// removeAvailablePersistanceLevel.
		/// </summary>
		private PersistanceLevel _lastAccessedPersistanceLevel;
		private IList _lastAvailablePersistanceLevels;
		/// <summary>
		/// First argument of the last DrarovexException raised while serializing in save, exposed
		/// through ExceptionArguments; null when the exception had no arguments.
		/// </summary>
		private string _firstArgument;
		/// <summary>
		/// Layout rendered once in initDefinition; Html falls back to it when a fresh render
		/// returns null.
		/// </summary>
		private string _layoutDefinition;

		private ScriptInvoker _scriptInvoker;

		private static ILog _log = LogManager.GetLogger(typeof(AbstractEditController).FullName);

		public abstract bool isEditable(PersistanceLevel level);
		public abstract void activateInputControl(PersistanceLevel level, string value);
		protected internal abstract EditConnector createEditConnector();
		protected internal abstract PersistanceReader createPersistanceReader(SchemaReader schemaReader, XmlDocument entryDocument);
		protected internal abstract SchemaReader createSchemaReader(XmlDocument schemaDocument);
		protected internal abstract void initInternal();
		protected internal abstract void initJsController();

		public AbstractEditController(ScriptInvoker scriptInvoker)
		{
			_scriptInvoker = scriptInvoker;
		}

		public ScriptInvoker ScriptInvoker
		{
			get { return _scriptInvoker;}
		}

		/// <summary>
		/// The index refers to the list cached by the most recent getAvailableChildren call, so
		/// that call must come first. Returns the added level, or null after the failure has been
		/// shown.
		/// </summary>
		public virtual PersistanceLevel addPersistanceLevel(int index)
		{
			PersistanceLevel level = (PersistanceLevel) _lastAvailablePersistanceLevels[index];
			try
			{
				_lastAccessedPersistanceLevel.addLevel(level);
				return level;
			}
			catch (DrarovexException exception)
			{
				handleException(exception);
			}
			return null;
		}

		/// <summary>
		/// Names are returned in the same order as the cached level list, so position i in the
		/// result is the index to pass back to addPersistanceLevel.
		/// </summary>
		public virtual IList getAvailableChildren(PersistanceLevel parentPersistanceLevel)
		{
			_lastAccessedPersistanceLevel = parentPersistanceLevel;
			_lastAvailablePersistanceLevels = parentPersistanceLevel.AvailableLevels;
			IList availableLevels = new ArrayList();
			IEnumerator iter = _lastAvailablePersistanceLevels.GetEnumerator();
			while (iter.MoveNext())
			{
				PersistanceLevel level = (PersistanceLevel) iter.Current;
				availableLevels.Add(level.Name);
			}
			return availableLevels;
		}

		public virtual Definition Definition
		{
			get { return _definition; }
			
		}

		public virtual EditConnector EditConnector
		{
			get
			{
				return _editConnector;
			}
		}

		public virtual ExceptionHandler ExceptionHandler
		{
			get
			{
				return _exceptionHandler;
			}
		}

		public virtual string Html
		{
			get
			{
				string result;
				string cData = _definition.ToString();
				result = _editConnector.renderLayout(cData);
				if (result == null)
				{
					return _layoutDefinition;
				}
				return result;
			}
		}

		/// <summary>
		/// Errors raised while reading the value are reported and yield null.
		/// </summary>
		public virtual string getValue(PersistanceLevel persistanceLevel)
		{
			try
			{
				return persistanceLevel.Value;
			}
			catch (DrarovexException exception)
			{
				handleException(exception);
			}

			return null;
		}

		public virtual bool handleConfirmation(string messageId)
		{
			return _exceptionHandler.handleConfirmation(this.GetType(), messageId, null);
		}

		public virtual void handleException(Exception e)
		{
			_exceptionHandler.handleException(e);
		}

		public virtual void handleException(string messageId)
		{
			_exceptionHandler.handleException(this.GetType(), messageId);
		}

		public virtual void handleException(string messageId, object[] arguments)
		{
			_exceptionHandler.handleException(this.GetType(), messageId, arguments);
		}

		/// <summary>
		/// Order matters: the exception handler must exist before anything reports, and the
		/// connector must exist before initDefinition reads its entry and schema documents. A
		/// failed definition load leaves Active false instead of throwing.
		/// </summary>
		public virtual void init()
		{
			setConfiguration();
			_exceptionHandler = createExceptionHandler();
			initJsController();
			_editConnector = createEditConnector();
			try
			{
				_active = initDefinition();
			}
			catch(Exception)
			{
				_active = false;
			}

			try
			{
				// Switches to the handler's invoker and asks the page to show the entry; any
				// script failure here is ignored.
				_scriptInvoker = ExceptionHandler.ScriptInvoker;
				_scriptInvoker.Call( "showEntry", null );
			}catch(Exception)
			{
				
			}
		}

		public virtual bool Active
		{
			get { return _active;}
		}

		/// <summary>
		/// levelId starts as the slot after the level. With 3 siblings: Id 0 gives target 1; Id 1
		/// gives 2, and because 2+1 equals 3 the target becomes -1; Id 2 gives 3, which is not
		/// below 3, so the last level stays where it is.
		/// </summary>
		public virtual void moveDown(PersistanceLevel level)
		{
			DefinitionLevel parentLevel = level.ParentLevel;
			int levelCount = parentLevel.LevelCount;
			int levelId = level.Id +1;
			if (levelId >= levelCount)
			{
				return;
			}
			levelId = (levelId + 1) == levelCount ? -1 : levelId;
			parentLevel.moveLevelDown(levelId, level);			
		}

		/// <summary>
		/// Removes the level and reinserts it one slot earlier; the first sibling (Id 0) is left
		/// alone. Example: a level with Id 2 is reinserted at index 1.
		/// </summary>
		public virtual void moveUp(PersistanceLevel persistanceLevel)
		{
			int levelId = persistanceLevel.Id;
			if (levelId > 0)
			{
				persistanceLevel.ParentLevel.moveLevel(levelId - 1, persistanceLevel);
			}			
		}

		/// <summary>
		/// A level with no parent is refused as mandatory, and a level whose own flag or any
		/// ancestor's Removable flag is off is refused too; both cases are reported, not thrown.
		/// </summary>
		public virtual void removeLevel(PersistanceLevel level)
		{
			DefinitionLevel parentLevel = level.ParentLevel;
			try
			{
				if (parentLevel == null)
				{
					throw new MandatoryLevelException();
				}
				if (!level.Removable)
				{
					throw new RemoveFieldException();
				}
				parentLevel.removeLevel(level);
			}
			catch (DrarovexException exception)
			{
				handleException(exception);
			}
		}

		/// <summary>
		/// Scans each languageGrp child of the entry node. Within one languageGrp it collects the
		/// first term text of every termGrp and returns true as soon as a text repeats an earlier
		/// one. The list is cleared for each languageGrp, so the same term in two languages does
		/// not count, and a termGrp with a delete attribute is neither compared nor collected.
		/// Example: "car", "auto", "car" in one languageGrp gives true.
		/// </summary>
		public virtual bool equalSynonym(DefaultPersistanceTag xmlTag)
		{
			bool result = false;
			ArrayList synonyms = new ArrayList();
			XmlNodeList termEntryTag = xmlTag.XmlNode.ChildNodes;
			int entryLen=termEntryTag.Count;
			for (int j=0;j<entryLen && !result;j++)
			{
				XmlNode langGrpNode = termEntryTag[j];
				if (langGrpNode.NodeType == XmlNodeType.Element && langGrpNode.LocalName == "languageGrp")
				{
					synonyms.Clear();
					XmlNodeList langGrpNodes = langGrpNode.ChildNodes;
					for (int k = 0, len = langGrpNodes.Count; k < len ; k++)
					{
						XmlNode termGrpNode = langGrpNodes[k];
						if (termGrpNode.NodeType == XmlNodeType.Element && termGrpNode.LocalName == "termGrp")
						{
							XmlNodeList termGrpNodes = termGrpNode.ChildNodes;
							for (int l = 0, md = termGrpNodes.Count; l < md ; l++)
							{
								XmlNode node = termGrpNodes[l];
								XmlNode nodeAttr = termGrpNode.Attributes.GetNamedItem("delete");								
								if (node.LocalName == "term")
								{

									string[] synonymsArray = (string[]) synonyms.ToArray(typeof(string));
									for (int i=0; i < synonymsArray.Length; i++)
									{
										if(synonymsArray[i] != null && synonymsArray[i].Equals(node.FirstChild.Value) && nodeAttr == null)
										{
											result = true;
											break;
										}
									}
									if(nodeAttr != null)
									{
										break;
									}
									string newValue = node.FirstChild.Value;
									synonyms.Add(newValue);
									break;
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true only when serialization, the duplicate-synonym check and the connector's
		/// saveEntry all succeed; only then is the entry closed through the connector.
		/// </summary>
		public virtual bool save()
		{
			if(_log.IsDebugEnabled)
			{
				_log.Debug("save() called.");
			}

			StringWriter writer = new StringWriter();
			bool writeSuccess = true;
			if (_definition != null)
			{
				PersistanceLevel rootLevel = (PersistanceLevel)_definition.RootLevel;
				DefaultPersistanceTag xmlTag = (DefaultPersistanceTag) rootLevel.PersistanceTag;
				// Deep copy of the entry document, taken before the history stamp is written, so
				// the tree can be rebuilt if the save fails.
				var oldDocument = (XmlDocument)xmlTag.XmlNode.OwnerDocument.CloneNode(true);
				// Becomes true only after the tree has been stamped and serialized; only then is a
				// rollback needed.
				var saveToDefinition = false;
				try
				{
					HistoryInfo info = new HistoryInfo();
					info.Username = _editConnector.DefinitionInfo.CurrentUser;
					info.Date = new MtDate();
					_definition.updateHistoryInfo(info);
					_definition.save(writer);
					saveToDefinition = true;
				}
				catch(DrarovexException exception)
				{
					handleException(exception);
					// Keeps the first exception argument, for example the level name stored by
					// EmptyMandatoryLevelException, for callers that read ExceptionArguments.
					object[] arg = exception.Arguments;
					if (arg != null && arg.Length != 0)
					{
						ExceptionArguments = arg[0].ToString();
					}
					else
					{
						ExceptionArguments = null;
					}
					writeSuccess = false;
				}
				try
				{
					writer.Close();
				}
				catch (IOException exception)
				{
					handleException(exception);
					writeSuccess = false;
				}

				 // The synonym check runs even after a serialization failure; a duplicate always
				 // makes the save fail and shows its own message.
				 if(!equalSynonym(xmlTag))
				{
					if (writeSuccess)
					{
						try
						{
							writeSuccess = _editConnector.saveEntry(writer.ToString());
						}
						catch (Exception exception)
						{
							handleException(exception);
							writeSuccess = false;
						}
					}
				}
					else
					{
						writeSuccess = false;
						handleException(StringResources.EqualSynonymException_1);
					}

				try
				{
					if (writeSuccess)
					{
						_editConnector.closeEntry();
					}
					else
					{
						// Rebuilds the definition from the snapshot, which also reruns
						// initInternal and drops the history stamp applied above.
						if (saveToDefinition)
						{
							initDefinition(oldDocument);
						}
					}
				}
				catch (DrarovexException exception)
				{
					handleException(exception);
				}
			}
			return writeSuccess;
		}
		/// <summary>
		/// Returns false after reporting when the level rejects the value.
		/// </summary>
		public virtual bool setValue(PersistanceLevel persistanceLevel, string newValue)
		{
			try
			{
				persistanceLevel.Value = newValue;
			}
			catch (DrarovexException exception)
			{				
				handleException(exception);
				return false;
			}
			return true;
		}

		public virtual string ExceptionArguments
		{
			get { return _firstArgument; }
			set { _firstArgument = value; }
		}

		protected internal virtual ExceptionHandler createExceptionHandler()
		{
			return new EditControllerExceptionHandler(this._scriptInvoker);
		}

		protected internal virtual PersistanceLevel getAvailablePersistanceLevel(int index)
		{
			return (PersistanceLevel) _lastAvailablePersistanceLevels[index];
		}

		protected internal virtual void setConfiguration()
		{
			EditorConfigurationManager.Init();
		}

		/// <summary>
		/// Builds the tree from the connector's entry document and caches its first rendered
		/// layout; any failure is reported and yields false.
		/// </summary>
		protected internal virtual bool initDefinition()
		{
			try
			{
				initDefinition(_editConnector.EntryDocument);
				_layoutDefinition = _editConnector.renderLayout(_definition.ToString());
				return true;
			}
			catch(Exception exception)
			{
				handleException(exception);
			}
			return false;
		}

		/// <summary>
		/// Normalizes transac elements, then reads the entry with a reader built over the
		/// connector's schema. Errors are reported and rethrown, so initInternal runs only after a
		/// successful read.
		/// </summary>
		protected internal virtual void initDefinition(XmlDocument entryDocument)
		{
			try
			{
				FixTransactionType(entryDocument);
				XmlDocument schemaDocument = _editConnector.SchemaDocument;
				SchemaReader schemaReader = createSchemaReader(schemaDocument);
				PersistanceReader persistanceReader = createPersistanceReader(schemaReader, entryDocument);
				_definition = persistanceReader.read();
			}
			catch (Exception exception)
			{			
				handleException(exception);
				throw;
			}
			initInternal();
		}

		/// <summary>
		/// Gives every transacGrp that has no transac child one transac: a modification transac if
		/// the document already holds an origination transac anywhere, otherwise an origination
		/// one. The existing elements, or newly created unattached ones, are deep-cloned as
		/// templates. Because the check is repeated for each group, two empty groups in a document
		/// with no origination receive origination first and modification second.
		/// </summary>
		private void FixTransactionType(XmlDocument entryDocument)
		{
			XmlNode originationTransac =
				entryDocument.SelectSingleNode(@"//transacGrp/transac[@type='origination']");
			XmlNode modificationTransac =
				entryDocument.SelectSingleNode(@"//transacGrp/transac[@type='modification']");

			if (modificationTransac == null)
			{
				modificationTransac = entryDocument.CreateElement("transac");
				modificationTransac.Attributes.Append(entryDocument.CreateAttribute("type")).Value = "modification";
			}
			if (originationTransac == null)
			{
				originationTransac = entryDocument.CreateElement("transac");
				originationTransac.Attributes.Append(entryDocument.CreateAttribute("type")).Value = "origination";
			}

			XmlNodeList transacGrps = entryDocument.SelectNodes(@"//transacGrp[not(transac)]");
			if (transacGrps != null && transacGrps.Count > 0)
			{
				foreach (XmlNode transacGrp in transacGrps)
				{
					// The path starts with //, so it searches the whole document, not only this
					// group's parent.
					XmlNodeList originations = transacGrp.ParentNode.SelectNodes(@"//transacGrp/transac[@type='origination']");

					if (originations != null && originations.Count > 0)
						transacGrp.AppendChild((XmlElement) modificationTransac.Clone());
					else
						transacGrp.AppendChild((XmlElement) originationTransac.Clone());
				}
			}
		}

		/// <summary>
		/// In a list such as ArrayList, later items shift down by one, so indexes taken from
		/// getAvailableChildren before this call no longer match the names.
		/// </summary>
		protected internal virtual void removeAvailablePersistanceLevel(int index)
		{
			_lastAvailablePersistanceLevels.RemoveAt(index);
		}

		private DefinitionLevel RootLevel
		{
			get
			{
				return _definition.RootLevel;
			}
		}
	}
}
