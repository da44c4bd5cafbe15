/*
 * Abstract base for filter expression descriptions that carry an inner expression, an expression
 * and a property name; each setter calls MarkDirty with the property name. The concrete subclasses
 * shown add only a Type override and their own alias fields.
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public abstract class WrapperExpressionDescription : FilterExpressionDescription
	{
		/// <summary>
		/// Both expression fields are typed as FilterExpressionDescription, while the metadata
		/// lists InnerExpression as IFilterExpression and Expression as FilterExpression.
		/// </summary>
		private FilterExpressionDescription _innerExpression;
		private FilterExpressionDescription _expression;
		private string _propertyName;

		public override string Type
		{
			get { return "WrapperExpression"; }
		}

		public WrapperExpressionDescription()
		{
		}

		[ClientName("innerExpression")]
		public FilterExpressionDescription InnerExpression
		{
			get { return _innerExpression; }
			set
			{
				_innerExpression = value;
				MarkDirty("InnerExpression");
			}
		}

		[ClientName("expression")]
		public FilterExpressionDescription Expression
		{
			get { return _expression; }
			set
			{
				_expression = value;
				MarkDirty("Expression");
			}
		}

		[ClientName("propertyName")]
		public string PropertyName
		{
			get { return _propertyName; }
			set
			{
				_propertyName = value;
				MarkDirty("PropertyName");
			}
		}

		#region Static Constructor
		/// <summary>
		/// The alias string equals the value Type returns; each subclass declares its own pair of
		/// these fields with its own alias.
		/// </summary>
		[DontObfuscate]
		private static bool __marshalByValue = true;

		[DontObfuscate]
		private static string __marshalByValueAlias = "WrapperExpression";
		#endregion
	}
}
