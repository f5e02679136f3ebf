// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Security.Portable.Interfaces
{
    /// <summary>
    /// Provider of a bundle's keys: one for each file and one for its attributes.
    /// </summary>
    public interface IBundleKeyProvider : IKeyProvider
    {
        byte[] GetFileKey(string path);

        byte[] GetAttributesKey();
    }
}
