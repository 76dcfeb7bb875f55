using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CALVENIA.DBSetup
{
    /// <summary>
    /// Command-line switches: /name, -name or --name, with an optional value after '=' or ':'.
    /// The indexer gives a switch's value ("true" when it has none), or null when it was not
    /// given; names are compared without regard to case. Other arguments are ignored.
    /// </summary>
    public class Arguments
    {
        private static readonly Regex Switch = new Regex("^(?:--?|/)([^=:]+)(?:[=:](.*))?$");
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Arguments(string[] args)
        {
            foreach (string arg in args)
            {
                Match match = Switch.Match(arg);
                if (match.Success)
                {
                    _parameters[match.Groups[1].Value] = match.Groups[2].Success ? match.Groups[2].Value : "true";
                }
            }
        }

        public string this[string name] => _parameters.TryGetValue(name, out string value) ? value : null;
    }
}
