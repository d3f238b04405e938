/*
 * Holds the pieces of a parsed protocol URI. The constructor sets every string to empty and
 * creates an empty parameter map, so a new instance has no null members until a caller assigns
 * one.
 */
using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Launch
{
    public class ProtocolParts
    {
        public ProtocolParts()
        {
            this.Scheme = string.Empty;
            this.Host = string.Empty;
            this.Path = string.Empty;
            this.Parameters = new Dictionary<string, string>(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
            this.OriginalUri = string.Empty;
        }

        public string Scheme { get; set; }

        public string Host { get; set; }

        public string Path { get; set; }

        public Dictionary<string, string> Parameters { get; set; }

        public string OriginalUri { get; set; }

        public override string ToString()
        {
            // Returns the raw input as given, not a string rebuilt from Scheme, Host, Path and
            // Parameters.
            return this.OriginalUri;
        }
    }
}
