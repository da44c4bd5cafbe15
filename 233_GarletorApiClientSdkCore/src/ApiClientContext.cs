/*
 * Keeps a stack of key/value scopes per async flow. BeginScope pushes a node linked to the current
 * top, and the returned handle restores the node that was on top at push time. Lookups walk from
 * the newest node back to the oldest, so inner scopes shadow outer ones. The stack lives in an
 * AsyncLocal, so awaited and child tasks see the scopes active when they started, but changes they
 * make do not flow back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace Garletor.ApiClientSdk.Core
{
    public static class ApiClientContext
    {
        private static readonly AsyncLocal<ScopeNode> _local = new AsyncLocal<ScopeNode>();

        public static IDisposable BeginScope(Dictionary<string, object> contextValues)
        {
            var previousNode = _local.Value;
            // The caller's dictionary is stored by reference, so later changes to it show up in
            // lookups.
            _local.Value = new ScopeNode(contextValues, _local.Value);

            return new DisposeTrackingObject(previousNode);
        }

        [Obsolete("Use TryGetValue() instead - to indicate when a value has been reset and when no value is available.")]
        public static object GetValue(string key)
        {
            var thisNode = _local.Value;

            while (thisNode != null)
            {
                if (thisNode.Values.ContainsKey(key))
                {
                    return thisNode.Values[key];
                }

                thisNode = thisNode.Previous;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetValue, a key stored with a null value still returns true. For example, after
        /// scopes {a:1} and then {a:null}, TryGetValue("a") yields true with a null value.
        /// </summary>
        public static bool TryGetValue(string key, out object value)
        {
            var thisNode = _local.Value;

            while (thisNode != null)
            {
                if (thisNode.Values.ContainsKey(key))
                {
                    value = thisNode.Values[key];
                    return true;
                }                    

                thisNode = thisNode.Previous;
            }

            value = null;
            return false;
        }

        private class ScopeNode
        {
            public readonly Dictionary<string, object> Values;
            public readonly ScopeNode Previous;

            public ScopeNode(Dictionary<string, object> values, ScopeNode previous)
            {
                Values = values;
                Previous = previous;
            }
        }

        private class DisposeTrackingObject : IDisposable
        {
            private readonly ScopeNode _previousNode;

            public DisposeTrackingObject(ScopeNode previousNode)
            {
                _previousNode = previousNode;
            }

            public void Dispose()
            {
                // This restores the snapshot instead of popping one level, so disposing an outer
                // handle first also drops every scope begun after it.
                _local.Value = _previousNode;
            }
        }
    }
}
