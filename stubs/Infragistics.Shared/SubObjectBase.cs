// Stand-in for Infragistics' Infragistics.Shared.SubObjectBase and KeyedSubObjectBase: the base of the
// objects a control is made of (tools, tabs, panels, columns …), keeping a key, a tag and whether it is disposed.
using System;

namespace Infragistics.Shared
{
	public abstract class SubObjectBase : IDisposable
	{
		public virtual object Tag { get; set; }

		public bool Disposed { get; private set; }

		public virtual void Dispose()
		{
			Disposed = true;
		}
	}

	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase(string key)
		{
			Key = key;
		}

		public virtual string Key { get; set; }

		public override string ToString() => Key ?? base.ToString();
	}
}
