using System;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Names the help topic of a wizard page; the wizard's Help button and F1 show HelpID.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class HelpAttribute : Attribute
	{
		private readonly int contextId;
		private readonly String helpId;

		public HelpAttribute(int contextId, String helpId)
		{
			this.contextId = contextId;
			this.helpId = helpId;
		}

		public HelpAttribute(HelpId contextId, String helpId) : this((int)contextId, helpId)
		{
		}

		public int ContextID
		{
			get { return contextId; }
		}

		public String HelpID
		{
			get { return helpId; }
		}
	}
}
