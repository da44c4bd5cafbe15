/*
 * Identifies a registered service by the pair of its service type and factory type, with value
 * equality so that two keys built from the same pair match, for example as dictionary keys.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    public class ServiceKey
    {
        public ServiceKey(Type serviceType, Type factoryType)
        {
            ServiceType = serviceType;
            FactoryType = factoryType;
        }

        public Type ServiceType { get; private set; }
        public Type FactoryType { get; private set; }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as ServiceKey);
        }

        public static bool Equals(ServiceKey obj1, ServiceKey obj2)
        {
            // Keys of different runtime types never match, even when their type pairs are equal.
            if (obj1 == null || obj2 == null || obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            return obj1.ServiceType == obj2.ServiceType &&
                   obj1.FactoryType == obj2.FactoryType;
        }

        public override int GetHashCode()
        {
            // XOR of both type hashes, so keys that are Equals share a hash.
            return ServiceType.GetHashCode() ^ FactoryType.GetHashCode();
        }
    }
}
