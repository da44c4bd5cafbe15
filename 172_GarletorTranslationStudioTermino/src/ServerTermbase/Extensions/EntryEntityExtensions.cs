/*
 * Turns an EntryEntity tree into the SDK's ConceptModel from the top down: the entry's indexes
 * become IndexLanguage items, their terms become Term items, and fields at every level convert
 * recursively, with transactions attached to entries and terms. An empty child collection comes
 * out as null, not as an empty list. A field's stored value is parsed as an XML fragment into
 * TextField and CrossReferenceField items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using GARLETOR.ApiClientSDK.GS.Models.Terminology;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;

using Garletor.TranslationStudio.Terminology.Common.Entities;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Extensions
{
	internal static class EntryEntityExtensions
	{
		/// <summary>
		/// Wraps the result of ConvertToConceptModel in a ConceptListModel; only its Concept
		/// property is set here.
		/// </summary>
		public static ConceptListModel ConvertToConceptListModel( this EntryEntity conceptEntity )
		{
			var model = new ConceptListModel
			{
				Concept = conceptEntity.ConvertToConceptModel()
			};
			return model;
		}

		public static ConceptModel ConvertToConceptModel( this EntryEntity conceptEntity )
		{
			var model = new ConceptModel
			{
				Id = conceptEntity.Id.ToString(),
				EntryClass = new EntryClassBase { Id = conceptEntity.EntryClass },
				// Languages
				Languages = conceptEntity.Indexes.Count > 0
					? conceptEntity.Indexes.Select( index => index.ConvertToIndexLanguageModel() ).ToList()
					: null,
				// Fields
				Fields = conceptEntity.Fields.Count > 0
					? conceptEntity.Fields.Select( field => field.ConvertToFieldModel() ).ToList()
					: null,
				// Transactions
				Transactions = conceptEntity.Transactions.Count > 0
					? conceptEntity.Transactions.Select( trans => trans.ConvertToTransactionModel() ).ToList()
					: null
			};

			return model;
		}

		private static IndexLanguage ConvertToIndexLanguageModel( this EntryIndexEntity indexLanguageEntity )
		{
			// The index's Locale fills Abreviation, while its Label serves as both Id and Name.
			var model = new IndexLanguage
			{
				// index language description
				Details = new LanguageDescription
				{
					Abreviation = indexLanguageEntity.Locale,
					Id = indexLanguageEntity.Label,
					Name = indexLanguageEntity.Label
				},
				// terms
				Terms = indexLanguageEntity.Terms.Count > 0
					? indexLanguageEntity.Terms.Select( term => term.ConvertToTermModel() ).ToList()
					: null,
				// fields
				Fields = indexLanguageEntity.Fields.Count > 0
					? indexLanguageEntity.Fields.Select( field => field.ConvertToFieldModel() ).ToList()
					: null,
			};
			return model;
		}

		private static Term ConvertToTermModel( this EntryTermEntity termEntity )
		{
			var model = new Term
			{
				Value = termEntity.Value,
				// fields
				Fields = termEntity.Fields.Count > 0
					? termEntity.Fields.Select( field => field.ConvertToFieldModel() ).ToList()
					: null,
				// Transactions
				Transactions = termEntity.Transactions.Count > 0
					? termEntity.Transactions.Select( trans => trans.ConvertToTransactionModel() ).ToList()
					: null
			};

			return model;
		}

		private static Transaction ConvertToTransactionModel( this EntryTransactionEntity transactionEntity )
		{
			// The entity's Name fills both Username and Details.UserName.
			var model = new Transaction
			{
				DateTime = transactionEntity.Date,
				Username = transactionEntity.Name,
				Details = new TransactionDetails
				{
					Type = ConvertTransactionType(transactionEntity.Type),
					UserName = transactionEntity.Name
				}
			};

			return model;
		}

		/// <summary>
		/// Only creation and modification map across; any other value throws ArgumentException for
		/// the transactionType parameter, which aborts the whole concept conversion.
		/// </summary>
		private static ETransactionType ConvertTransactionType( TransactionType transactionType )
		{
			switch( transactionType )
			{
				case TransactionType.Creation:
					return ETransactionType.Creation;
				case TransactionType.Modification:
					return ETransactionType.Modification;
				default:
					throw new ArgumentException( "Unknown enum value,", "transactionType" );
			}
		}

		private static Field ConvertToFieldModel( this EntryFieldEntity fieldEntity )
		{
			var model = new Field
			{
				Name = fieldEntity.Name,
				// only a value list or a list of nested fields allowed
				Fields = fieldEntity.Fields.Count > 0
					? fieldEntity.Fields.Select( field => field.ConvertToFieldModel() ).ToList()
					: null

			};

			// ValueList is set only for a non-empty value, so a field holding just nested fields
			// leaves it unset.
			if( !string.IsNullOrEmpty( fieldEntity.Value ) )
			{
				model.ValueList = GetValueList( fieldEntity );
			}

			if( fieldEntity.IsDeleted )
			{
				// Deletion is marked with the string from Boolean.TrueString, not a bool.
				model.Delete = Boolean.TrueString;
			}
			return model;
		}

		private static List<FieldValueBase> GetValueList( EntryFieldEntity fieldEntity )
		{
			var valueList = new List<FieldValueBase>();

			// The X wrapper lets plain text or several sibling elements parse as one document; a
			// value that is still not well-formed makes XmlReader throw XmlException.
			using( var reader = XmlReader.Create( new StringReader( "<X>" + fieldEntity.Value + "</X>" ) ) )
			{
				CrossReferenceField crossReferenceField = null;
				bool isInsideTags = false;
				while( reader.Read() )
				{
					switch( reader.NodeType )
					{
						// A new element drops any pending cross reference and counts as inside
						// tags unless it is the X wrapper.
						case XmlNodeType.Element:
							isInsideTags = reader.Name != "X";
							crossReferenceField = null;
							var elementFields = ProcessFieldValueElement( reader );
							if( elementFields != null )
							{
								valueList.Add( elementFields );
								crossReferenceField = elementFields;
							}
							break;
						case XmlNodeType.EndElement:
							isInsideTags = false;
							break;
						// For the value see <a tlink='7'>car</a> now: 'see' becomes a TextField,
						// the a element adds a CrossReferenceField with Path 7 and LinkType tlink,
						// 'car' becomes its Value, the end tag clears the flag, and ' now' becomes
						// another TextField.
						case XmlNodeType.Text:
							if( isInsideTags && crossReferenceField != null )
							{
								crossReferenceField.Value = new TextField { Text = reader.Value };
							}
							else
							{
								var textField = new TextField { Text = reader.Value };
								valueList.Add( textField );
							}
							break;
					}
				}
			}
			return valueList;
		}

		/// <summary>
		/// Returns a cross reference for the first attribute named tlink, ulink or clink in any
		/// letter case, keeping that name as LinkType; without one it returns null, so text inside
		/// the element is added as a plain TextField.
		/// </summary>
		private static CrossReferenceField ProcessFieldValueElement( XmlReader reader )
		{
			for( int i = 0; i < reader.AttributeCount; i++ )
			{
				reader.MoveToAttribute( i );

				if( reader.Name.Equals( "tlink", StringComparison.InvariantCultureIgnoreCase ) ||
					reader.Name.Equals( "ulink", StringComparison.InvariantCultureIgnoreCase ) ||
					reader.Name.Equals( "clink", StringComparison.InvariantCultureIgnoreCase ) )
				{
					var crossRef = new CrossReferenceField
					{
						Path = reader.Value,
						LinkType = reader.Name
					};
					return crossRef;
				}
			}

			return null;
		}
	}
}
