/*
 * Downloads SVG text over HTTP or HTTPS. GetPath accepts strings that start with either prefix,
 * ignoring case, and returns the string unchanged when it parses as an absolute URI. LoadAsync
 * then sends a GET to that path and returns the response body as a string.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using XamSvg.Abstractions;

namespace SchemeHandlers
{
	internal class HttpSchemeHandler: ISchemeHandler
	{
		public string Scheme => Constants.HttpSUriPrefix;

		public bool IsAsync => true;

		public string Load(ISvgSource svgSource)
		{
			throw new NotSupportedException();
		}

		public async Task<string> LoadAsync(ISvgSource svgSource,CancellationToken cancel)
		{
			try
			{
				HttpClient httpClient = new HttpClient();
				var response = await httpClient.GetAsync(svgSource.Path, cancel);
				return await response.Content.ReadAsStringAsync();
			}
			catch(Exception) when(cancel.IsCancellationRequested)
            {
				return null;
            }
			catch (Exception ex)
			{
                Console.WriteLine(ex);
                return null;
			}
		}

        public string GetPath(string schemeString)
        {
            if (schemeString.StartsWith(Constants.HttpsUriPrefix, true, CultureInfo.InvariantCulture) ||
                schemeString.StartsWith(Constants.HttpUriPrefix, true, CultureInfo.InvariantCulture))
            {
                Uri uri;
                if (Uri.TryCreate(schemeString, UriKind.Absolute, out uri))
                {
                    return schemeString;
                }
                // An empty string means the prefix matched but the URI is invalid; null means a
                // different scheme.
                return string.Empty;
            }
            return null;
        }
    }
}
