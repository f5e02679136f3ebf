/*
 * Exposes one plain EventHandler event, which carries no data beyond the sender and EventArgs.
 */
namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    using System;

    public interface IBundleDownloadCanceledEventSource
    {
        event EventHandler BundleDownloadCanceled;
    }
}
