/*
 * Wraps a native Hunspell engine so managed code can check words and get suggestions. The
 * constructor passes both paths to the engine as ANSI strings and stores the native pointer it
 * creates. Words go in encoded in the dictionary encoding, and suggestions come back decoded with
 * the same encoding. Disposal destructs and frees the native object, then clears the pointer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

namespace Garletor.SpellChecking.HunspellWrapper
{
	public class Dictionary : IDisposable
	{
		private unsafe Hunspell* _hunspell;
		private Encoding _dictionaryEncoding;
		private string _affixPath;
		private string _dictionaryPath;

		public unsafe Dictionary(string affixPath, string dictionaryPath, Encoding dictEncoding)
		{
			_affixPath = affixPath;
			_dictionaryPath = dictionaryPath;
			_dictionaryEncoding = dictEncoding;


			IntPtr pAffixPath = Marshal.StringToHGlobalAnsi(affixPath);
			IntPtr pDictPath = Marshal.StringToHGlobalAnsi(dictionaryPath);

			if (pAffixPath != IntPtr.Zero && pDictPath != IntPtr.Zero)
			{

				// If construction throws, the finally block frees the raw allocation so it does
				// not leak; if allocation returned null, the stored pointer stays null.
				Hunspell* h = (Hunspell*)Hunspell.NewVCppNew(8);
				Hunspell* created;
				bool constructed = false;
				try
				{
					created = h != null ? Hunspell.NewWFromVCppCtor(h, (sbyte*)pAffixPath.ToPointer(), (sbyte*)pDictPath.ToPointer()) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Hunspell.DeleteVCpp(h);
					}
				}
				_hunspell = created;

				GC.KeepAlive(this);
			}
			else
			{
				throw new ArgumentException();
			}
		}



		private unsafe void ReleaseUnmanagedResources()
		{
			Hunspell* t;
			// Clearing the pointer after freeing makes a second release a no-op, and destruction
			// must run before the memory is freed.
			if (!((t = _hunspell) == null))
			{
				Hunspell.DestructVCppDelete(t);
				Hunspell.DeleteVCpp(t);
				_hunspell = null;
			}
		}

		private void OnFinalize()
		{
			((IDisposable)this).Dispose();
		}

		public string GetAffixPath()
		{
			return _affixPath;
		}

		public string GetDictionaryPath()
		{
			return _dictionaryPath;
		}

		public Encoding GetEncoding()
		{
			return _dictionaryEncoding;
		}

		/// <summary>
		/// True when the engine accepts the word, passed to it in the dictionary's encoding.
		/// </summary>
		public unsafe bool IsValidWord(string word)
		{
			fixed (byte* pWord = GetWordBytes(word))
			{
				return _hunspell->spell(pWord) != 0;
			}
		}

		/// <summary>
		/// Null when the word is spelled correctly, else the engine's suggestions (null when it has none).
		/// </summary>
		public unsafe IList<string> CheckWord(string word)
		{
			byte[][] suggestions;
			fixed (byte* pWord = GetWordBytes(word))
			{
				// A correctly spelled word returns here before suggest is called.
				if (_hunspell->spell(pWord) != 0)
				{
					return null;
				}
				suggestions = _hunspell->suggest(pWord);
			}
			if (suggestions.Length == 0)
			{
				return null;
			}
			var result = new List<string>(suggestions.Length);
			foreach (byte[] suggestion in suggestions)
			{
				result.Add(_dictionaryEncoding.GetString(suggestion));
			}
			return result;
		}

		/// <summary>
		/// For example, "cat" becomes the bytes of "cat\0", which is four bytes in a single-byte
		/// encoding.
		/// </summary>
		private byte[] GetWordBytes(string word)
		{
			// The engine takes NUL-terminated words in the encoding of its dictionary.
			return _dictionaryEncoding.GetBytes(word + "\0");
		}


		[HandleProcessCorruptedStateExceptions]

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// A false argument goes through OnFinalize, which comes back here through the public
			// Dispose with true.
			if (A_0)
			{
				ReleaseUnmanagedResources();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// The finalizer is skipped because the native object is already released.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
