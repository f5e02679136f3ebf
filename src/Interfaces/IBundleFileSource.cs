namespace Client.BundleServices.Portable.Interfaces
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Bundle source that reads the bundle's files.
    /// </summary>
    public interface IBundleFileSource : IBundleSource
    {
        Task<Stream> ReadFile(string path);
    }
}
