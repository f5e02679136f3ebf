/*
 * Hands out download sessions through a parameterless Create, so callers never name the concrete
 * session type.
 */
namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    public interface IBundleDownloadSessionFactory
    {
        IBundleDownloadSession Create();
    }
}
