// The caller's part: the example program, which opens a bundle and runs each job of Bundle on it.
namespace Client.BundleServices.Portable.Example
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using Client.BundleServices.Portable.Classes;
    using Client.BundleServices.Portable.Interfaces;
    using Client.Core.Portable.Enums;
    using Client.Core.Portable.Models;

    /// <summary>
    /// Prints a bundle's title, its start file and each named file's title, size and content.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("Usage: BUNDLE KEYS SOURCE_TYPE CONTENT_ITEM_TITLE [FILE...]");
                return 1;
            }
            BundleRequest request = new BundleRequest
            {
                SourceType = (BundleSourceType)Enum.Parse(typeof(BundleSourceType), args[2]),
                ContentItemTitle = args[3]
            };
            using (IBundle bundle = Open(args[0], args[1], request))
            {
                Console.WriteLine("Title: " + await bundle.GetTitle());
                Console.WriteLine("Start file: " + await bundle.GetStartFileName());
                foreach (string path in args.Skip(4))
                {
                    Console.WriteLine(path + ": title " + await bundle.GetFileTitle(path) + ", size " + await bundle.GetFileSize(path));
                    using (StreamReader reader = new StreamReader(await bundle.ReadFile(path)))
                    {
                        Console.WriteLine(reader.ReadToEnd());
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Opens the bundle file at bundlePath with the keys file at keysPath.
        /// </summary>
        public static IBundle Open(string bundlePath, string keysPath, BundleRequest request)
        {
            IAttributeSerializer serializer = new TextAttributeSerializer();
            return new Bundle(request, new ZipBundleSource(bundlePath), new FileKeyProvider(keysPath, serializer), new AesDecryptor(), serializer);
        }
    }
}
