namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    using System;

    /// <summary>
    /// Data of the BundleDownloadingCompleted event.
    /// </summary>
    public class BundleDownloadingCompletedEventArgs : EventArgs
    {
    }
}
