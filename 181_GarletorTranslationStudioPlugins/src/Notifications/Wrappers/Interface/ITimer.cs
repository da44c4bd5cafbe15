using System;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface
{
	public interface ITimer : IDisposable
	{
		/// <summary>
		/// Milliseconds between two Elapsed events.
		/// </summary>
		double Interval { get; set; }

		event EventHandler Elapsed;

		void Start();

		void Stop();
	}
}
