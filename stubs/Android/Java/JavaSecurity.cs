// Stand-in for Java.Security.MessageDigest and NoSuchAlgorithmException. Real work: digests with
// .NET's hash algorithms ("SHA"/"SHA-1", "SHA-256", "MD5").
using System.IO;
using System.Security.Cryptography;

namespace Java.Security
{
    public class NoSuchAlgorithmException : Java.Lang.Throwable
    {
        public NoSuchAlgorithmException(string message)
            : base(message)
        {
        }
    }

    public class MessageDigest : Java.Lang.Object
    {
        private readonly HashAlgorithm algorithm;
        private readonly MemoryStream input = new MemoryStream();

        private MessageDigest(HashAlgorithm algorithm)
        {
            this.algorithm = algorithm;
        }

        public static MessageDigest GetInstance(string algorithm)
        {
            switch ((algorithm ?? string.Empty).ToUpperInvariant())
            {
                case "SHA":
                case "SHA1":
                case "SHA-1":
                    return new MessageDigest(SHA1.Create());
                case "SHA-256":
                    return new MessageDigest(SHA256.Create());
                case "MD5":
                    return new MessageDigest(MD5.Create());
                default:
                    // A null name throws this exception here, where Java throws
                    // NullPointerException, and names Java's standard providers accept, such as
                    // SHA-512, also throw here.
                    throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public void Update(byte[] input)
        {
            this.input.Write(input, 0, input.Length);
        }

        /// <summary>Digests everything given to Update and starts over.</summary>
        public byte[] Digest()
        {
            byte[] result = algorithm.ComputeHash(input.ToArray());
            input.SetLength(0);
            return result;
        }
    }
}
