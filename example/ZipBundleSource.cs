// The caller's part: a bundle source over a zip archive.
namespace Client.BundleServices.Portable.Example
{
    using System.IO;
    using System.IO.Compression;
    using System.Threading.Tasks;

    using Client.BundleServices.Portable.Interfaces;

    /// <summary>
    /// Bundle source over a zip archive with the entries files/PATH, properties, info and props/PATH.
    /// </summary>
    public class ZipBundleSource : IBundleFileSource, IBundlePropertiesSource, IBundleInfoSource, IBundleFilePropertiesSource
    {
        /// <summary>
        /// Opened once in the constructor and kept open for every read until Dispose; reads after
        /// that fail with ObjectDisposedException, as the bundle tests expect.
        /// </summary>
        private readonly ZipArchive archive;

        public ZipBundleSource(string path)
        {
            archive = ZipFile.OpenRead(path);
        }

        /// <summary>
        /// Prefixes the entry folder, so "a.txt" reads the entry "files/a.txt".
        /// </summary>
        public Task<Stream> ReadFile(string path)
        {
            return Read("files/" + path);
        }

        public Task<Stream> ReadProperties()
        {
            return Read("properties");
        }

        public Task<Stream> ReadInfo()
        {
            return Read("info");
        }

        public Task<Stream> ReadFileProperties(string path)
        {
            return Read("props/" + path);
        }

        public void Dispose()
        {
            archive.Dispose();
        }

        private async Task<Stream> Read(string name)
        {
            ZipArchiveEntry entry = archive.GetEntry(name);
            // A missing entry throws instead of giving null; in the tests "c.txt" has no
            // "props/c.txt" entry, which reaches this case.
            if (entry == null)
            {
                throw new FileNotFoundException("The bundle has no such entry.", name);
            }
            // The whole entry is copied into memory, so the returned stream outlives the entry
            // stream closed below.
            MemoryStream stream = new MemoryStream();
            using (Stream entryStream = entry.Open())
            {
                await entryStream.CopyToAsync(stream);
            }
            // Rewinds after the copy; without it the caller would read nothing.
            stream.Position = 0;
            return stream;
        }
    }
}
