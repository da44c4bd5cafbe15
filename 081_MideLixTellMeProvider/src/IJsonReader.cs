/*
 * Reads TellMe actions from a prefix-named JSON file. CheckFile tells whether that file exists,
 * and one overload takes a factory for each entry.
 */
using System;
using System.Collections.Generic;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider
{
    public interface IJsonReader<T> where T : AbstractTellMeAction
    {
        bool CheckFile(string filePrefix);

        IEnumerable<T> Read(string filePrefix);

        IEnumerable<T> Read(string filePrefix, Func<JsonData, T> createInstance);
    }
}
