using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Turns the image text the API sends (avatars, subject icons, thumbnails, quiz pictures) into
    /// an ImageSource: an http(s) address loads from the web, base64 text (with or without a
    /// "data:" header) loads from its bytes, and anything else is taken as a bundled file name.
    /// Null or empty text gives no image.
    /// </summary>
    public class ImageStreamConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ImageSource source)
            {
                return source;
            }

            if (value is byte[] imageBytes)
            {
                return FromBytes(imageBytes);
            }

            var text = (value as string)?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            if (Uri.TryCreate(text, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return ImageSource.FromUri(uri);
            }

            // A data URI carries the base64 part after its first comma.
            if (text.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && text.Contains(","))
            {
                text = text.Substring(text.IndexOf(',') + 1);
            }

            // File names have an extension; base64 text never holds a dot.
            if (!text.Contains("."))
            {
                var buffer = new byte[text.Length];
                if (System.Convert.TryFromBase64String(text, buffer, out var length))
                {
                    var bytes = new byte[length];
                    Array.Copy(buffer, bytes, length);
                    return FromBytes(bytes);
                }
            }

            return ImageSource.FromFile(text);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static ImageSource FromBytes(byte[] bytes)
        {
            // A new stream on every call, since the image loader may read the source more than once.
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }
    }
}
