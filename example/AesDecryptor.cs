// The caller's part: the bundle cipher.
namespace Client.BundleServices.Portable.Example
{
    using System;
    using System.IO;
    using System.Security.Cryptography;

    using Client.Security.Portable.Interfaces;

    /// <summary>
    /// AES-CBC with PKCS7 padding, the 16-byte IV in front of the data.
    /// </summary>
    public class AesDecryptor : IDecryptor
    {
        public Stream Decrypt(byte[] key, Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            byte[] data = buffer.ToArray();
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                return new MemoryStream(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
            }
        }
    }
}
