/*
 * Carries a node's type, string value and start and end locations in one mutable object; the
 * constructor fills all four properties, which stay publicly settable afterward.
 */
using System;
using Garletor.FileTypeSupport.Filters.Yaml.Common;

namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    internal class NodeToWrite
    {
        public string Value { get; set; }

        public Location StartLocation { get; set; }

        public Location EndLocation { get; set; }

        public NodeType Type { get; set; }

        public NodeToWrite(NodeType type, string value, Location startLocation, Location endLocation)
        {
            Type = type;
            Value = value;
            StartLocation = startLocation;
            EndLocation = endLocation;
        }
    }
}
