/*
 * Declares a string-keyed cache of project origins that can be looked up, listed, added or
 * updated, removed singly or cleared.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IProjectsOriginCache
    {
		/// <summary>
		/// Returns an unsigned number for the key, not the strings that RetrieveOrigins lists.
		/// </summary>
		uint GetOrigin(string key);
		List<string> RetrieveOrigins();
		void AddOrUpdateOrigin(string key);
		void Remove(string key);
		void Clear();
	}
}
