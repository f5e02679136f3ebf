// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Security.Portable.Interfaces
{
    /// <summary>
    /// Provider of decryption keys.
    /// </summary>
    public interface IKeyProvider
    {
    }
}
