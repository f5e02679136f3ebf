// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Core.Portable.Interfaces.Cache
{
    /// <summary>
    /// Cache context handed to a bundle manager.
    /// </summary>
    public interface ICacheContext
    {
    }
}
