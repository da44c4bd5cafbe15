using System;
using System.Collections.Generic;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Support class that registers the metadata for the type ValueOverlayDescription.
	/// </summary>
	public class ValueOverlayDescriptionMetadata
	{
		/// <summary>
		/// The metadata context for <see cref="Infragistics.Controls.Description.ValueOverlayDescription"/>
		/// </summary>
		#region _metadata
		private static Dictionary<string, string> _metadata = null;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The dictionary is filled once and shared by every context.
			if (ValueOverlayDescriptionMetadata._metadata == null)
			{
				ValueOverlayDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(ValueOverlayDescriptionMetadata._metadata);
			}

			// A context that already holds this dictionary skips marking it seen again.
			if (context.HasMetadata(ValueOverlayDescriptionMetadata._metadata))
				return;

			context.MarkSeen(ValueOverlayDescriptionMetadata._metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			// Base series entries are copied first, so the keys written below replace any base
			// entry with the same name.
			SeriesDescriptionMetadata.FillMetadata(metadata);
			// The (w:,wf:) prefix names the target type per platform; a missing prefix would
			// change how the reference resolves.
			metadata["AxisRef"] = @"(w:Axis,wf:Axis)DataRef::object";
			// The @nameBinding entry lets the axis be bound by name.
			metadata["AxisRef@nameBinding"] = @"true";
			metadata["Value"] = @"Number:double";
			metadata["IsAxisAnnotationEnabled"] = @"Boolean";
			// Registered as a method reference rather than a data reference.
			metadata["AxisAnnotationFormatLabelRef"] = @"(w:AxisAnnotationFormatLabel,wf:AxisAnnotationFormatLabel)MethodRef";
			metadata["AxisAnnotationTextColor"] = @"Brush";
			metadata["AxisAnnotationBackground"] = @"Brush";
			metadata["AxisAnnotationInterpolatedValuePrecision"] = @"Number:int";
			metadata["AxisAnnotationOutline"] = @"Brush";
			metadata["AxisAnnotationPaddingLeft"] = @"Number:double";
			metadata["AxisAnnotationPaddingTop"] = @"Number:double";
			metadata["AxisAnnotationPaddingRight"] = @"Number:double";
			metadata["AxisAnnotationPaddingBottom"] = @"Number:double";
			metadata["AxisAnnotationStrokeThickness"] = @"Number:double";
		}
		#endregion
		/// <summary>
		/// Registers the description for type 
		/// <see cref="Infragistics.Controls.Description.ValueOverlayDescription"/> 
		/// and its relevant metadata with the specified TypeDescriptionContext.
		/// </summary>
		/// <param name="context">The TypeDescriptionContext into which to register the metadata.</param>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			// The factory key must equal the Type value.
			context.RegisterDescriptionConstructor("ValueOverlay", delegate() { return new ValueOverlayDescription(); });
			context.Register("ValueOverlay", ValueOverlayDescriptionMetadata._metadata);
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static ValueOverlayDescriptionMetadata()
		{
		}
	}

}
