/*
 * Type-keyed messaging contract: handlers register or deregister per message type, and Send
 * delivers a message.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
	public interface IMessenger
	{
		void Register<T>(Action<T> action);
		void Deregister<T>(Action<T> action);
		void Send<T>(T message);
	}
}
