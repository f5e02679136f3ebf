// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Core.Portable.Models
{
    using Client.Core.Portable.Enums;

    /// <summary>
    /// The caller's request for a bundle.
    /// </summary>
    public class BundleRequest
    {
        public BundleSourceType SourceType { get; set; }

        public string ContentItemTitle { get; set; }
    }
}
