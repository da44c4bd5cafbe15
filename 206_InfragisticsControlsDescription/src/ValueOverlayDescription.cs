using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.ValueOverlay"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class ValueOverlayDescription : SeriesDescription
	{
		/// <summary>
		/// Stores the axis by reference name rather than by object; the metadata enables name
		/// binding for it.
		/// </summary>
		private string _axisRef;
		/// <summary>
		/// Numeric fields default to zero until they are set.
		/// </summary>
		private double _value;
		private bool _isAxisAnnotationEnabled;
		private string _axisAnnotationFormatLabelRef;
		private string _axisAnnotationTextColor;
		private string _axisAnnotationBackground;
		/// <summary>
		/// Held as an int, matching the Number:int kind in the metadata.
		/// </summary>
		private int _axisAnnotationInterpolatedValuePrecision;
		private string _axisAnnotationOutline;
		/// <summary>
		/// The four paddings are independent doubles; nothing here keeps them non-negative.
		/// </summary>
		private double _axisAnnotationPaddingLeft;
		private double _axisAnnotationPaddingTop;
		private double _axisAnnotationPaddingRight;
		private double _axisAnnotationPaddingBottom;
		private double _axisAnnotationStrokeThickness;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public override string Type
		{
			get
			{
				// Overrides the series type name; the registry key must match it.
				return "ValueOverlay";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ValueOverlayDescription()
		{
		}
		/// <summary>
		/// Gets/sets the AxisRef for the model and the view.
		/// </summary>
		#region AxisRef
		[System.Runtime.CompilerServices.ClientNameAttribute("axisRef")]
		public string AxisRef
		{
			get
			{
				return this._axisRef;
			}
			set
			{
				this._axisRef = value;
				// Setting the reference marks AxisRef dirty whether or not the name resolves to an
				// axis.
				MarkDirty("AxisRef");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Value for the model and the view.
		/// </summary>
		#region Value
		[System.Runtime.CompilerServices.ClientNameAttribute("value")]
		public double Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
				// Zero is a valid value and is still marked dirty when assigned.
				MarkDirty("Value");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the IsAxisAnnotationEnabled for the model and the view.
		/// </summary>
		#region IsAxisAnnotationEnabled
		[System.Runtime.CompilerServices.ClientNameAttribute("isAxisAnnotationEnabled")]
		public bool IsAxisAnnotationEnabled
		{
			get
			{
				return this._isAxisAnnotationEnabled;
			}
			set
			{
				this._isAxisAnnotationEnabled = value;
				// Setting false is still recorded as a change.
				MarkDirty("IsAxisAnnotationEnabled");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationFormatLabelRef for the model and the view.
		/// </summary>
		#region AxisAnnotationFormatLabelRef
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationFormatLabelRef")]
		public string AxisAnnotationFormatLabelRef
		{
			get
			{
				return this._axisAnnotationFormatLabelRef;
			}
			set
			{
				this._axisAnnotationFormatLabelRef = value;
				// Stores a method reference name rather than a delegate, matching the MethodRef
				// kind.
				MarkDirty("AxisAnnotationFormatLabelRef");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationTextColor for the model and the view.
		/// </summary>
		#region AxisAnnotationTextColor
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationTextColor")]
		public string AxisAnnotationTextColor
		{
			get
			{
				return this._axisAnnotationTextColor;
			}
			set
			{
				this._axisAnnotationTextColor = value;
				// Brushes are stored as strings, matching the Brush kind.
				MarkDirty("AxisAnnotationTextColor");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationBackground for the model and the view.
		/// </summary>
		#region AxisAnnotationBackground
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationBackground")]
		public string AxisAnnotationBackground
		{
			get
			{
				return this._axisAnnotationBackground;
			}
			set
			{
				this._axisAnnotationBackground = value;
				MarkDirty("AxisAnnotationBackground");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationInterpolatedValuePrecision for the model and the view.
		/// </summary>
		#region AxisAnnotationInterpolatedValuePrecision
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationInterpolatedValuePrecision")]
		public int AxisAnnotationInterpolatedValuePrecision
		{
			get
			{
				return this._axisAnnotationInterpolatedValuePrecision;
			}
			set
			{
				this._axisAnnotationInterpolatedValuePrecision = value;
				// Values are stored unchecked, including negative ones.
				MarkDirty("AxisAnnotationInterpolatedValuePrecision");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationOutline for the model and the view.
		/// </summary>
		#region AxisAnnotationOutline
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationOutline")]
		public string AxisAnnotationOutline
		{
			get
			{
				return this._axisAnnotationOutline;
			}
			set
			{
				this._axisAnnotationOutline = value;
				MarkDirty("AxisAnnotationOutline");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationPaddingLeft for the model and the view.
		/// </summary>
		#region AxisAnnotationPaddingLeft
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationPaddingLeft")]
		public double AxisAnnotationPaddingLeft
		{
			get
			{
				return this._axisAnnotationPaddingLeft;
			}
			set
			{
				this._axisAnnotationPaddingLeft = value;
				MarkDirty("AxisAnnotationPaddingLeft");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationPaddingTop for the model and the view.
		/// </summary>
		#region AxisAnnotationPaddingTop
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationPaddingTop")]
		public double AxisAnnotationPaddingTop
		{
			get
			{
				return this._axisAnnotationPaddingTop;
			}
			set
			{
				this._axisAnnotationPaddingTop = value;
				MarkDirty("AxisAnnotationPaddingTop");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationPaddingRight for the model and the view.
		/// </summary>
		#region AxisAnnotationPaddingRight
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationPaddingRight")]
		public double AxisAnnotationPaddingRight
		{
			get
			{
				return this._axisAnnotationPaddingRight;
			}
			set
			{
				this._axisAnnotationPaddingRight = value;
				MarkDirty("AxisAnnotationPaddingRight");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationPaddingBottom for the model and the view.
		/// </summary>
		#region AxisAnnotationPaddingBottom
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationPaddingBottom")]
		public double AxisAnnotationPaddingBottom
		{
			get
			{
				return this._axisAnnotationPaddingBottom;
			}
			set
			{
				this._axisAnnotationPaddingBottom = value;
				MarkDirty("AxisAnnotationPaddingBottom");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the AxisAnnotationStrokeThickness for the model and the view.
		/// </summary>
		#region AxisAnnotationStrokeThickness
		[System.Runtime.CompilerServices.ClientNameAttribute("axisAnnotationStrokeThickness")]
		public double AxisAnnotationStrokeThickness
		{
			get
			{
				return this._axisAnnotationStrokeThickness;
			}
			set
			{
				this._axisAnnotationStrokeThickness = value;
				// The thickness is stored without any range check.
				MarkDirty("AxisAnnotationStrokeThickness");
			}
		}
		#endregion
	}
}
