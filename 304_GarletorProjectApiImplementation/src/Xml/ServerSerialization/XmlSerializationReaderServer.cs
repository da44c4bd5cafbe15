/*
 * Builds a Server object graph from XML by walking the base class's XmlReader forward once, with
 * one Read method per mapped type. Each method reads its attributes into properties, then reads
 * its child elements in a fixed order, calling the matching Read method for each nested type.
 * Read48_Server is the entry point and hands the root element to Read47_Server, which fans out to
 * ServerInfo, DefaultSettings, Workflow and the Projects, ProjectTemplates, Users and Customers
 * lists. Every name test is a reference comparison against an id field, so InitIDs must have
 * filled those fields from Reader.NameTable before any Read method runs.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ServerSerialization {
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// All Read methods share one Reader cursor. Each one must return with the reader just past the
    /// element it was handed, whether that means past its end tag or past the whole empty element.
    /// A caller's loop relies on this to land on the next sibling. ReadNull, GetXsiType,
    /// UnknownNode, CheckReaderCount, ReadEndElement and the Create...Exception helpers come from
    /// XmlSerializationReader.
    /// </summary>
    public class XmlSerializationReaderServer : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// This is the entry point. It returns the deserialized Server as object, or null when the
        /// first content node is not an element. A root element with any other local name or
        /// namespace throws instead of being skipped, so a document rooted at Customer fails here
        /// rather than yielding an empty Server.
        /// </summary>
        public object Read48_Server() {
            object o = null;
            // MoveToContent skips the XML declaration, comments, processing instructions and
            // whitespace, so the NodeType test below sees the first real node.
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The (object) casts make this a reference comparison, not a string comparison. It
                // works because the reader atomizes names through its NameTable and InitIDs added
                // the same strings to that table, so an equal name comes back as the very same
                // instance. A name that was never added can never match.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_Server) 
                            && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // isNullable is false, so an xsi:nil on the root is not honoured as null;
                    // checkType is true, so Read47_Server inspects any xsi:type attribute.
                    o = this.Read47_Server(false, true);
                }
                else {
                    // Throwing here, rather than skipping the node, makes an unexpected root name
                    // a hard failure for the whole read.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // A first node that is not an element, such as the end of input, goes to
                // UnknownNode with the expected-name hint :Server, and o stays null.
                this.UnknownNode(null, @":Server");
            }
            return ((object)(o));
        }
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private Server Read47_Server(bool isNullable, bool checkType) {
            // Reads one Server element. The same prologue opens every element reader below: fetch
            // xsi:type only when checkType is set, honour xsi:nil only when isNullable is set,
            // reject a mismatched xsi:type, then build the object. Here an xsi:type is accepted
            // only when both its name and its namespace are the id2_Item instance. Any other value
            // throws through CreateUnknownTypeException before anything else is read.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull returns true for an element marked xsi:nil="true" and moves the reader
                // past it, so the null return below needs no further reader calls.
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Returning before construction means a nil element yields null, not an empty Server.
            if (isNull) {
                return null;
            }
            // The four collections are created up front, so the returned Server always carries
            // non-null lists, even when the matching wrapper elements are absent, empty or nil.
            // Reading only ever appends to these lists.
            Server o = new Server();
			if (o.Projects == null)
			{
				o.Projects = new List<ProjectListItem>();
			}
			if (o.ProjectTemplates == null)
			{
				o.ProjectTemplates = new List<ProjectTemplateListItem>();
			}
			if (o.Users == null)
			{
				o.Users = new List<User>();
			}
			if (o.Customers == null)
			{
				o.Customers = new List<Customer>();
			}
			// The array holds one flag per mapped member, indexed by member position; in this
			// method only slot 7, for Version, is set by the attribute loop. The flag lets the
			// first Version attribute win, and any further one goes to UnknownNode instead of
			// overwriting it.
			bool[] paramsRead = new bool[8];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id3_Version) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[7] == false)) {
					o.Version = this.Reader.Value;
					paramsRead[7] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Version");
				}
			}
			// The attribute loop leaves the reader on the last attribute. MoveToElement puts it
			// back on the element, so IsEmptyElement and ReadStartElement act on the element node.
			this.Reader.MoveToElement();
			// For a self-closing Server element there are no children. Skip consumes the whole
			// element, and the Server returns with only its attributes set and its four lists
			// empty.
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			// ReadStartElement consumes the start tag, so the loop begins on the first child or on
			// the closing tag.
			this.Reader.ReadStartElement();
			// state1 walks the child sequence ServerInfo(0), DefaultSettings(1), Workflow(2),
			// Projects(3), ProjectTemplates(4), Users(5), Customers(6). A state that does not
			// match the current element advances without consuming it, so the same element is
			// tested again at the next state. For children ServerInfo then Users: state 0 reads
			// ServerInfo and moves to 1; Users fails states 1 to 4 unread, is read at 5, and the
			// loop ends at the end tag. A child that comes after a later one, such as Projects
			// after Users, reaches the default branch and is discarded.
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations1 = 0;
			// readerCount1 snapshots the base ReaderCount. Together with whileIterations1, it lets
			// CheckReaderCount detect a loop that keeps iterating without the reader moving
			// forward.
			System.Int32 readerCount1 = this.ReaderCount;
			// The loop stops at the parent's end tag or when the reader has no current node
			// (NodeType None).
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					// state2 copies the state as it stood when this element was reached. The
					// switch dispatches on that copy while the cases assign the next state to
					// state1.
					System.Int32 state2 = state1;
					switch (state2) {
					case 0:
						if (((object)(this.Reader.LocalName) == (object)(this.id4_ServerInfo) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							o.ServerInfo = this.Read45_ServerInfo(false, true);
						}
						// Single-valued members advance whether or not the name matched, so each
						// can be read at most once. A non-matching element is left unread for the
						// next state to test.
						state1 = 1;
						break;
					case 1:
						if (((object)(this.Reader.LocalName) == (object)(this.id5_DefaultSettings) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// DefaultSettings is read with the SettingsGroup reader, so an
							// xsi:type on this element must name SettingsGroup, not
							// DefaultSettings.
							o.DefaultSettings = this.Read18_SettingsGroup(false, true);
						}
						state1 = 2;
						break;
					case 2:
						if (((object)(this.Reader.LocalName) == (object)(this.id6_Workflow) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Workflow brings in the file statuses and both kinds of task
							// templates through Read35_Workflow.
							o.Workflow = this.Read35_Workflow(false, true);
						}
						state1 = 3;
						break;
					case 3:
						// List states do not advance on a match, so several Projects wrapper
						// elements in a row all append to the same list. Only a non-matching
						// element moves the state on to 4.
						if (((object)(this.Reader.LocalName) == (object)(this.id7_Projects) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// An xsi:nil wrapper is consumed by ReadNull and leaves the
							// pre-created list empty rather than null.
							if ((!this.ReadNull())) {
								if ((o.Projects == null)) {
									o.Projects = new List<ProjectListItem>();
								}
								// Items are added through this local reference, which points at
								// the same list object that o.Projects holds.
								System.Collections.Generic.List<ProjectListItem> a_Projects_0 = o.Projects;
								// An empty element has no separate end-tag node, so the
								// ReadStartElement and ReadEndElement pair below cannot be used on
								// it; Skip consumes it whole instead.
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations2 = 0;
									System.Int32 readerCount2 = this.ReaderCount;
									// This inner loop runs over the wrapper's children. It has its
									// own iteration counter and reader snapshot, so
									// CheckReaderCount tracks it separately from the outer loop.
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											// Only ProjectListItem children become items. Any
											// other element, and any text inside the wrapper, goes
											// to UnknownNode with no owning object passed.
											if (((object)(this.Reader.LocalName) == (object)(this.id8_ProjectListItem) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_Projects_0 == null)) {
													this.Reader.Skip();
												}
												else {
													// Read29_ProjectListItem consumes the whole item
													// element, so the MoveToContent that follows lands
													// on the next sibling or on the wrapper's end tag.
													// Items keep document order.
													a_Projects_0.Add(this.Read29_ProjectListItem(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":ProjectListItem");
											}
										}
										else {
											this.UnknownNode(null, @":ProjectListItem");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations2, ref readerCount2);
									}
									// Consumes the Projects end tag, so the outer MoveToContent
									// then finds the next child of Server.
									ReadEndElement();
								}
							}
						}
						else {
							// A non-matching element moves on to the ProjectTemplates state and is
							// tested again on the next pass, because it has not been read.
							state1 = 4;
						}
						break;
					case 4:
						if (((object)(this.Reader.LocalName) == (object)(this.id9_ProjectTemplates) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Same wrapper handling as Projects: nil or empty leaves the list as
							// created, and each ProjectTemplateListItem child is appended in order
							// through Read25_ProjectTemplateListItem.
							if ((!this.ReadNull())) {
								if ((o.ProjectTemplates == null)) {
									o.ProjectTemplates = new List<ProjectTemplateListItem>();
								}
								System.Collections.Generic.List<ProjectTemplateListItem> a_ProjectTemplates_1 = o.ProjectTemplates;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations3 = 0;
									System.Int32 readerCount3 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id10_ProjectTemplateListItem) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_ProjectTemplates_1 == null)) {
													this.Reader.Skip();
												}
												else {
													a_ProjectTemplates_1.Add(this.Read25_ProjectTemplateListItem(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":ProjectTemplateListItem");
											}
										}
										else {
											this.UnknownNode(null, @":ProjectTemplateListItem");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations3, ref readerCount3);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 5;
						}
						break;
					case 5:
						if (((object)(this.Reader.LocalName) == (object)(this.id11_Users) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Users follows the same pattern. Each User child becomes one entry
							// through Read46_User, which reads only attributes.
							if ((!this.ReadNull())) {
								if ((o.Users == null)) {
									o.Users = new List<User>();
								}
								System.Collections.Generic.List<User> a_Users_2 = o.Users;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations4 = 0;
									System.Int32 readerCount4 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id12_User) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_Users_2 == null)) {
													this.Reader.Skip();
												}
												else {
													a_Users_2.Add(this.Read46_User(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":User");
											}
										}
										else {
											this.UnknownNode(null, @":User");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations4, ref readerCount4);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 6;
						}
						break;
					case 6:
						if (((object)(this.Reader.LocalName) == (object)(this.id13_Customers) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Customers follows the same pattern with Read2_Customer. A
							// non-matching element here moves the state to 7, after which every
							// remaining child falls to the default branch.
							if ((!this.ReadNull())) {
								if ((o.Customers == null)) {
									o.Customers = new List<Customer>();
								}
								System.Collections.Generic.List<Customer> a_Customers_3 = o.Customers;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations5 = 0;
									System.Int32 readerCount5 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id14_Customer) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_Customers_3 == null)) {
													this.Reader.Skip();
												}
												else {
													a_Customers_3.Add(this.Read2_Customer(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":Customer");
											}
										}
										else {
											this.UnknownNode(null, @":Customer");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations5, ref readerCount5);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 7;
						}
						break;
					// At state 7 and beyond all members are done. Any further child element,
					// including a repeat of an earlier member or one out of order, goes to
					// UnknownNode with the Server as target.
					default:
						this.UnknownNode(((object)(o)));
						break;
					}
				}
				else {
					// Text, CDATA and other non-element content directly under Server is not
					// mapped and goes to UnknownNode.
					this.UnknownNode(((object)(o)));
				}
				// MoveToContent skips comments and whitespace before the loop test, so those nodes
				// never reach the element branch above.
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations1, ref readerCount1);
			}
			// Consumes the Server end tag, leaving the reader past the element as callers expect.
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private Customer Read2_Customer(bool isNullable, bool checkType) {
            // Reads a Customer element from four attributes: Guid, ExternalId, Name and Email. The
            // same method serves items in the Customers list and the Customer child of
            // GeneralProjectInfo, so both places apply the same xsi:type check against Customer.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id14_Customer) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Customer o = new Customer();
			// Slots 0 to 3 follow the attribute order. Each flag keeps a second attribute of the
			// same name from overwriting the first; that attribute goes to UnknownNode instead.
			bool[] paramsRead = new bool[4];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					// XmlConvert.ToGuid throws FormatException on a value that is not a GUID. The
					// exception propagates out of the whole read, not just this element.
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					// String values are taken verbatim from Reader.Value. An empty attribute gives
					// an empty string, not null, while an absent one leaves the property at the
					// value Customer's constructor set.
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id18_Email) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Email = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Email");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			// Customer has no mapped child elements. The loop below sends every child element and
			// every text node to UnknownNode with an empty hint, then ReadEndElement closes the
			// element.
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations6 = 0;
			System.Int32 readerCount6 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations6, ref readerCount6);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private User Read46_User(bool isNullable, bool checkType) {
            // Reads a User element only from its five attributes: UserId, FullName, Description,
            // Email and PhoneNumber. All five are stored as plain strings with no conversion.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id12_User) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            User o = new User();
			bool[] paramsRead = new bool[5];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id19_UserId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.UserId = this.Reader.Value;
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id20_FullName) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.FullName = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id18_Email) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Email = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id22_PhoneNumber) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					o.PhoneNumber = this.Reader.Value;
					paramsRead[4] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":UserId, :FullName, :Description, :Email, :PhoneNumber");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			// As with Customer, any child content is unmapped and is reported through UnknownNode
			// before ReadEndElement closes the element.
			this.Reader.MoveToContent();
			System.Int32 whileIterations7 = 0;
			System.Int32 readerCount7 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations7, ref readerCount7);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private ProjectTemplateListItem Read25_ProjectTemplateListItem(bool isNullable, bool checkType) {
            // Reads a template entry: Guid, ExternalId and ProjectTemplateFilePath come from
            // attributes, then at most one ProjectTemplateInfo child element is read.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id10_ProjectTemplateListItem) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ProjectTemplateListItem o = new ProjectTemplateListItem();
			// Slot indices follow member positions: 0 for Guid, 1 for ExternalId and 3 for
			// ProjectTemplateFilePath. Slot 2 is not set by this loop.
			bool[] paramsRead = new bool[4];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id23_ProjectTemplateFilePath) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.ProjectTemplateFilePath = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :ProjectTemplateFilePath");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				// An empty element ends here with only the attributes read and ProjectTemplateInfo
				// left at its constructed value.
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations8 = 0;
			System.Int32 readerCount8 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					// Only state 0 accepts anything. The first child element is read as
					// ProjectTemplateInfo if its name matches, and the state moves to 1 either
					// way. A first child with another name is not consumed, so on the next pass it
					// reaches the else branch and is discarded, as is every later child.
					if ((state2 == 0))
					{
						if (((object)(this.Reader.LocalName) == (object)(this.id24_ProjectTemplateInfo) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Read24_GeneralProjectTemplateInfo reads the name, description and
							// creation data. If this child is absent, ProjectTemplateInfo keeps
							// its constructed value.
							o.ProjectTemplateInfo = this.Read24_GeneralProjectTemplateInfo(false, true);
						}
						state1 = 1;
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations8, ref readerCount8);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private GeneralProjectTemplateInfo Read24_GeneralProjectTemplateInfo(bool isNullable, bool checkType) {
            // Reads template metadata from four attributes and parses CreatedAt as an
            // xsd:dateTime. No child elements are mapped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id25_GeneralProjectTemplateInfo) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            GeneralProjectTemplateInfo o = new GeneralProjectTemplateInfo();
			bool[] paramsRead = new bool[4];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id26_CreatedAt) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					// XmlSerializationReader.ToDateTime parses the xsd:dateTime lexical form, and
					// a value in any other format throws and ends the read. Unlike the optional
					// dates in GeneralProjectInfo, CreatedAt has no Specified flag, so an absent
					// attribute cannot be told apart from the property's default.
					o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id27_CreatedBy) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.CreatedBy = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Name, :Description, :CreatedAt, :CreatedBy");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations9 = 0;
			System.Int32 readerCount9 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations9, ref readerCount9);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private ProjectListItem Read29_ProjectListItem(bool isNullable, bool checkType) {
            // Mirrors Read25_ProjectTemplateListItem for projects: Guid, ExternalId and
            // ProjectFilePath attributes, then an optional leading ProjectInfo child read by
            // Read28_GeneralProjectInfo.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id8_ProjectListItem) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ProjectListItem o = new ProjectListItem();
			bool[] paramsRead = new bool[4];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id28_ProjectFilePath) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.ProjectFilePath = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :ProjectFilePath");
				}
			}
			this.Reader.MoveToElement();
			// An empty ProjectListItem returns with ProjectInfo unset.
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations10 = 0;
			System.Int32 readerCount10 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					// Same one-slot state machine as the template entry: only the first child
					// element can become ProjectInfo, and anything after it is discarded through
					// UnknownNode.
					if ((state2 == 0))
					{
						if (((object)(this.Reader.LocalName) == (object)(this.id29_ProjectInfo) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// ProjectInfo carries the status, dates and nested Customer, all
							// filled by Read28_GeneralProjectInfo.
							o.ProjectInfo = this.Read28_GeneralProjectInfo(false, true);
						}
						state1 = 1;
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations10, ref readerCount10);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private GeneralProjectInfo Read28_GeneralProjectInfo(bool isNullable, bool checkType) {
            // Reads project metadata from up to eleven attributes and an optional Customer child.
            // The four optional dates each set a matching Specified flag when present. Status is
            // converted through Read27_ProjectStatus and IsImported through XmlConvert.ToBoolean.
            // A malformed value in any converted attribute throws and stops the whole read.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id30_GeneralProjectInfo) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            GeneralProjectInfo o = new GeneralProjectInfo();
			// The attribute loop uses slots 1 to 11, one per attribute; slot 0 is not set here.
			bool[] paramsRead = new bool[12];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id31_CompletedAt) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					// CompletedAtSpecified becomes true only when the attribute is present, so
					// after reading it separates a missing CompletedAt from one that merely holds
					// the default DateTime. StartedAt, ArchivedAt and DueDate follow the same
					// rule, while CreatedAt has no such flag.
					o.CompletedAtSpecified = true;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id32_StartedAt) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					o.StartedAtSpecified = true;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id33_ArchivedAt) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.ArchivedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					o.ArchivedAtSpecified = true;
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id34_OrganizationID) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					o.OrganizationID = this.Reader.Value;
					paramsRead[4] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id35_DueDate) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[5] == false)) {
					o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					o.DueDateSpecified = true;
					paramsRead[5] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id36_Status) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[6] == false)) {
					// Status text is mapped by exact, case-sensitive name, and an unknown value
					// throws from Read27_ProjectStatus.
					o.Status = this.Read27_ProjectStatus(this.Reader.Value);
					paramsRead[6] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[7] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[7] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[8] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[8] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id37_IsImported) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[9] == false)) {
					// XmlConvert.ToBoolean accepts true, false, 1 and 0. A value such as yes
					// throws FormatException.
					o.IsImported = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					paramsRead[9] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id27_CreatedBy) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[10] == false)) {
					o.CreatedBy = this.Reader.Value;
					paramsRead[10] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id26_CreatedAt) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[11] == false)) {
					o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
					paramsRead[11] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":CompletedAt, :StartedAt, :ArchivedAt, :OrganizationID, :DueDate, :Status, :Description, :Name, :IsImported, :CreatedBy, :CreatedAt");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations11 = 0;
			System.Int32 readerCount11 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					// Only the first child element can be Customer. A first child with another
					// name is left for the next pass and then discarded, as is any second Customer
					// element.
					if ((state2 == 0))
					{
						if (((object)(this.Reader.LocalName) == (object)(this.id14_Customer) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// Customer here is a single object, read with the same Read2_Customer
							// used for the Server's Customers list.
							o.Customer = this.Read2_Customer(false, true);
						}
						state1 = 1;
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations11, ref readerCount11);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="s">System.String</param>
        private ProjectStatus Read27_ProjectStatus(string s) {
            // Maps the four ProjectStatus names one to one. For example, Started gives
            // ProjectStatus.Started, while started or an empty value reaches the default branch
            // and throws the exception from CreateUnknownConstantException, which names the value
            // and the enum type.
            switch (s) {
                case @"Pending": return ProjectStatus.Pending;
                case @"Started": return ProjectStatus.Started;
                case @"Completed": return ProjectStatus.Completed;
                case @"Archived": return ProjectStatus.Archived;
                default: throw this.CreateUnknownConstantException(s, typeof(ProjectStatus));
            }
        }
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private Workflow Read35_Workflow(bool isNullable, bool checkType) {
            // Reads a Workflow. Guid, ExternalId and InitialTaskTemplateGuid come from attributes,
            // then the FileStatuses, AutomaticTaskTemplates and ComplexTaskTemplates wrapper lists
            // are read in that order. Like Read47_Server, it creates all three lists before
            // reading, so each is non-null on return.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id6_Workflow) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Workflow o = new Workflow();
			if (o.FileStatuses == null)
			{
				o.FileStatuses = new List<FileStatus>();
			}
			if (o.AutomaticTaskTemplates == null)
			{
				o.AutomaticTaskTemplates = new List<AutomaticTaskTemplate>();
			}
			if (o.ComplexTaskTemplates == null)
			{
				o.ComplexTaskTemplates = new List<ComplexTaskTemplate>();
			}
			// Slots 0, 1 and 5 hold the attribute members; slots 2 to 4 are not set by this loop.
			bool[] paramsRead = new bool[6];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id38_InitialTaskTemplateGuid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[5] == false)) {
					// InitialTaskTemplateGuid is parsed with XmlConvert.ToGuid, the same way as
					// Guid. No lookup is made against the templates read below.
					o.InitialTaskTemplateGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[5] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :InitialTaskTemplateGuid");
				}
			}
			this.Reader.MoveToElement();
			// An empty Workflow element returns with its three lists empty.
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations12 = 0;
			System.Int32 readerCount12 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					// Three list states: 0 for FileStatuses, 1 for AutomaticTaskTemplates, 2 for
					// ComplexTaskTemplates. A state stays put while its wrapper keeps matching,
					// and advances without consuming on the first other element. For children
					// AutomaticTaskTemplates then FileStatuses: state 0 fails, state 1 reads the
					// automatic templates, and FileStatuses then fails states 1 and 2 and is
					// discarded at state 3.
					switch (state2) {
					case 0:
						if (((object)(this.Reader.LocalName) == (object)(this.id39_FileStatuses) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((!this.ReadNull())) {
								if ((o.FileStatuses == null)) {
									o.FileStatuses = new List<FileStatus>();
								}
								System.Collections.Generic.List<FileStatus> a_FileStatuses_4 = o.FileStatuses;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations13 = 0;
									System.Int32 readerCount13 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id40_FileStatus) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_FileStatuses_4 == null)) {
													this.Reader.Skip();
												}
												else {
													// Each FileStatus child becomes one entry through
													// Read23_FileStatus, in document order.
													a_FileStatuses_4.Add(this.Read23_FileStatus(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":FileStatus");
											}
										}
										else {
											this.UnknownNode(null, @":FileStatus");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations13, ref readerCount13);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 1;
						}
						break;
					case 1:
						if (((object)(this.Reader.LocalName) == (object)(this.id41_AutomaticTaskTemplates) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((!this.ReadNull())) {
								if ((o.AutomaticTaskTemplates == null)) {
									o.AutomaticTaskTemplates = new List<AutomaticTaskTemplate>();
								}
								System.Collections.Generic.List<AutomaticTaskTemplate> a_AutomaticTaskTemplates_5 = o.AutomaticTaskTemplates;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations14 = 0;
									System.Int32 readerCount14 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id42_AutomaticTaskTemplate) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_AutomaticTaskTemplates_5 == null)) {
													this.Reader.Skip();
												}
												else {
													// Automatic task templates are read from attributes
													// only, by Read21_AutomaticTaskTemplate.
													a_AutomaticTaskTemplates_5.Add(this.Read21_AutomaticTaskTemplate(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":AutomaticTaskTemplate");
											}
										}
										else {
											this.UnknownNode(null, @":AutomaticTaskTemplate");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations14, ref readerCount14);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 2;
						}
						break;
					case 2:
						if (((object)(this.Reader.LocalName) == (object)(this.id43_ComplexTaskTemplates) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((!this.ReadNull())) {
								if ((o.ComplexTaskTemplates == null)) {
									o.ComplexTaskTemplates = new List<ComplexTaskTemplate>();
								}
								System.Collections.Generic.List<ComplexTaskTemplate> a_ComplexTaskTemplates_6 = o.ComplexTaskTemplates;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations15 = 0;
									System.Int32 readerCount15 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id44_ComplexTaskTemplate) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_ComplexTaskTemplates_6 == null)) {
													this.Reader.Skip();
												}
												else {
													// Each complex task template carries its own
													// SubTaskTemplates list, which
													// Read20_ComplexTaskTemplate reads by descending one
													// more level.
													a_ComplexTaskTemplates_6.Add(this.Read20_ComplexTaskTemplate(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":ComplexTaskTemplate");
											}
										}
										else {
											this.UnknownNode(null, @":ComplexTaskTemplate");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations15, ref readerCount15);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 3;
						}
						break;
					// Once state 2 advances to 3, every further child is discarded, including a
					// second FileStatuses block placed after the template lists.
					default:
						this.UnknownNode(((object)(o)));
						break;
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations12, ref readerCount12);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private ComplexTaskTemplate Read20_ComplexTaskTemplate(bool isNullable, bool checkType) {
            // Reads a ComplexTaskTemplate: Guid, ExternalId, Description and Name attributes, then
            // one or more consecutive SubTaskTemplates wrapper elements whose SubTaskTemplate
            // children are appended to a single list.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id44_ComplexTaskTemplate) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ComplexTaskTemplate o = new ComplexTaskTemplate();
			if (o.SubTaskTemplates == null)
			{
				o.SubTaskTemplates = new List<SubTaskTemplate>();
			}
			// Slots 0, 1, 3 and 4 hold attributes; slot 2 is not set by this loop.
			bool[] paramsRead = new bool[5];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[4] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Description, :Name");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations16 = 0;
			System.Int32 readerCount16 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					// Only state 0 reads anything. Consecutive SubTaskTemplates wrappers keep
					// matching and appending. The first other element moves the state to 1 without
					// being consumed, and from then on every child is discarded through
					// UnknownNode.
					if ((state2 == 0))
					{
						if (((object)(this.Reader.LocalName) == (object)(this.id45_SubTaskTemplates) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((!this.ReadNull())) {
								if ((o.SubTaskTemplates == null)) {
									o.SubTaskTemplates = new List<SubTaskTemplate>();
								}
								System.Collections.Generic.List<SubTaskTemplate> a_SubTaskTemplates_7 = o.SubTaskTemplates;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations17 = 0;
									System.Int32 readerCount17 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id46_SubTaskTemplate) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_SubTaskTemplates_7 == null)) {
													this.Reader.Skip();
												}
												else {
													// Each sub-task entry holds only a reference Guid,
													// read by Read19_SubTaskTemplate.
													a_SubTaskTemplates_7.Add(this.Read19_SubTaskTemplate(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":SubTaskTemplate");
											}
										}
										else {
											this.UnknownNode(null, @":SubTaskTemplate");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations17, ref readerCount17);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 1;
						}
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations16, ref readerCount16);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private SubTaskTemplate Read19_SubTaskTemplate(bool isNullable, bool checkType) {
            // Reads a sub-task reference that consists of a single TaskTemplateGuid attribute.
            // Every child node is unmapped and goes to UnknownNode.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id46_SubTaskTemplate) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            SubTaskTemplate o = new SubTaskTemplate();
			bool[] paramsRead = new bool[1];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id47_TaskTemplateGuid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					// A TaskTemplateGuid that is not a GUID throws FormatException from
					// XmlConvert.ToGuid and stops the read. An absent one leaves the property at
					// its constructed value.
					o.TaskTemplateGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":TaskTemplateGuid");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations18 = 0;
			System.Int32 readerCount18 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations18, ref readerCount18);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private AutomaticTaskTemplate Read21_AutomaticTaskTemplate(bool isNullable, bool checkType) {
            // Reads an automatic task template from seven attributes. Guid and
            // FileStatusAfterCompletionGuid are parsed as GUIDs and the rest are kept as strings;
            // no child elements are mapped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id42_AutomaticTaskTemplate) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            AutomaticTaskTemplate o = new AutomaticTaskTemplate();
			bool[] paramsRead = new bool[7];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id48_FileStatusAfterCompletionGuid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					// FileStatusAfterCompletionGuid is parsed but not resolved against the
					// Workflow's FileStatuses list, so it stays a bare Guid.
					o.FileStatusAfterCompletionGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[4] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id49_WellknownName) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[5] == false)) {
					o.WellknownName = this.Reader.Value;
					paramsRead[5] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id50_ImplementationTypeName) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[6] == false)) {
					// ImplementationTypeName and WellknownName are stored exactly as read, with no
					// lookup.
					o.ImplementationTypeName = this.Reader.Value;
					paramsRead[6] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Description, :FileStatusAfterCompletionGuid, :WellknownName, :ImplementationTypeName");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations19 = 0;
			System.Int32 readerCount19 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations19, ref readerCount19);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private FileStatus Read23_FileStatus(bool isNullable, bool checkType) {
            // Reads a file status from nine attributes: four identity and text values, and five
            // booleans parsed with XmlConvert.ToBoolean.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id40_FileStatus) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            FileStatus o = new FileStatus();
			bool[] paramsRead = new bool[9];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id21_Description) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Description = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id51_IsBilingual) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					// IsBilingual is converted like the other flags but has no Specified
					// companion. An absent IsBilingual leaves the property at its constructed
					// value, and nothing records the absence.
					o.IsBilingual = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					paramsRead[4] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id52_IsConstant) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[5] == false)) {
					o.IsConstant = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					// IsConstant, IsOriginal, IsReviewed and IsAutomatic each set their Specified
					// flag to true along with the value. An attribute written as false therefore
					// still counts as present.
					o.IsConstantSpecified = true;
					paramsRead[5] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id53_IsOriginal) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[6] == false)) {
					o.IsOriginal = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					o.IsOriginalSpecified = true;
					paramsRead[6] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id54_IsReviewed) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[7] == false)) {
					o.IsReviewed = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					o.IsReviewedSpecified = true;
					paramsRead[7] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id55_IsAutomatic) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[8] == false)) {
					o.IsAutomatic = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					o.IsAutomaticSpecified = true;
					paramsRead[8] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Description, :IsBilingual, :IsConstant, :IsOriginal, :IsReviewed, :IsAutomatic");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations20 = 0;
			System.Int32 readerCount20 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations20, ref readerCount20);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private SettingsGroup Read18_SettingsGroup(bool isNullable, bool checkType) {
            // Reads a settings group: Guid, ExternalId and Name attributes, then its Setting
            // children, which sit directly under the element with no wrapper, into the Setting
            // list.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id56_SettingsGroup) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            SettingsGroup o = new SettingsGroup();
			if (o.Setting == null)
			{
				o.Setting = new List<Setting>();
			}
			// The list is captured once before the attributes are read, and the child loop appends
			// through this reference.
			System.Collections.Generic.List<Setting> alist_Setting = o.Setting;
			// Slots 0, 1 and 3 hold attributes; slot 2 is not set by this loop.
			bool[] paramsRead = new bool[4];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[3] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name");
				}
			}
			this.Reader.MoveToElement();
			// An empty SettingsGroup returns with an empty Setting list.
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations21 = 0;
			System.Int32 readerCount21 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					if ((state2 == 0))
					{
						// State 0 keeps reading while consecutive children are Setting elements.
						// The first other element flips the state to 1 without being consumed and
						// is then discarded, along with any Setting that follows it.
						// Read17_Setting is called with isNullable false, so an xsi:nil on a
						// Setting is not treated as null.
						if (((object)(this.Reader.LocalName) == (object)(this.id57_Setting) 
								&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((alist_Setting == null)) {
								this.Reader.Skip();
							}
							else {
								alist_Setting.Add(this.Read17_Setting(false, true));
							}
						}
						else {
							state1 = 1;
						}
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations21, ref readerCount21);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private Setting Read17_Setting(bool isNullable, bool checkType) {
            // Reads one Setting: a Name attribute plus, as its value, the first child element kept
            // as a raw XmlElement, so a setting can hold arbitrary XML.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id57_Setting) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Setting o = new Setting();
			// Slot 1 belongs to Name; slot 0 is not set by the attribute loop.
			bool[] paramsRead = new bool[2];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Name");
				}
			}
			this.Reader.MoveToElement();
			// A Setting with no content returns with Any unset.
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations22 = 0;
			System.Int32 readerCount22 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					if ((state2 == 0))
					{
						// Only the namespace is checked, not the local name, so the first child
						// element in the id2_Item namespace is captured whatever it is called. A
						// first child in another namespace is not consumed here, so it reaches the
						// else branch on the next pass and is discarded.
						if (((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							// ReadXmlNode(false) reads the current element, with its whole
							// subtree, into an XmlNode and moves the reader past it. Because the
							// reader is on an element, the result is cast to XmlElement.
							o.Any = ((System.Xml.XmlElement)(this.ReadXmlNode(false)));
						}
						// The state moves to 1 after the first child element either way, so a
						// Setting holds at most one captured element and later children are
						// discarded.
						state1 = 1;
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations22, ref readerCount22);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private ServerInfo Read45_ServerInfo(bool isNullable, bool checkType) {
            // Reads ServerInfo: Name and DefaultServerConnectionProfileGuid attributes, then the
            // ServerConnectionProfiles wrapper list. The list is created before reading, so it is
            // never null on return.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id4_ServerInfo) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ServerInfo o = new ServerInfo();
			if (o.ServerConnectionProfiles == null)
			{
				o.ServerConnectionProfiles = new List<ServerConnectionProfile>();
			}
			bool[] paramsRead = new bool[3];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id58_Item) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					// The attribute is matched through id58_Item, which InitIDs interns from
					// DefaultServerConnectionProfileGuid. The value must be a GUID string, and a
					// malformed one throws FormatException.
					o.DefaultServerConnectionProfileGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[2] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Name, :DefaultServerConnectionProfileGuid");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			System.Int32 state1 = 0;
			this.Reader.MoveToContent();
			System.Int32 whileIterations23 = 0;
			System.Int32 readerCount23 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					System.Int32 state2 = state1;
					if ((state2 == 0))
					{
						// Same single-wrapper pattern as SubTaskTemplates: consecutive
						// ServerConnectionProfiles wrappers append to the one list, and the first
						// other child element moves the state on and is then discarded.
						if (((object)(this.Reader.LocalName) == (object)(this.id59_ServerConnectionProfiles) 
									&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
							if ((!this.ReadNull())) {
								if ((o.ServerConnectionProfiles == null)) {
									o.ServerConnectionProfiles = new List<ServerConnectionProfile>();
								}
								System.Collections.Generic.List<ServerConnectionProfile> a_ServerConnectionProfiles_8 = o.ServerConnectionProfiles;
								if (this.Reader.IsEmptyElement) {
									this.Reader.Skip();
								}
								else {
									this.Reader.ReadStartElement();
									this.Reader.MoveToContent();
									System.Int32 whileIterations24 = 0;
									System.Int32 readerCount24 = this.ReaderCount;
									while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
										if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(this.Reader.LocalName) == (object)(this.id60_ServerConnectionProfile) 
														&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
												if ((a_ServerConnectionProfiles_8 == null)) {
													this.Reader.Skip();
												}
												else {
													// Each ServerConnectionProfile child is read from
													// attributes only, by
													// Read44_ServerConnectionProfile.
													a_ServerConnectionProfiles_8.Add(this.Read44_ServerConnectionProfile(false, true));
												}
											}
											else {
												this.UnknownNode(null, @":ServerConnectionProfile");
											}
										}
										else {
											this.UnknownNode(null, @":ServerConnectionProfile");
										}
										this.Reader.MoveToContent();
										CheckReaderCount(ref whileIterations24, ref readerCount24);
									}
									ReadEndElement();
								}
							}
						}
						else {
							state1 = 1;
						}
					}
					else {
						this.UnknownNode(((object)(o)));
					}
				}
				else {
					this.UnknownNode(((object)(o)));
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations23, ref readerCount23);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="isNullable">System.Boolean</param>
        // <param name="checkType">System.Boolean</param>
        private ServerConnectionProfile Read44_ServerConnectionProfile(bool isNullable, bool checkType) {
            // Reads a connection profile from seven attributes. Type is converted through
            // Read43_ServerType, Port through XmlConvert.ToInt32 and UseSecureConnection through
            // XmlConvert.ToBoolean. No child elements are mapped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id60_ServerConnectionProfile) 
                            || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ServerConnectionProfile o = new ServerConnectionProfile();
			bool[] paramsRead = new bool[7];
			while ((this.Reader.MoveToNextAttribute())) {
				if (((object)(this.Reader.LocalName) == (object)(this.id15_Guid) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[0] == false)) {
					o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
					paramsRead[0] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id16_ExternalId) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[1] == false)) {
					o.ExternalId = this.Reader.Value;
					paramsRead[1] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id17_Name) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[2] == false)) {
					o.Name = this.Reader.Value;
					paramsRead[2] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id61_Type) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[3] == false)) {
					o.Type = this.Read43_ServerType(this.Reader.Value);
					paramsRead[3] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id1_Server) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[4] == false)) {
					// The Server attribute is matched with id1_Server, the same interned string
					// used for the root element name. Both compare equal by reference even though
					// one is an element and the other an attribute.
					o.Server = this.Reader.Value;
					paramsRead[4] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id62_Port) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[5] == false)) {
					// XmlConvert.ToInt32 parses an invariant-culture integer: Port="8080" gives
					// 8080. A value past Int32.MaxValue throws OverflowException and a non-numeric
					// one throws FormatException. No port range check is made here.
					o.Port = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
					paramsRead[5] = true;
				}
				else if (((object)(this.Reader.LocalName) == (object)(this.id63_UseSecureConnection) 
							&& (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) 
							&& (paramsRead[6] == false)) {
					o.UseSecureConnection = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
					paramsRead[6] = true;
				}
				else if (!IsXmlnsAttribute(this.Reader.Name)) {
					this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Type, :Server, :Port, :UseSecureConnection");
				}
			}
			this.Reader.MoveToElement();
			if (this.Reader.IsEmptyElement) {
				this.Reader.Skip();
				return o;
			}
			this.Reader.ReadStartElement();
			this.Reader.MoveToContent();
			System.Int32 whileIterations25 = 0;
			System.Int32 readerCount25 = this.ReaderCount;
			while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)) {
				if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					this.UnknownNode(((object)(o)), @"");
				}
				else {
					this.UnknownNode(((object)(o)), @"");
				}
				this.Reader.MoveToContent();
				CheckReaderCount(ref whileIterations25, ref readerCount25);
			}
			ReadEndElement();
			return o;
		}
        
        // <param name="s">System.String</param>
        private ServerType Read43_ServerType(string s) {
            // Maps the five ServerType names exactly and case-sensitively. TermbaseServer gives
            // ServerType.TermbaseServer, whereas termbaseserver or any unknown name throws from
            // CreateUnknownConstantException.
            switch (s) {
                case @"SynergyServer": return ServerType.SynergyServer;
                case @"TranslationMemoryServer": return ServerType.TranslationMemoryServer;
                case @"AnywhereTranslationMemoryServer": return ServerType.AnywhereTranslationMemoryServer;
                case @"TermbaseServer": return ServerType.TermbaseServer;
                case @"AnywhereTermbaseServer": return ServerType.AnywhereTermbaseServer;
                default: throw this.CreateUnknownConstantException(s, typeof(ServerType));
            }
        }
        
        /// <summary>
        /// Adds no read callbacks to the base class, so every type is read only by the methods in
        /// this class.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns every element, attribute and type name this reader compares against into
        /// Reader.NameTable and keeps the returned instances in the id fields. The reference
        /// comparisons in every Read method depend on this having run first against the same
        /// reader's name table; names from another table would never match.
        /// </summary>
        protected override void InitIDs() {
			id53_IsOriginal = Reader.NameTable.Add(@"IsOriginal");
			id40_FileStatus = Reader.NameTable.Add(@"FileStatus");
			id50_ImplementationTypeName = Reader.NameTable.Add(@"ImplementationTypeName");
			id38_InitialTaskTemplateGuid = Reader.NameTable.Add(@"InitialTaskTemplateGuid");
			// id2_Item is the namespace that every name test in this class requires, for elements,
			// attributes and the xsi:type namespace alike.
			id2_Item = Reader.NameTable.Add(@"");
			id30_GeneralProjectInfo = Reader.NameTable.Add(@"GeneralProjectInfo");
			id51_IsBilingual = Reader.NameTable.Add(@"IsBilingual");
			id45_SubTaskTemplates = Reader.NameTable.Add(@"SubTaskTemplates");
			id1_Server = Reader.NameTable.Add(@"Server");
			id21_Description = Reader.NameTable.Add(@"Description");
			id29_ProjectInfo = Reader.NameTable.Add(@"ProjectInfo");
			id7_Projects = Reader.NameTable.Add(@"Projects");
			id14_Customer = Reader.NameTable.Add(@"Customer");
			id13_Customers = Reader.NameTable.Add(@"Customers");
			id22_PhoneNumber = Reader.NameTable.Add(@"PhoneNumber");
			// The DefaultServerConnectionProfileGuid name is stored in id58_Item, and
			// Read45_ServerInfo tests attributes against this field.
			id58_Item = Reader.NameTable.Add(@"DefaultServerConnectionProfileGuid");
			id54_IsReviewed = Reader.NameTable.Add(@"IsReviewed");
			id6_Workflow = Reader.NameTable.Add(@"Workflow");
			id36_Status = Reader.NameTable.Add(@"Status");
			id26_CreatedAt = Reader.NameTable.Add(@"CreatedAt");
			id16_ExternalId = Reader.NameTable.Add(@"ExternalId");
			id46_SubTaskTemplate = Reader.NameTable.Add(@"SubTaskTemplate");
			id60_ServerConnectionProfile = Reader.NameTable.Add(@"ServerConnectionProfile");
			id52_IsConstant = Reader.NameTable.Add(@"IsConstant");
			id11_Users = Reader.NameTable.Add(@"Users");
			id35_DueDate = Reader.NameTable.Add(@"DueDate");
			id34_OrganizationID = Reader.NameTable.Add(@"OrganizationID");
			id24_ProjectTemplateInfo = Reader.NameTable.Add(@"ProjectTemplateInfo");
			id28_ProjectFilePath = Reader.NameTable.Add(@"ProjectFilePath");
			id37_IsImported = Reader.NameTable.Add(@"IsImported");
			id27_CreatedBy = Reader.NameTable.Add(@"CreatedBy");
			id3_Version = Reader.NameTable.Add(@"Version");
			id17_Name = Reader.NameTable.Add(@"Name");
			id31_CompletedAt = Reader.NameTable.Add(@"CompletedAt");
			id8_ProjectListItem = Reader.NameTable.Add(@"ProjectListItem");
			id59_ServerConnectionProfiles = Reader.NameTable.Add(@"ServerConnectionProfiles");
			id33_ArchivedAt = Reader.NameTable.Add(@"ArchivedAt");
			id5_DefaultSettings = Reader.NameTable.Add(@"DefaultSettings");
			id47_TaskTemplateGuid = Reader.NameTable.Add(@"TaskTemplateGuid");
			id49_WellknownName = Reader.NameTable.Add(@"WellknownName");
			id25_GeneralProjectTemplateInfo = Reader.NameTable.Add(@"GeneralProjectTemplateInfo");
			id63_UseSecureConnection = Reader.NameTable.Add(@"UseSecureConnection");
			id41_AutomaticTaskTemplates = Reader.NameTable.Add(@"AutomaticTaskTemplates");
			id57_Setting = Reader.NameTable.Add(@"Setting");
			id18_Email = Reader.NameTable.Add(@"Email");
			id42_AutomaticTaskTemplate = Reader.NameTable.Add(@"AutomaticTaskTemplate");
			id43_ComplexTaskTemplates = Reader.NameTable.Add(@"ComplexTaskTemplates");
			id39_FileStatuses = Reader.NameTable.Add(@"FileStatuses");
			id61_Type = Reader.NameTable.Add(@"Type");
			id23_ProjectTemplateFilePath = Reader.NameTable.Add(@"ProjectTemplateFilePath");
			id20_FullName = Reader.NameTable.Add(@"FullName");
			id62_Port = Reader.NameTable.Add(@"Port");
			id56_SettingsGroup = Reader.NameTable.Add(@"SettingsGroup");
			id9_ProjectTemplates = Reader.NameTable.Add(@"ProjectTemplates");
			id4_ServerInfo = Reader.NameTable.Add(@"ServerInfo");
			id48_FileStatusAfterCompletionGuid = Reader.NameTable.Add(@"FileStatusAfterCompletionGuid");
			id32_StartedAt = Reader.NameTable.Add(@"StartedAt");
			id55_IsAutomatic = Reader.NameTable.Add(@"IsAutomatic");
			id10_ProjectTemplateListItem = Reader.NameTable.Add(@"ProjectTemplateListItem");
			id19_UserId = Reader.NameTable.Add(@"UserId");
			id15_Guid = Reader.NameTable.Add(@"Guid");
			id12_User = Reader.NameTable.Add(@"User");
			id44_ComplexTaskTemplate = Reader.NameTable.Add(@"ComplexTaskTemplate");
        }
        
        /// <summary>
        /// Each id field holds the NameTable instance for one name and is set only in InitIDs. A
        /// field stays null until InitIDs runs, and every reference test against a null field
        /// fails.
        /// </summary>
        private string id53_IsOriginal;
        
        private string id40_FileStatus;
        
        private string id50_ImplementationTypeName;
        
        private string id38_InitialTaskTemplateGuid;
        
        /// <summary>
        /// id2_Item is tested as the namespace in every element and attribute match, and
        /// Read47_Server also tests the xsi:type name against it.
        /// </summary>
        private string id2_Item;
        
        private string id30_GeneralProjectInfo;
        
        private string id51_IsBilingual;
        
        private string id45_SubTaskTemplates;
        
        /// <summary>
        /// id1_Server serves two roles: the root element name in Read48_Server and the Server
        /// attribute in Read44_ServerConnectionProfile.
        /// </summary>
        private string id1_Server;
        
        private string id21_Description;
        
        private string id29_ProjectInfo;
        
        private string id7_Projects;
        
        private string id14_Customer;
        
        private string id13_Customers;
        
        private string id22_PhoneNumber;
        
        /// <summary>
        /// id58_Item is interned from DefaultServerConnectionProfileGuid and is read only in
        /// Read45_ServerInfo.
        /// </summary>
        private string id58_Item;
        
        private string id54_IsReviewed;
        
        private string id6_Workflow;
        
        private string id36_Status;
        
        private string id26_CreatedAt;
        
        private string id16_ExternalId;
        
        private string id46_SubTaskTemplate;
        
        private string id60_ServerConnectionProfile;
        
        private string id52_IsConstant;
        
        private string id11_Users;
        
        private string id35_DueDate;
        
        private string id34_OrganizationID;
        
        private string id24_ProjectTemplateInfo;
        
        private string id28_ProjectFilePath;
        
        private string id37_IsImported;
        
        private string id27_CreatedBy;
        
        private string id3_Version;
        
        private string id17_Name;
        
        private string id31_CompletedAt;
        
        private string id8_ProjectListItem;
        
        private string id59_ServerConnectionProfiles;
        
        private string id33_ArchivedAt;
        
        private string id5_DefaultSettings;
        
        private string id47_TaskTemplateGuid;
        
        private string id49_WellknownName;
        
        private string id25_GeneralProjectTemplateInfo;
        
        private string id63_UseSecureConnection;
        
        private string id41_AutomaticTaskTemplates;
        
        private string id57_Setting;
        
        private string id18_Email;
        
        private string id42_AutomaticTaskTemplate;
        
        private string id43_ComplexTaskTemplates;
        
        private string id39_FileStatuses;
        
        private string id61_Type;
        
        private string id23_ProjectTemplateFilePath;
        
        private string id20_FullName;
        
        private string id62_Port;
        
        private string id56_SettingsGroup;
        
        private string id9_ProjectTemplates;
        
        private string id4_ServerInfo;
        
        private string id48_FileStatusAfterCompletionGuid;
        
        private string id32_StartedAt;
        
        private string id55_IsAutomatic;
        
        private string id10_ProjectTemplateListItem;
        
        private string id19_UserId;
        
        private string id15_Guid;
        
        private string id12_User;
        
        private string id44_ComplexTaskTemplate;
    }
}
