/*
 * Converts tag edge, tag handling and translation origin values between their string forms and the
 * framework's enums. It also reads and writes interface pointers at fixed byte offsets inside
 * native handler structs. Native memory reaches managed objects through a root struct whose first
 * 4 bytes hold a GCHandle value as an int. Each root follows the same order: Create allocates the
 * handle, Set replaces its target, Get reads the target, and Free releases the handle and zeros
 * the slot. Progress reports are scaled into a sub-range and passed to the Parser held in such a
 * root.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Garletor.FileTypeSupport.Framework.Adapter.Framework1;
using Garletor.FileTypeSupport.Framework.NativeApi;

internal partial class Module1
{
	/// <summary>
	/// Stores the edge as a string under key, and ParseTagEdge turns it back into the enum; an edge
	/// value outside the four cases writes nothing.
	/// </summary>
	internal static void SetTagEdgeMetaData(string key, IAbstractBasicTagProperties tagInfo, FilterFramework.TagProperties.TagEdge edge)
	{
		switch (edge)
		{
		case FilterFramework.TagProperties.TagEdge.Round:
			tagInfo.SetMetaData(key, TagTools.RoundValue);
			break;
		case FilterFramework.TagProperties.TagEdge.Angle:
			tagInfo.SetMetaData(key, TagTools.AngleValue);
			break;
		case FilterFramework.TagProperties.TagEdge.Split:
			tagInfo.SetMetaData(key, TagTools.SplitValue);
			break;
		case FilterFramework.TagProperties.TagEdge.Invalid:
			tagInfo.SetMetaData(key, TagTools.InvalidValue);
			break;
		}
	}

	/// <summary>
	/// The comparisons use exact, case-sensitive string equality, so any other string falls through
	/// to Invalid; a null value throws before any comparison.
	/// </summary>
	internal static FilterFramework.TagProperties.TagEdge ParseTagEdge(string value)
	{
		if (value.Equals(TagTools.RoundValue))
		{
			return FilterFramework.TagProperties.TagEdge.Round;
		}
		if (value.Equals(TagTools.AngleValue))
		{
			return FilterFramework.TagProperties.TagEdge.Angle;
		}
		if (value.Equals(TagTools.SplitValue))
		{
			return FilterFramework.TagProperties.TagEdge.Split;
		}
		return FilterFramework.TagProperties.TagEdge.Invalid;
	}

	/// <summary>
	/// Only an exact match of AlwaysIncludeValue gives AlwaysInclude, and every other string
	/// defaults to AlwaysRemove.
	/// </summary>
	internal static FilterFramework.TagProperties.TagHandling ParseTagHandling(string value)
	{
		if (!value.Equals(TagTools.AlwaysIncludeValue))
		{
			return FilterFramework.TagProperties.TagHandling.AlwaysRemove;
		}
		return FilterFramework.TagProperties.TagHandling.AlwaysInclude;
	}

	/// <summary>
	/// The input pointer is kept at byte offset 8 of the writer handler, and GetWriterInput reads
	/// that same slot.
	/// </summary>
	internal unsafe static void SetWriterInput(FilterFramework1WriterToNativeContentHandler* handler, FilterFramework.IMonolingualInput* pInput)
	{
		*(FilterFramework.IMonolingualInput**)((byte*)handler + 8) = pInput;
	}

	internal unsafe static FilterFramework.IMonolingualInput* GetWriterInput(FilterFramework1WriterToNativeContentHandler* handler)
	{
		return *(FilterFramework.IMonolingualInput**)((byte*)handler + 8);
	}

	/// <summary>
	/// The output pointer sits at offset 4, apart from the input slot at offset 8.
	/// </summary>
	internal unsafe static FilterFramework.IEvents* GetWriterOutput(FilterFramework1WriterToNativeContentHandler* handler)
	{
		return *(FilterFramework.IEvents**)((byte*)handler + 4);
	}

	internal unsafe static void StartInput(IEventsToNativeContentHandler* handler, FilterFramework.InputProperties* input)
	{
	}

	internal unsafe static void FlushPending(IEventsToNativeContentHandler* handler)
	{
		// The second argument points 20 bytes into the same handler struct.
		ary(handler, (std.pc*)((long)handler + 20));
	}

	internal unsafe static void StartSegment(IEventsToNativeContentHandler* handler, FilterFramework.SegmentProperties* seg)
	{
		// Segment events are only logged to the debug output; nothing is forwarded and no
		// exception is raised.
		Debug.WriteLine("Unexpected - segments should not be present when parsing native files...");
	}

	internal unsafe static void EndSegment(IEventsToNativeContentHandler* handler)
	{
		Debug.WriteLine("Unexpected - segments should not be present when parsing native files...");
	}

	internal unsafe static void CustomInfo(IEventsToNativeContentHandler* handler, FilterFramework.CustomInfoProperties* info)
	{
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ph* CreateContentHandlerRoot(ph* root)
	{
		// The handle starts with a null target so the slot exists before SetContentHandler fills
		// it.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)value;
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeContentHandlerRoot(ph* root)
	{
		// Zeroing after Free leaves the slot no longer holding the released handle's value.
		IntPtr handle = new IntPtr(*(int*)root);
		((GCHandle)handle).Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ph* SetContentHandler(ph* root, INativeExtractionContentHandler t)
	{
		// The target of the existing handle is replaced rather than a new handle allocated, so
		// root must already have been through CreateContentHandlerRoot.
		IntPtr handle = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handle;
		gcHandle.Target = t;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static INativeExtractionContentHandler GetContentHandler(ph* root)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		// The result is null until SetContentHandler has run, because the handle was allocated
		// with no target.
		return (INativeExtractionContentHandler)((GCHandle)handle).Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static pi* CreatePropertiesFactoryRoot(pi* root)
	{
		// The properties factory root follows the same allocate-empty, set-later pattern as the
		// content handler root.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)value;
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreePropertiesFactoryRoot(pi* root)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		((GCHandle)handle).Free();
		*(int*)root = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static pi* SetPropertiesFactory(pi* root, IPropertiesFactory t)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handle;
		gcHandle.Target = t;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static IPropertiesFactory GetPropertiesFactory(pi* root)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		return (IPropertiesFactory)((GCHandle)handle).Target;
	}

	internal unsafe static void SetParserOutput(NativeContentHandlerToFilterFramework1Parser* parser, FilterFramework.IEvents* pOutput)
	{
		*(FilterFramework.IEvents**)((byte*)parser + 4) = pOutput;
	}

	internal unsafe static FilterFramework.IEvents* GetParserOutput(NativeContentHandlerToFilterFramework1Parser* parser)
	{
		return *(FilterFramework.IEvents**)((byte*)parser + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ParserOptionDisabled(NativeContentHandlerToFilterFramework1Parser* parser)
	{
		// Both option callbacks ignore the parser: this one is fixed at false and
		// ParserOptionEnabled is fixed at true, each marshalled as a one-byte bool.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ParserOptionEnabled(NativeContentHandlerToFilterFramework1Parser* parser)
	{
		return true;
	}

	internal static FilterFramework.SegmentProperties.TranslationOrigin ToTranslationOrigin(ITranslationOrigin originInfo)
	{
		string originType = originInfo.OriginType;
		if (originType == null)
		{
			return FilterFramework.SegmentProperties.TranslationOrigin.None;
		}
		if (originType.Equals("document-match"))
		{
			return FilterFramework.SegmentProperties.TranslationOrigin.DocumentMatch;
		}
		if (originType.Equals("not-translated"))
		{
			return FilterFramework.SegmentProperties.TranslationOrigin.NotTranslated;
		}
		if (originType.Equals("interactive"))
		{
			return FilterFramework.SegmentProperties.TranslationOrigin.Interactive;
		}
		if (originType.Equals("mt"))
		{
			return FilterFramework.SegmentProperties.TranslationOrigin.Mt;
		}
		if (originType.Equals("tm"))
		{
			// A "tm" origin is split on MatchPercent: exactly 100 gives TmPerfect, and any other
			// value, such as 95, gives TmNonPerfect.
			if (originInfo.MatchPercent != 100)
			{
				return FilterFramework.SegmentProperties.TranslationOrigin.TmNonPerfect;
			}
			return FilterFramework.SegmentProperties.TranslationOrigin.TmPerfect;
		}
		return FilterFramework.SegmentProperties.TranslationOrigin.None;
	}

	internal unsafe static void ReportSubTaskProgress(SubTaskProgressReporter* reporter, byte percent)
	{
		// The byte at offset 4 is the span of this sub-task and the byte at offset 5 its start,
		// while the parser root lies at offset 8. For example, span 40, start 50 and percent 50
		// give num 20.0, so 70 is reported.
		SubTaskProgressReporter* ptr = (SubTaskProgressReporter*)((long)reporter + 8);
		double num = *(byte*)((long)reporter + 4) * (double)(uint)percent / 100.0;
		rx* parserRoot = (rx*)ptr;
		if (GetParser(parserRoot) != null)
		{
			// The fraction of num is dropped by the uint cast, and a sum above 255 wraps when it
			// is cast to byte.
			GetParserTarget(parserRoot).OnProgress((byte)((ushort)(*(byte*)((long)reporter + 5) + ((uint)num & 0xFFu))));
		}
	}

	internal unsafe static rx* CreateParserRoot(rx* root, Parser t)
	{
		// Unlike the other Create methods, this one allocates the handle with the parser already
		// as its target.
		IntPtr value = (IntPtr)GCHandle.Alloc(t);
		*(int*)root = (int)value;
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeParserRoot(rx* root)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		((GCHandle)handle).Free();
		*(int*)root = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static Parser GetParser(rx* root)
	{
		IntPtr handle = new IntPtr(*(int*)root);
		return (Parser)((GCHandle)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Parser GetParserTarget(rx* root)
	{
		// This reads the same handle as GetParser and returns the same object.
		IntPtr handle = new IntPtr(*(int*)root);
		return (Parser)((GCHandle)handle).Target;
	}
}
