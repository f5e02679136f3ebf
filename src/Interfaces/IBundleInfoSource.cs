namespace Client.BundleServices.Portable.Interfaces
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Bundle source that reads the bundle's information dictionary.
    /// </summary>
    public interface IBundleInfoSource : IBundleSource
    {
        Task<Stream> ReadInfo();
    }
}
