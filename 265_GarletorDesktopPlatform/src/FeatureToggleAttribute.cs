/*
 * Tags a class with a feature name that the constructor sets and that is read-only outside the
 * class.
 */
using System;

namespace Garletor.Desktop.Platform
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FeatureToggleAttribute : Attribute
    {
        public FeatureToggleAttribute(string feature)
        {
            Feature = feature;
        }

        public string Feature
        {
            get;
            private set;
        }
    }
}
