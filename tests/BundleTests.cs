/*
 * Each test builds a bundle with Open and opens it through Program.Open, so Bundle runs with the
 * example's zip source, keys file, AES decryptor and text serializer. xUnit creates a new instance
 * for each test, so every test gets its own folder and fresh random keys, and Dispose removes the
 * folder. Open's optional arguments vary the request, the information text and the properties
 * text, so one test can change a single part of the bundle.
 */
namespace Client.BundleServices.Portable.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;

    using Client.BundleServices.Portable.Classes;
    using Client.BundleServices.Portable.Example;
    using Client.BundleServices.Portable.Interfaces;
    using Client.Core.Portable.Enums;
    using Client.Core.Portable.Models;

    using Xunit;

    /// <summary>
    /// Runs the jobs of Bundle, joined as the example joins it, on a zip bundle made in a temporary folder:
    /// the properties of a.txt hold its title, those of b.txt its size, both encrypted with the file's key, and c.txt has none.
    /// </summary>
    public class BundleTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// Three random 16-byte keys, so AES-128; the names are exactly what FileKeyProvider looks
        /// up, "attributes" and "files/" plus a path. c.txt needs none, as nothing of it is stored.
        /// </summary>
        private readonly Dictionary<string, byte[]> keys = new[] { "attributes", "files/a.txt", "files/b.txt" }
            .ToDictionary(name => name, name => RandomNumberGenerator.GetBytes(16));

        [Fact]
        public async Task ReadFile_GivesContentDecryptedWithFileKey()
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal("Hello", new StreamReader(await bundle.ReadFile("a.txt")).ReadToEnd());
            }
        }

        [Fact]
        public async Task GetStartFileName_ReadsMainFileFromPropertiesDecryptedWithAttributesKey()
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal("a.txt", await bundle.GetStartFileName());
            }
        }

        [Fact]
        public async Task GetStartFileName_ThrowsWhereMainFileIsMissing()
        {
            // Properties without a main_file line; the KeyNotFoundException comes from the
            // attribute dictionary's indexer.
            using (IBundle bundle = Open(properties: "other=a.txt"))
            {
                await Assert.ThrowsAsync<KeyNotFoundException>(() => bundle.GetStartFileName());
            }
        }

        [Fact]
        public async Task GetTitle_ReadsTitleFromPlainInformation()
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal("Bundle", await bundle.GetTitle());
            }
        }

        [Fact]
        public async Task GetTitle_ReadsInformationThatTheSourceGivesInPieces()
        {
            // Request, key provider and decryptor are null, since the title needs only the plain
            // information; the one-byte reads check that the whole stream is read, not just what
            // the first Read returns.
            using (IBundle bundle = new Bundle(null, new PiecewiseInfoSource("title=Bundle"), null, null, new TextAttributeSerializer()))
            {
                Assert.Equal("Bundle", await bundle.GetTitle());
            }
        }

        [Fact]
        public async Task GetFileTitle_GivesOwnTitleFromFilePropertiesDecryptedWithFileKey()
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal("Own", await bundle.GetFileTitle("a.txt"));
            }
        }

        /// <summary>
        /// Rows trace the fallback for c.txt: a whiteboard revision gives the information title
        /// "Bundle", or the file name when the information is empty; a content item gives the
        /// request's title "Item"; the last row, with no content item title, expects null.
        /// </summary>
        [Theory]
        [InlineData(BundleSourceType.WhiteboardRevision, "Item", "title=Bundle", "Bundle")]
        [InlineData(BundleSourceType.WhiteboardRevision, "Item", "", "c.txt")]
        [InlineData(BundleSourceType.ContentItem, "Item", "title=Bundle", "Item")]
        [InlineData(BundleSourceType.ContentItemRevision, null, "title=Bundle", null)]
        public async Task GetFileTitle_FallsBackBySourceTypeWithoutFileProperties(BundleSourceType sourceType, string contentItemTitle, string info, string expected)
        {
            using (IBundle bundle = Open(sourceType, contentItemTitle, info))
            {
                Assert.Equal(expected, await bundle.GetFileTitle("c.txt"));
            }
        }

        [Fact]
        public async Task GetFileSize_ReadsSizeFromFilePropertiesDecryptedWithFileKey()
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal(5, await bundle.GetFileSize("b.txt"));
            }
        }

        /// <summary>
        /// a.txt has properties with a title but no size line; c.txt has no properties entry at
        /// all.
        /// </summary>
        [Theory]
        [InlineData("a.txt")]
        [InlineData("c.txt")]
        public async Task GetFileSize_GivesMinusOneWhereFilePropertiesLackSizeOrAreMissing(string path)
        {
            using (IBundle bundle = Open())
            {
                Assert.Equal(-1, await bundle.GetFileSize(path));
            }
        }

        [Fact]
        public async Task Dispose_ClosesSourceAndSecondDisposeDoesNothing()
        {
            IBundle bundle = Open();
            // Taken before disposing, as the first Dispose closes the source.
            IBundleFileSource source = (IBundleFileSource)bundle.Source;
            bundle.Dispose();
            // A second call must not throw.
            bundle.Dispose();
            await Assert.ThrowsAsync<ObjectDisposedException>(() => source.ReadFile("a.txt"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The defaults give the bundle most tests use: a content item request titled "Item", plain
        /// information with a title, and properties naming a.txt as start file.
        /// </summary>
        private IBundle Open(BundleSourceType sourceType = BundleSourceType.ContentItem, string contentItemTitle = "Item", string info = "title=Bundle", string properties = "main_file=a.txt")
        {
            string bundlePath = Path.Combine(folder, "bundle.zip");
            string keysPath = Path.Combine(folder, "keys");
            using (ZipArchive archive = ZipFile.Open(bundlePath, ZipArchiveMode.Create))
            {
                Add(archive, "info", Encoding.UTF8.GetBytes(info));
                // Properties use the attributes key, while each file's content and properties use
                // that file's key.
                Add(archive, "properties", Encrypt("attributes", properties));
                Add(archive, "files/a.txt", Encrypt("files/a.txt", "Hello"));
                Add(archive, "props/a.txt", Encrypt("files/a.txt", "title=Own"));
                Add(archive, "props/b.txt", Encrypt("files/b.txt", "size=5"));
            }
            // One name=base64 line per key, the format that TextAttributeSerializer splits and
            // FileKeyProvider decodes.
            File.WriteAllLines(keysPath, keys.Select(key => key.Key + "=" + Convert.ToBase64String(key.Value)));
            return Program.Open(bundlePath, keysPath, new BundleRequest { SourceType = sourceType, ContentItemTitle = contentItemTitle });
        }

        private byte[] Encrypt(string keyName, string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = keys[keyName];
                byte[] iv = RandomNumberGenerator.GetBytes(16);
                // The random IV goes in front of the ciphertext, where AesDecryptor takes its
                // first 16 bytes back; EncryptCbc pads with PKCS7 by default, matching DecryptCbc.
                return iv.Concat(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv)).ToArray();
            }
        }

        private static void Add(ZipArchive archive, string name, byte[] data)
        {
            // Each entry stream is closed before the next is created, as an archive in create mode
            // allows one open entry at a time.
            using (Stream stream = archive.CreateEntry(name).Open())
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// An information source whose stream gives one byte a read, as a network stream may.
        /// </summary>
        private class PiecewiseInfoSource : MemoryStream, IBundleInfoSource
        {
            public PiecewiseInfoSource(string info) : base(Encoding.UTF8.GetBytes(info)) { }

            public Task<Stream> ReadInfo()
            {
                // Hands out itself, so the information stream is this MemoryStream.
                return Task.FromResult<Stream>(this);
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Caps every read at one byte; Math.Min keeps a zero count at zero.
                return base.Read(buffer, offset, Math.Min(count, 1));
            }
        }
    }
}
