/*
 * Holds a string value paired with its FieldTokenType; both are fixed at construction, so the
 * shared Space instance can be reused.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors {
	internal sealed class FieldToken {
		private readonly string _value;
		private readonly FieldTokenType _type;

		public static readonly FieldToken Space = new FieldToken(' '.ToString(), FieldTokenType.SpaceToken);

		public string Value {
			get { return _value; }
		}

		public FieldTokenType Type {
			get { return _type; }
		}

		/// <summary>
		/// Leaves Value null and Type at the enum's default.
		/// </summary>
		public FieldToken() { }
		public FieldToken(string value, FieldTokenType type) {
			_value = value;
			_type = type;
		}
	}
}
