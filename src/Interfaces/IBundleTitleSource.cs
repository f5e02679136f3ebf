/*
 * Supplies a bundle title asynchronously, as a Task of string that takes no inputs.
 */
namespace Client.BundleServices.Portable.Interfaces
{
    using System.Threading.Tasks;

    public interface IBundleTitleSource
    {
        Task<string> GetTitle();
    }
}
