using System;
using System.Collections;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// The wizard's buttons keyed by their WizardButtons flag value written as a decimal string.
	/// </summary>
	public class WizardButtonCollection : DictionaryBase
	{
		public Button this[String key]
		{
			get { return (Button)Dictionary[key]; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public void Add(String key, Button button)
		{
			Dictionary.Add(key, button);
		}
	}
}
