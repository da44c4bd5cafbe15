/*
 * Value-type key that pairs a service type with a factory type, so a lookup can tell apart
 * registrations of one service made through different factories. Two keys are equal only when both
 * Type references match, and a null member hashes as zero.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal struct ServiceKey : IEquatable<ServiceKey>
    {
        private readonly Type _serviceType;
        private readonly Type _factoryType;

        public ServiceKey(Type serviceType, Type factoryType)
        {
            _serviceType = serviceType;
            _factoryType = factoryType;
        }

        public bool Equals(ServiceKey other)
        {
            return _serviceType == other._serviceType && _factoryType == other._factoryType;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is ServiceKey key && Equals(key);
        }

        public override int GetHashCode()
        {
            // Multiplying the first hash by 397 before the XOR means swapped pairs such as (A, B)
            // and (B, A) seldom share a hash.
            return ((_serviceType != null ? _serviceType.GetHashCode() : 0) * 397) ^
                   (_factoryType != null ? _factoryType.GetHashCode() : 0);
        }
    }
}
