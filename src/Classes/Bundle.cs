using System;
using System.IO;
using System.Threading.Tasks;
using Client.BundleServices.Portable.Enums;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Models;
using Client.Security.Portable.Interfaces;

namespace Client.BundleServices.Portable.Classes
{
    public class Bundle : IBundle
    {
        #region Dispose support

        public void Dispose()
        {
            // Source is cleared after disposal, so a second Dispose call does nothing. Later reads
            // through Source will then fail.
            if (Source != null)
            {
                Source.Dispose();
                Source = null;
            }
        }

        #endregion

        #region Constructor

        public Bundle(BundleRequest request, IBundleSource source, IKeyProvider keyProvider, IDecryptor decryptor, IAttributeSerializer attributeSerializer)
        {
            AttributeSerializer = attributeSerializer;
            Decryptor = decryptor;
            KeyProvider = keyProvider;
            Source = source;
            Request = request;
        }

        #endregion

        #region IBundle interface

        public BundleRequest Request { get; private set; }

        public IBundleSource Source { get; private set; }

        public IKeyProvider KeyProvider { get; private set; }

        public IDecryptor Decryptor { get; private set; }

        public IAttributeSerializer AttributeSerializer { get; private set; }

        /// <summary>
        /// Reads specified file.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        public async Task<Stream> ReadFile(string path)
        {
            // The key provider must implement IBundleKeyProvider and the source IBundleFileSource,
            // or these casts throw InvalidCastException. The key is fetched before the read, so a
            // key failure means the file is never opened.
            byte[] fileKey = ((IBundleKeyProvider)KeyProvider).GetFileKey(path);
            Stream stream = await ((IBundleFileSource)Source).ReadFile(path);
            return Decryptor.Decrypt(fileKey, stream);
        }

        /// <summary>
        /// Get start file name.
        /// </summary>
        public async Task<string> GetStartFileName()
        {
            using Stream encryptedStream = await GetAttributesStream(BundleAttributeDictionaryType.Properties);
            // The start file name lives in the Properties dictionary, which is decrypted with the
            // bundle-wide attributes key.
            using Stream stream = DecryptAttributesStream(encryptedStream);
            IAttributeDictionary attributes = await GetAttributesDictionary(stream);
            // A missing key or a non-string value throws here; no fallback is applied for the
            // start file.
            return (string)attributes["main_file"];
        }

        /// <summary>
        /// Get title of the bundle.
        /// </summary>
        public async Task<string> GetTitle()
        {
            using Stream stream = await GetAttributesStream(BundleAttributeDictionaryType.Information);
            // The Information dictionary is stored unencrypted, so it is parsed as read.
            IAttributeDictionary attributes = await GetAttributesDictionary(stream);
            return (string)attributes["title"];
        }

        /// <summary>
        /// Get title of the file.
        /// </summary>
        /// <param name="filePropertiesSource">Source of file properties.</param>
        /// <param name="filePath">Path to the file.</param>
        protected async Task<string> GetFileTitle(IBundleFilePropertiesSource filePropertiesSource, string filePath)
        {
            using Stream encryptedStream = await filePropertiesSource.ReadFileProperties(filePath);
            // File properties are decrypted with the file's own key, as in GetFileSize.
            using Stream stream = DecryptFileAttributesStream(encryptedStream, filePath);
            IAttributeDictionary attributes = await GetAttributesDictionary(stream);
            return (string)attributes["title"];
        }

        /// <summary>
        /// Get size of the file.
        /// </summary>
        /// <param name="filePropertiesSource">Source of file properties.</param>
        /// <param name="filePath">Path to the file.</param>
        protected async Task<int> GetFileSize(IBundleFilePropertiesSource filePropertiesSource, string filePath)
        {
            using Stream encryptedStream = await filePropertiesSource.ReadFileProperties(filePath);
            // As in the title path, file properties are decrypted here with the file's own key,
            // not the bundle attributes key, before the size is read.
            using Stream stream = DecryptFileAttributesStream(encryptedStream, filePath);
            IAttributeDictionary attributes = await GetAttributesDictionary(stream);
            return Convert.ToInt32(attributes["size"]);
        }

        /// <summary>
        /// Get title of the file.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        public async Task<string> GetFileTitle(string path)
        {
            // Fallback order is the file's own title, then a value chosen by the request's source
            // type, then the path itself. Only the first step needs the source to expose file
            // properties.
            IBundleFilePropertiesSource filePropertiesSource = Source as IBundleFilePropertiesSource;
            if (filePropertiesSource != null)
            {
                try
                {
                    return await GetFileTitle(filePropertiesSource, path);
                }
                catch { }
            }

            switch (this.Request.SourceType)
            {
                case BundleSourceType.WhiteboardRevision:
                    try
                    {
                        return await GetTitle();
                    }
                    catch { break; }
                case BundleSourceType.ContentItem:
                case BundleSourceType.ContentItemRevision:
                    // Content items always report the request's title, even when it is null.
                    return this.Request.ContentItemTitle;
                default:
                    break;
            }

            return path;
        }

        /// <summary>
        /// Get size of the file.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        public async Task<int> GetFileSize(string path)
        {
            // Sources without file properties always get -1; callers must treat -1 as "size
            // unknown".
            IBundleFilePropertiesSource filePropertiesSource = Source as IBundleFilePropertiesSource;
            if (filePropertiesSource != null)
            {
                try
                {
                    // Any failure here, including a missing "size" entry, a failed decryption or a
                    // value that Convert.ToInt32 rejects or overflows, is swallowed so the method
                    // returns -1 instead of throwing.
                    return await GetFileSize(filePropertiesSource, path);
                }
                catch (Exception) { }
            }

            return -1;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Get specified attributes stream.
        /// </summary>
        /// <param name="type">Type of the attributes stream.</param>
        protected async Task<Stream> GetAttributesStream(BundleAttributeDictionaryType type)
        {
            switch (type)
            {
                // Each dictionary type needs a different source interface, and the cast throws if
                // the source lacks it.
                case BundleAttributeDictionaryType.Properties:
                    return await ((IBundlePropertiesSource)Source).ReadProperties();
                case BundleAttributeDictionaryType.Information:
                    return await ((IBundleInfoSource)Source).ReadInfo();
                default:
                    // Only Properties and Information are supported; any other value is rejected
                    // before the source is touched.
                    throw new ArgumentException("Invalid type.", "type");
            }
        }

        /// <summary>
        /// Decrypt attributes stream.
        /// </summary>
        /// <param name="stream">Stream.</param>
        protected Stream DecryptAttributesStream(Stream stream)
        {
            IBundleKeyProvider keyProvider = (IBundleKeyProvider)KeyProvider;
            byte[] attributesKey = keyProvider.GetAttributesKey();
            return Decryptor.Decrypt(attributesKey, stream);
        }

        /// <summary>
        /// Decrypt attributes stream.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="filePath">Path of the file for which attributes will be obtained.</param>
        protected Stream DecryptFileAttributesStream(Stream stream, string filePath)
        {
            IBundleKeyProvider keyProvider = (IBundleKeyProvider)KeyProvider;
            byte[] fileKey = keyProvider.GetFileKey(filePath);
            return Decryptor.Decrypt(fileKey, stream);
        }

        /// <summary>
        /// Get attributes dictionary.
        /// </summary>
        /// <param name="stream">Stream.</param>
        protected async Task<IAttributeDictionary> GetAttributesDictionary(Stream stream)
        {
            //Read bytes
            int length = (int)stream.Length;
            // The stream must support Length. Its size is cast to int, so the whole stream is read
            // into a single buffer.
            byte[] bytes = new byte[length];
            int offset = 0;
            int count;
            while (offset < length && (count = stream.Read(bytes, offset, length - offset)) > 0)
            {
                offset += count;
            }

            //Deserialize and return
            return AttributeSerializer.Deserialize(bytes);
        }

        #endregion
    }
}
