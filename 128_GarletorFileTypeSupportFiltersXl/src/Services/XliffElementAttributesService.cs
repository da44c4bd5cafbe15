/*
 * Copies the attributes of XLIFF 2 object-model elements (segments, inline codes, marked spans and
 * notes) into an IMetaDataContainer as string key/value pairs. Each public method first stores the
 * target container in _metaDataContainer, and the four inline-code methods also store the element
 * in _codeBase. The private helpers read these fields instead of taking them as parameters, so
 * every public call must set them before any helper runs. Non-string values are turned into text
 * with ToString. Most writes go through SetAttributeToMetaDataContainer, which skips null values,
 * while a few keys are written to the container directly.
 */
using System;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	internal class XliffElementAttributesService : IXliffElementAttributesService
	{
		/// <summary>
		/// Container that the current public call writes into. It is replaced on every public call,
		/// so the helpers always write to the container passed most recently.
		/// </summary>
		private IMetaDataContainer _metaDataContainer;
		/// <summary>
		/// Inline code being processed. Only the standalone and spanning code methods set it. The
		/// marked span and note methods leave it unchanged, and the helpers that read it are
		/// reached only from the code methods.
		/// </summary>
		private CodeBase _codeBase;

		/// <summary>
		/// Segment keys combine segment-level values with whitespace and order details taken from
		/// its source and target.
		/// </summary>
		public void SetSegmentAndSourceAndTargetAttributesToMetaDataContainer(Segment segment, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;

			// Written straight to the container rather than through the null-skipping helper, so
			// the State key is set on every call.
			metaDataContainer.SetMetaData("State", segment.State.ToString());
			SetAttributeToMetaDataContainer("Id", segment.Id);
			SetAttributeToMetaDataContainer("SubState", segment.SubState);
			SetAttributeToMetaDataContainer("CanResegment", segment.CanResegment.ToString());			
			SetSourceAndTargetAttributesAsMetadata(segment, metaDataContainer);
		}

		public void SetStandaloneCodeAttributesToMetaDataContainer(StandaloneCode standaloneCode, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			// Must be assigned before SetCodeBaseAttributesToMetaDataContainer and
			// SetModuleAttributesToMetaDataContainer run, because both read _codeBase rather than
			// a parameter.
			_codeBase = standaloneCode;
			// The XliffElement key records which element kind produced the entry, which
			// distinguishes otherwise overlapping key sets such as Id or Type.
			SetAttributeToMetaDataContainer("XliffElement", "StandaloneCode");
			SetAttributeToMetaDataContainer("Disp", standaloneCode.DisplayText);
			SetAttributeToMetaDataContainer("DataRef", standaloneCode.DataReference);
			SetAttributeToMetaDataContainer("SubFlows", standaloneCode.SubFlows);
			SetAttributeToMetaDataContainer("Equiv", standaloneCode.EquivalentText);
			SetCodeBaseAttributesToMetaDataContainer();
			SetModuleAttributesToMetaDataContainer();
		}

		public void SetSpanningCodeAttributesToMetaDataContainer(SpanningCode spanningCode, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			_codeBase = spanningCode;
			SetAttributeToMetaDataContainer("XliffElement", "SpanningCode");
			SetAttributeToMetaDataContainer("CanOverlap", spanningCode.CanOverlap.ToString());
			SetAttributeToMetaDataContainer("Directionality", spanningCode.Directionality.ToString());
			// A spanning code stores display text, data reference, equivalent text and subflows as
			// start/end pairs. The helpers below therefore write paired keys instead of the single
			// Disp, DataRef, Equiv and SubFlows keys used by the other code kinds.
			SetDisplayAttributesAsMetaData(spanningCode);
			SetDataReferenceAttributesAsMetaData(spanningCode);
			SetEquivalentTextAttributesAsMetaData(spanningCode);
			SetSubFlowsAttributesAsMetaData(spanningCode);
			SetCodeBaseAttributesToMetaDataContainer();
			SetModuleAttributesToMetaDataContainer();
		}

		public void SetSpanningCodeStartAttributesToMetaDataContainer(SpanningCodeStart spanningCodeStart, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			_codeBase = spanningCodeStart;
			SetAttributeToMetaDataContainer("XliffElement", "SpanningCodeStart");
			SetAttributeToMetaDataContainer("Disp", spanningCodeStart.DisplayText);
			SetAttributeToMetaDataContainer("DataRef", spanningCodeStart.DataReference);
			SetAttributeToMetaDataContainer("SubFlows", spanningCodeStart.SubFlows);
			SetAttributeToMetaDataContainer("Equiv", spanningCodeStart.EquivalentText);
			SetAttributeToMetaDataContainer("Isolated", spanningCodeStart.Isolated.ToString());
			SetAttributeToMetaDataContainer("Directionality", spanningCodeStart.Directionality.ToString());
			SetAttributeToMetaDataContainer("CanOverlap", spanningCodeStart.CanOverlap.ToString());
			SetCodeBaseAttributesToMetaDataContainer();
			SetModuleAttributesToMetaDataContainer();
		}

		public void SetSpanningCodeEndAttributesToMetaDataContainer(SpanningCodeEnd spanningCodeEnd, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			_codeBase = spanningCodeEnd;
			SetAttributeToMetaDataContainer("XliffElement", "SpanningCodeEnd");
			SetAttributeToMetaDataContainer("Disp", spanningCodeEnd.DisplayText);
			SetAttributeToMetaDataContainer("DataRef", spanningCodeEnd.DataReference);
			SetAttributeToMetaDataContainer("SubFlows", spanningCodeEnd.SubFlows);
			SetAttributeToMetaDataContainer("Equiv", spanningCodeEnd.EquivalentText);
			SetAttributeToMetaDataContainer("Isolated", spanningCodeEnd.Isolated.ToString());
			SetAttributeToMetaDataContainer("Directionality", spanningCodeEnd.Directionality.ToString());
			SetAttributeToMetaDataContainer("CanOverlap", spanningCodeEnd.CanOverlap.ToString());
			// StartReference links this end marker to the id of its matching start element.
			SetAttributeToMetaDataContainer("StartReference", spanningCodeEnd.StartReference);
			SetCodeBaseAttributesToMetaDataContainer();
			SetModuleAttributesToMetaDataContainer();
		}

		public void SetMarkedSpanAttributesToMetaDataContainer(MarkedSpan markedSpan, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			SetAttributeToMetaDataContainer("XliffElement", "MarkedSpan");
			// Resolves to the private overload taking a dynamic parameter, because this overload
			// needs a second argument.
			SetMarkedSpanAttributesToMetaDataContainer(markedSpan);
		}

		public void SetMarkedSpanStartAttributesToMetaDataContainer(MarkedSpanStart markedSpanStart, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			SetAttributeToMetaDataContainer("XliffElement", "MarkedSpanStart");
			SetMarkedSpanAttributesToMetaDataContainer(markedSpanStart);
		}

		public void SetMarkedSpanEndAttributesToMetaDataContainer(MarkedSpanEnd markedSpanEnd, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			SetAttributeToMetaDataContainer("XliffElement", "MarkedSpanEnd");
			// An end marker contributes only its kind and StartReference. No id, format style or
			// size restriction keys are written for it.
			SetAttributeToMetaDataContainer("StartReference", markedSpanEnd.StartReference);
		}

		public void SetNoteAttributesToMetaDataContainer(string fileId, Note note, IMetaDataContainer metaDataContainer)
		{
			_metaDataContainer = metaDataContainer;
			// AppliesTo is written only when it has a value, so an absent key means the note has
			// no AppliesTo setting.
			if (note.AppliesTo.HasValue)
			{
				SetAttributeToMetaDataContainer("AppliesTo", note.AppliesTo.ToString());
			}

			SetAttributeToMetaDataContainer("FileId", fileId);
			SetAttributeToMetaDataContainer("Id", note.Id);
			SetAttributeToMetaDataContainer("Category", note.Category);
			// Priority is converted with ToString and written on every call, because it never
			// reaches the helper as null.
			SetAttributeToMetaDataContainer("Priority", note.Priority.ToString());
			// Notes get format style keys only. SetRestrictionAttributes is not called for them.
			SetFormatStyleAttributes(note);
		}

		/// <summary>
		/// The source is dereferenced without a check, while a null target simply omits TargetSpace
		/// and TargetOrder.
		/// </summary>
		private void SetSourceAndTargetAttributesAsMetadata(Segment segment,IMetaDataContainer metaDataContainer)
		{
			metaDataContainer.SetMetaData("SourceSpace", segment.Source.Space.ToString());
			if(segment.Target!=null)
			{
				metaDataContainer.SetMetaData("TargetSpace", segment.Target.Space.ToString());
				if(segment.Target.Order.HasValue)
				{
					// TargetOrder goes through the helper and therefore uses the container stored
					// in _metaDataContainer, which the segment method has just set to the same
					// container passed here.
					SetAttributeToMetaDataContainer("TargetOrder", segment.Target.Order.ToString());
				}
			}
		}		

		/// <summary>
		/// Each of these four helpers writes a Start and an End key. A null half is skipped on its
		/// own.
		/// </summary>
		private void SetDisplayAttributesAsMetaData(SpanningCode spanningCode)
		{
			SetAttributeToMetaDataContainer("DisplayTextStart", spanningCode.DisplayTextStart);
			SetAttributeToMetaDataContainer("DisplayTextEnd", spanningCode.DisplayTextEnd);
		}

		private void SetDataReferenceAttributesAsMetaData(SpanningCode spanningCode)
		{
			SetAttributeToMetaDataContainer("DataReferenceStart", spanningCode.DataReferenceStart);
			SetAttributeToMetaDataContainer("DataReferenceEnd", spanningCode.DataReferenceEnd);
		}
	
		private void SetEquivalentTextAttributesAsMetaData(SpanningCode spanningCode)
		{
			SetAttributeToMetaDataContainer("EquivalentTextStart", spanningCode.EquivalentTextStart);
			SetAttributeToMetaDataContainer("EquivalentTextEnd", spanningCode.EquivalentTextEnd);
		}

		private void SetSubFlowsAttributesAsMetaData(SpanningCode spanningCode)
		{
			SetAttributeToMetaDataContainer("SubFlowsStart", spanningCode.SubFlowsStart);
			SetAttributeToMetaDataContainer("SubFlowsEnd", spanningCode.SubFlowsEnd);
		}

		/// <summary>
		/// Shared by all four code kinds and reads them through their common CodeBase type. CopyOf
		/// and SubType are dropped when null.
		/// </summary>
		private void SetCodeBaseAttributesToMetaDataContainer()
		{
			SetAttributeToMetaDataContainer("Id", _codeBase.Id);
			SetAttributeToMetaDataContainer("CanCopy", _codeBase.CanCopy.ToString());
			SetAttributeToMetaDataContainer("CanDelete", _codeBase.CanDelete.ToString());
			SetAttributeToMetaDataContainer("CanReorder", _codeBase.CanReorder.ToString());
			SetAttributeToMetaDataContainer("CopyOf", _codeBase.CopyOf);
			SetTypeToMetaDataContainer();
			SetAttributeToMetaDataContainer("SubType", _codeBase.SubType);
		}

		private void SetTypeToMetaDataContainer()
		{
			// Type is optional on codes, so the Type key appears only when it is set.
			if (_codeBase.Type.HasValue)
			{
				SetAttributeToMetaDataContainer("Type", _codeBase.Type.ToString());
			}
		}

		/// <summary>
		/// The parameter is dynamic so that one method serves both MarkedSpan and MarkedSpanStart.
		/// Member lookups and the overloads chosen for the calls below are resolved at run time.
		/// The argument must therefore expose these members and implement the format style and size
		/// restriction interfaces, or the runtime binder throws.
		/// </summary>
		private void SetMarkedSpanAttributesToMetaDataContainer(dynamic markedSpanElement)
		{
			SetAttributeToMetaDataContainer("Id", markedSpanElement.Id);
			SetAttributeToMetaDataContainer("Translate", markedSpanElement.Translate.ToString());
			// Unlike on codes, Type is passed through as it stands and is filtered only by the
			// null check.
			SetAttributeToMetaDataContainer("Type", markedSpanElement.Type);
			SetAttributeToMetaDataContainer("Reference", markedSpanElement.Reference);
			SetAttributeToMetaDataContainer("Value", markedSpanElement.Value);
			SetFormatStyleAttributes(markedSpanElement);
			SetRestrictionAttributes(markedSpanElement);
		}

		/// <summary>
		/// Module keys come from the Format Style and Size Restriction modules. The last three are
		/// read from _codeBase and written only when the element reports support for them.
		/// </summary>
		private void SetModuleAttributesToMetaDataContainer()
		{
			SetFormatStyleAttributes(_codeBase);
			SetRestrictionAttributes(_codeBase);
			SetEquivalentStorageToMetaDataContainer();
			SetSizeInfoToMetaDataContainer();
			SetSizeInfoReferenceToMetaDataContainer();
		}

		private void SetFormatStyleAttributes(IFormatStyleAttributes formatStyleAttributes)
		{
			SetFormatStyleToMetaDataContainer(formatStyleAttributes);
			SetSubFormatStylesToMetaDataContainer(formatStyleAttributes);
		}

		private void SetFormatStyleToMetaDataContainer(IFormatStyleAttributes formatStyleAttributes)
		{
			if (formatStyleAttributes.FormatStyle.HasValue)
			{
				_metaDataContainer.SetMetaData("FormatStyle", formatStyleAttributes.FormatStyle.ToString());
			}
		}

		private void SetSubFormatStylesToMetaDataContainer(IFormatStyleAttributes formatStyleAttributes)
		{
			// Each sub-format-style entry becomes its own key. For example, an entry with key
			// "bold" and value "true" is stored as "SubFormatStyle_bold" = "true".
			if (formatStyleAttributes.SubFormatStyle.Count != 0)
			{
				foreach (var subFormatStyle in formatStyleAttributes.SubFormatStyle)
				{
					var key = GetSubFormatStyleKey(subFormatStyle.Key);
					// Written directly, so the entry value is not filtered by the null check.
					_metaDataContainer.SetMetaData(key, subFormatStyle.Value);
				}
			}
		}

		private string GetSubFormatStyleKey(string subFormatStyle)
		{
			return "SubFormatStyle_" + subFormatStyle;
		}
	
		private void SetRestrictionAttributes(ISizeRestrictionAttributes sizeRestrictionAttributes)
		{
			SetStorageRestrictionToMetaDataContainer(sizeRestrictionAttributes);
			SetSizeRestrictionToMetaDataContainer(sizeRestrictionAttributes);
		}

		private void SetStorageRestrictionToMetaDataContainer(ISizeRestrictionAttributes sizeRestrictionAttributes)
		{
			// The Supports flags gate each size restriction attribute, so an element without that
			// capability never gets the key.
			if (sizeRestrictionAttributes.SupportsStorageRestriction)
			{
				SetAttributeToMetaDataContainer("StorageRestriction", sizeRestrictionAttributes.StorageRestriction);
			}
		}

		private void SetSizeRestrictionToMetaDataContainer(ISizeRestrictionAttributes sizeRestrictionAttributes)
		{
			if (sizeRestrictionAttributes.SupportsSizeRestriction)
			{
				SetAttributeToMetaDataContainer("SizeRestriction", sizeRestrictionAttributes.SizeRestriction);
			}
		}

		/// <summary>
		/// The same Supports-flag pattern applies to the code-only size properties.
		/// </summary>
		private void SetEquivalentStorageToMetaDataContainer()
		{
			if (_codeBase.SupportsEquivalentStorage)
			{
				SetAttributeToMetaDataContainer("EquivalentStorage", _codeBase.EquivalentStorage);
			}
		}

		private void SetSizeInfoToMetaDataContainer()
		{
			if (_codeBase.SupportsSizeInfo)
			{
				SetAttributeToMetaDataContainer("SizeInfo", _codeBase.SizeInfo);
			}
		}

		private void SetSizeInfoReferenceToMetaDataContainer()
		{
			if (_codeBase.SupportsSizeInfoReference)
			{
				SetAttributeToMetaDataContainer("SizeInfoReference", _codeBase.SizeInfoReference);
			}
		}

		/// <summary>
		/// Central null filter: a null value leaves the key unset, while an empty string is still
		/// written.
		/// </summary>
		private void SetAttributeToMetaDataContainer(string key, string value)
		{
			if (value != null)
			{
				_metaDataContainer.SetMetaData(key, value);
			}
		}
	}
}
