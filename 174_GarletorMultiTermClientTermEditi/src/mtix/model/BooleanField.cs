/*
 * Holds a boolean field whose value is stored as text, with localized yes and no labels for
 * display.
 */
using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model {

	public class BooleanField : Field {
		
		public BooleanField(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		public BooleanField(SchemaTag schemaTag, PersistanceTag persistanceTag):base(schemaTag, persistanceTag)
		{
		}
		
		public bool BooleanValue {
			// Convert.ToBoolean parses the stored text. The setter writes bool.ToString, which
			// produces "True" or "False", so those values round-trip.
			get { return Convert.ToBoolean(Value); }
			set { Value = value.ToString(); }
		}
		
		public static String getBooleanLocalizedText(bool value)
		{
			if (!value)
			{
				return StringResources.BooleanField_No;
			}
			return StringResources.BooleanField_Yes;
		}
	}
}
