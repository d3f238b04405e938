using System;
using System.Collections.Generic;
using System.Net;

namespace Shared.Core.Infrastructure.Launch
{
	public class ProtocolUriUtil
    {
        /// <summary>
        /// The user or example parameter name for the scheme.
        /// </summary>
        private const string SchemeName = "scheme";

        /// <summary>
        /// The user or example parameter name for the controller. Currently populated by Host.
        /// </summary>
        private const string ControllerIdName = "controllerId";

        /// <summary>
        /// The user or example parameter name for the command. Currently populated by path.
        /// </summary>
        private const string CommandIdName = "commandId";

        /// <summary>
        /// The user or example parameter name for the parameters.
        /// </summary>
        private const string ParametersName = "parameters";

        public const string DefaultController = "application";

        public const string DefaultCommand = "view";

        /// <summary>
        /// Attempts to parse an input string (either an absolute URI or a non-absolute URI-like string) into
        /// pieces such that they can be easily used to route strings.
        /// </summary>
        /// <param name="uriAsString">The URI to parse. Can be an absolute URI or a URI like string.</param>
        /// <returns>Returns a set of parts for the input URI</returns>
        public static ProtocolParts ParseCustomProtocolUri(string uriAsString)
        {
            ProtocolParts result;

            // The input is HTML-decoded before parsing, so entities such as &amp; become & before
            // splitting.
            if (!string.IsNullOrWhiteSpace(uriAsString) && Uri.TryCreate(WebUtility.HtmlDecode(uriAsString), UriKind.Absolute, out var uri))
            {
                // The leading '?' is dropped; an empty query gives an empty parameter set.
                var parameters = ParseParameters((uri.Query != null && uri.Query.Length > 0 && uri.Query[0] == '?') ? uri.Query.Substring(1) : null);
                // A path of only "/" becomes empty and falls back to DefaultCommand; inner slashes
                // are kept.
                var path = (uri.AbsolutePath.Length > 0 && uri.AbsolutePath[0] == '/') ? uri.AbsolutePath.Substring(1) : null;

                result = new ProtocolParts()
                {
                    Scheme = uri.Scheme,
                    Host = string.IsNullOrWhiteSpace(uri.Host) ? DefaultController : uri.Host,
                    Path = string.IsNullOrWhiteSpace(path) ? DefaultCommand : path,
                    Parameters = parameters,
                    OriginalUri = uriAsString
                };
            }
            else
            {
                // Input that is not an absolute URI is read whole as a query string. For example,
                // "a=1&b=2" gives two parameters with the default controller and command.
                var parameters = ParseParameters(uriAsString ?? string.Empty);

                result = new ProtocolParts()
                {
                    Scheme = string.Empty,
                    Host = DefaultController,
                    Path = DefaultCommand,
                    Parameters = parameters,
                    OriginalUri = uriAsString
                };
            }

            return result;
        }

        private static Dictionary<string, string> ParseParameters(string parameters)
        {
            var output = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            if (!string.IsNullOrWhiteSpace(parameters))
            {
                // "&&" is collapsed to "&"; any empty pieces that remain are skipped because they
                // have no '='.
                string[] parameterArray = parameters.Replace("&&", "&").Split(new char[] { '&' });
                foreach (var param in parameterArray)
                {
                    var indexOfColon = param.IndexOf('=');
                    // A piece with no '=' or an empty key is ignored; for a repeated key, the last
                    // value wins.
                    if (indexOfColon > 0)
                    {
                        var key = WebUtility.UrlDecode(param.Substring(0, indexOfColon));
                        // Only the first '=' splits the key from the value, so the value may
                        // itself contain '='.
                        var paramValue = WebUtility.UrlDecode(param.Substring(indexOfColon + 1));
                        output[key] = paramValue;
                    }
                }
            }

            return output;
        }
    }
}
