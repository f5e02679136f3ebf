// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Security.Portable.Interfaces
{
    using System.IO;

    /// <summary>
    /// Decrypts a stream with a key.
    /// </summary>
    public interface IDecryptor
    {
        Stream Decrypt(byte[] key, Stream stream);
    }
}
