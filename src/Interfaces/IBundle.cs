/*
 * Describes an opened bundle together with the request, source, key provider, decryptor and
 * attribute serializer it was built from; each lookup is asynchronous, and disposing the bundle is
 * expected to close its source.
 */
namespace Client.BundleServices.Portable.Interfaces
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    using Client.Core.Portable.Models;
    using Client.Security.Portable.Interfaces;

    /// <summary>
    /// An opened content package: its files, title, start file and file details.
    /// </summary>
    public interface IBundle : IBundleTitleSource, IDisposable
    {
        BundleRequest Request { get; }

        IBundleSource Source { get; }

        IKeyProvider KeyProvider { get; }

        IDecryptor Decryptor { get; }

        IAttributeSerializer AttributeSerializer { get; }

        Task<Stream> ReadFile(string path);

        Task<string> GetStartFileName();

        Task<string> GetFileTitle(string path);

        /// <summary>
        /// The tests expect -1 where no size is known.
        /// </summary>
        Task<int> GetFileSize(string path);
    }
}
