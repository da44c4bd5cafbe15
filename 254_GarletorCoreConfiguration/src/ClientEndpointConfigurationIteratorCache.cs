/*
 * Keeps a static map from each configured service contract type name to a round-robin iterator
 * over that contract's client endpoint elements, as read by ClientEndpointConfigurationReader. The
 * map is filled under _factoryLock on first use or by Initialize, and Refresh rebuilds it.
 * NextEndpointForContract upper-cases the contract's full type name before the lookup, so matching
 * ignores case. It returns the next endpoint in turn, or null after logging the cached keys when
 * the contract has no entry. NextNameForContract reduces that result to the endpoint's name.
 */
using System.ServiceModel.Configuration;
using System.Collections.Generic;

namespace Garletor.Core.Configuration
{
	using System;
	using log4net;

   /// <summary> 
   /// Static cache that hands out the configured client endpoints of each 
   /// service contract in turn.
   /// </summary>
   public static class ClientEndpointConfigurationIteratorCache
   {
      private static readonly ILog _logger = LogManager.GetLogger(typeof(ClientEndpointConfigurationIteratorCache));

      /// <summary>
      /// Keys are upper-invariant contract type names. Contracts with no endpoints get no entry, so
      /// they are handled like unknown contracts.
      /// </summary>
      private static readonly Dictionary<string, ChannelEndpointIterator> _endpointIteratorCache = 
         new Dictionary<string, ChannelEndpointIterator>(10);

      private static readonly object _factoryLock = new object();
      /// <summary>
      /// Read outside the lock as a shortcut. Initialize checks it again under _factoryLock, so
      /// concurrent first callers load the map only once.
      /// </summary>
      static bool _initialized = false;

      public static void Initialize()
      {
         Initialize(false);
      }

      private static void Initialize(bool force)
      {
         lock(_factoryLock)
         {
            // force is true only when the call comes from Refresh.
            if(_initialized == true && force == false)
            { return; }

            // Clearing first lets a refresh drop contracts that are gone from configuration and
            // lets Add below start on an empty map.
            _endpointIteratorCache.Clear();
               
            ClientEndpointConfigurationReader reader = 
               new ClientEndpointConfigurationReader();

            string[] contractTypes = reader.GetContractTypes();
            _logger.DebugFormat("Loading endpoint names for {0} contract types.", contractTypes.Length);
            foreach(string contractType in contractTypes)
            {
               ChannelEndpointElement[] endpoints = reader.GetEndpoints(contractType);
               if(endpoints != null && endpoints.Length > 0)
               {
                  // Add throws if two configured contract types differ only by case, because both
                  // produce the same upper-cased key.
                  _endpointIteratorCache.Add(
                     contractType.ToUpperInvariant(),
                     new ChannelEndpointIterator(endpoints));
               }
            }
            // If loading throws on a first load, this line is never reached, so the flag stays
            // false and the next lookup tries again.
            _initialized = true;
         }
      }

      public static void Refresh()
      {
         Initialize(true);
      }

      public static string NextNameForContract<Contract>()
      {
         ChannelEndpointElement endpointElement = NextEndpointForContract<Contract>();
         // null means no cached contract matched.
         return endpointElement == null ? null : endpointElement.Name; 
      }

      public static ChannelEndpointElement NextEndpointForContract<Contract>()
      {
         string contractName = typeof(Contract).FullName;
         // For example, "My.Api.IOrders" becomes "MY.API.IORDERS", which matches a key loaded as
         // "my.api.IOrders".
         string lookUpContractName = contractName.ToUpperInvariant();
         _logger.DebugFormat("Get next endpointConfigurationName for contract {0}", contractName);

         ChannelEndpointElement element = null;
         if(_initialized == false)
         {
            Initialize();
         }
         lock(_factoryLock)
         {
            if(_endpointIteratorCache == null)
            {
               throw new InvalidOperationException("Endpoint Iterator Cache cannot be null!!");
            }
            if(_endpointIteratorCache.ContainsKey(lookUpContractName))
            {
               // Advancing the iterator while _factoryLock is held keeps a concurrent Refresh from
               // replacing the map in the middle of the call.
               element = _endpointIteratorCache[lookUpContractName].Next();
               _logger.DebugFormat("Returning endpointConfigurationName:{0} for service contract:{1}.",
                  element.Name, contractName);
            }
            else
            {
               _logger.WarnFormat("Service contract:{0} did not match currently cached contract type(s)...", contractName);
               foreach(string key in _endpointIteratorCache.Keys)
               {
                  _logger.WarnFormat("Cached contract type:{0}.", key);
               }
            }
         }
         return element;
      }

      /// <summary>
      /// Load balancing iterator.
      /// </summary>
      class ChannelEndpointIterator
      {
         /// <summary>
         /// A copy of the array passed to the constructor, so later changes to that array do not
         /// affect the rotation.
         /// </summary>
         private readonly List<ChannelEndpointElement> _endpoints;

         int _next;
         int _max;
         readonly object _lock = new object();
       
         public ChannelEndpointIterator(ChannelEndpointElement[] endpoints)
         {
            _endpoints = new List<ChannelEndpointElement>(endpoints);
            // The cache builds iterators only from non-empty arrays, so _max is at least 0 there.
            _max = _endpoints.Count-1;
         }

         public ChannelEndpointElement Next()
         {
            ChannelEndpointElement nextElement = null;
            lock(_lock)
            {
               // With three endpoints, _max is 2, and successive calls return indexes 0, 1, 2, 0
               // and so on.
               nextElement = _endpoints[_next];
               _next++;
               if(_next > _max) _next = 0;
            }
            return nextElement;
         }
      }
   }
}
