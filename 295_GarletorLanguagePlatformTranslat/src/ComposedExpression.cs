/*
 * Joins filter expressions into a tree. Evaluate, Validate and GetFieldNames recurse into both
 * operands, and Not uses only the left one. ToString puts each operand in parentheses, so the
 * nesting stays explicit in the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Two expressions joined by and/or, or one expression negated.
	/// </summary>
	[DataContract]
	public class ComposedExpression : FilterExpression
	{
		[DataContract]
		public enum Operator
		{
			[EnumMember] And,
			[EnumMember] Or,
			[EnumMember] Not
		}

		public ComposedExpression()
		{
		}

		public ComposedExpression(FilterExpression left, Operator op, FilterExpression right)
		{
			if (left == null)
				throw new ArgumentNullException(nameof(left));
			// Only Not may lack a right operand. If Not is given one anyway, Evaluate and ToString
			// ignore it, but Validate and GetFieldNames still visit it.
			if (op != Operator.Not && right == null)
				throw new ArgumentNullException(nameof(right));
			LeftOperand = left;
			Op = op;
			RightOperand = right;
		}

		[DataMember]
		public FilterExpression LeftOperand { get; set; }

		[DataMember]
		public Operator Op { get; set; }

		[DataMember]
		public FilterExpression RightOperand { get; set; }

		public override bool Evaluate(ITypedKeyValueContainer values)
		{
			switch (Op)
			{
				case Operator.And:
					// && and || short-circuit, so the right operand is not evaluated once the left
					// one decides the result.
					return LeftOperand.Evaluate(values) && RightOperand.Evaluate(values);
				case Operator.Or:
					return LeftOperand.Evaluate(values) || RightOperand.Evaluate(values);
				default:
					// Any operator other than And or Or, including values outside the enum, is
					// treated as Not.
					return !LeftOperand.Evaluate(values);
			}
		}

		public override void Validate(FieldDefinitions fields, bool allowSystemFields)
		{
			LeftOperand.Validate(fields, allowSystemFields);
			RightOperand?.Validate(fields, allowSystemFields);
		}

		public override IEnumerable<string> GetFieldNames()
		{
			IEnumerable<string> names = LeftOperand.GetFieldNames();
			return RightOperand == null ? names : names.Concat(RightOperand.GetFieldNames());
		}

		public override string ToString()
		{
			// Example: And over A and B gives "(A) AND (B)".
			return Op == Operator.Not ? "NOT (" + LeftOperand + ")" : "(" + LeftOperand + ") " + Op.ToString().ToUpperInvariant() + " (" + RightOperand + ")";
		}
	}
}
