using System;
using System.Collections;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Wizard pages in the order they are shown, reachable by position or by their Key.
	/// </summary>
	public class WizardPageCollection : CollectionBase
	{
		public WizardPage this[int index]
		{
			get { return (WizardPage)List[index]; }
		}

		/// <summary>
		/// The page whose Key (control name) is the given key, or null.
		/// </summary>
		public WizardPage this[String key]
		{
			get
			{
				int index = IndexOf(key);
				return (index < 0) ? null : (WizardPage)List[index];
			}
		}

		public void Add(WizardPage page)
		{
			List.Add(page);
		}

		public void AddRange(WizardPage[] pages)
		{
			foreach (WizardPage page in pages)
			{
				List.Add(page);
			}
		}

		/// <summary>
		/// Puts the page before the page with the given key.
		/// </summary>
		public void Insert(WizardPage page, String beforeKey)
		{
			int index = IndexOf(beforeKey);
			if (index < 0)
			{
				throw new ArgumentException("No wizard page with key " + beforeKey, "beforeKey");
			}
			List.Insert(index, page);
		}

		public void Remove(String key)
		{
			int index = IndexOf(key);
			if (index >= 0)
			{
				List.RemoveAt(index);
			}
		}

		private int IndexOf(String key)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (((WizardPage)List[i]).Key == key)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
