using System.IO;

namespace Evvotix.Extensions
{
    /// <summary>
    /// A picked file's bytes, and the size of the file a base64 text stands for (for the size
    /// limits of uploads).
    /// </summary>
    public static class PickFileExtension
    {
        public static byte[] ConvertToStream(this Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>Bytes of the decoded data: three per four characters, less the padding.</summary>
        public static double GetOriginalLengthInBytes(this string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return 0;
            int padding = base64.EndsWith("==") ? 2 : base64.EndsWith("=") ? 1 : 0;
            return base64.Length / 4d * 3d - padding;
        }
    }
}
