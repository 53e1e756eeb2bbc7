/*
 * Reads SVG text from a local file. GetPath turns a scheme string into an absolute file path, and
 * LoadAsync opens that path and reads the whole file as text. The synchronous Load is not
 * supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using XamSvg.Abstractions;

namespace SchemeHandlers
{
	internal class FileSchemeHandler: ISchemeHandler
	{
		public string Scheme => Constants.FileUriPrefix;

		public bool IsAsync => true;

		public string Load(ISvgSource svgSource)
		{
			throw new NotSupportedException();
		}

		public async Task<string> LoadAsync(ISvgSource svgSource, CancellationToken cancel)
		{
			try
			{
				FileInfo file = new FileInfo(svgSource.Path);
				using FileStream stream = file.OpenRead();
				using StreamReader reader = new StreamReader(stream);
                return await reader.ReadToEndAsync();
			}
			catch(Exception e)
			{
                Console.WriteLine(e);
                // Any failure is logged and reported as null instead of being thrown, for example
                // a missing file or denied access.
                return null;
			}
		}

        public string GetPath(string schemeString)
        {
            // The prefix match ignores case. The result is a full path, or an empty string when
            // the prefix matches but the rest is blank or cannot be resolved, or null when the
            // prefix does not match.
            if (schemeString.StartsWith(Constants.FileUriPrefix, true, CultureInfo.InvariantCulture))
            {
                string filePath = schemeString.Substring(Constants.FileUriPrefix.Length);
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    try
                    {
                        return Path.GetFullPath(filePath);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
                return string.Empty;
            }
            return null;
        }
	}
}
