// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Portable.Core.Models
{
    /// <summary>
    /// What binding a lease returns.
    /// </summary>
    public class LeaseBindInfo
    {
    }
}
