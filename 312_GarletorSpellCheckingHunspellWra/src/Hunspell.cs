using System;
using System.Runtime.InteropServices;

namespace Garletor.SpellChecking.HunspellWrapper
{
	/// <summary>
	/// The native Hunspell engine that the wrapper allocates, constructs and deletes: one handle to the Hunspell
	/// library's engine (its C interface), created from an affix and a dictionary file; words go in and suggestions
	/// come back in the dictionary's encoding.
	/// </summary>
	internal unsafe struct Hunspell
	{
		private IntPtr _handle;

		// The library keeps one table for all its engines, counted up on create and down on destroy without a lock of
		// its own: engines made and freed on two threads at once (a finalizer among them) free it twice.
		private static readonly object NativeLock = new object();

		[DllImport("hunspell")]
		private static extern IntPtr Hunspell_create(sbyte* affpath, sbyte* dpath);

		[DllImport("hunspell")]
		private static extern void Hunspell_destroy(IntPtr handle);

		[DllImport("hunspell")]
		private static extern int Hunspell_spell(IntPtr handle, byte* word);

		[DllImport("hunspell")]
		private static extern int Hunspell_suggest(IntPtr handle, out IntPtr list, byte* word);

		[DllImport("hunspell")]
		private static extern void Hunspell_free_list(IntPtr handle, ref IntPtr list, int count);

		public static unsafe void* NewVCppNew(ulong size)
		{
			return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
		}

		public static unsafe void DeleteVCpp(void* memory)
		{
			if (memory != null)
			{
				Marshal.FreeHGlobal((IntPtr)memory);
			}
		}

		public static unsafe Hunspell* NewWFromVCppCtor(Hunspell* self, sbyte* affixPath, sbyte* dictionaryPath)
		{
			lock (NativeLock)
			{
				self->_handle = Hunspell_create(affixPath, dictionaryPath);
			}
			if (self->_handle == IntPtr.Zero)
			{
				throw new OutOfMemoryException();
			}
			return self;
		}

		public static unsafe void DestructVCppDelete(Hunspell* self)
		{
			if (self->_handle != IntPtr.Zero)
			{
				lock (NativeLock)
				{
					Hunspell_destroy(self->_handle);
				}
				self->_handle = IntPtr.Zero;
			}
		}

		/// <summary>Nonzero when the engine accepts the NUL-terminated word.</summary>
		public unsafe int spell(byte* word)
		{
			return Hunspell_spell(_handle, word);
		}

		/// <summary>The engine's suggestions for the NUL-terminated word, each as bytes in the dictionary's encoding.</summary>
		public unsafe byte[][] suggest(byte* word)
		{
			IntPtr list;
			int count = Hunspell_suggest(_handle, out list, word);
			var suggestions = new byte[count < 0 ? 0 : count][];
			for (int i = 0; i < suggestions.Length; i++)
			{
				byte* item = (byte*)Marshal.ReadIntPtr(list, i * IntPtr.Size);
				int length = 0;
				while (item[length] != 0)
				{
					length++;
				}
				suggestions[i] = new byte[length];
				Marshal.Copy((IntPtr)item, suggestions[i], 0, length);
			}
			if (list != IntPtr.Zero)
			{
				Hunspell_free_list(_handle, ref list, count);
			}
			return suggestions;
		}
	}
}
