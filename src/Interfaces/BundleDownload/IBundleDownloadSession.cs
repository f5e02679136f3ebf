/*
 * Defines one download session: the caller starts it with four string identifiers, may cancel it,
 * and follows it through the started, progress, completed and canceled events.
 */
namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    using System;
    using System.Threading.Tasks;

    public interface IBundleDownloadSession
    {
        /// <summary>
        /// Returns a Task, so callers can await the start.
        /// </summary>
        Task Start(
            string subscriptionId,
            string leaseId,
            string contentItemId,
            string deviceSn);

        void CancelDownload();

        event EventHandler<BundleDownloadingStartedEventArgs> BundleDownloadingStarted;

        event EventHandler<BundleDownloadingCompletedEventArgs> BundleDownloadingCompleted;

        event EventHandler<BundleDownloadingProgressEventArgs> BundleDownloadingProgress;

        /// <summary>
        /// Unlike the other three events, this one uses plain EventHandler and carries no custom
        /// event data.
        /// </summary>
        event EventHandler BundleDownloadingCanceled;
    }
}
