/*
 * Maps a Stream to a BundleSourceType value through one synchronous Resolve call.
 */
namespace Client.BundleServices.Portable.Interfaces
{
    using System.IO;

    using Client.Core.Portable.Enums;

    public interface ILocalBundleSourceTypeResolver
    {
        BundleSourceType Resolve(Stream stream);
    }
}
