namespace Client.BundleServices.Portable.Interfaces
{
    using System.Threading.Tasks;

    using global::Portable.Core.Models;

    using global::Client.Core.Portable.Interfaces.Cache;

    /// <summary>
    /// Standalone bundle manager interface
    /// </summary>
    public interface IStandaloneBundleManager : IBundleManager
    {
        /// <summary>
        /// Unbinds the bundle.
        /// </summary>
        /// <param name="cache">The cache context.</param>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="leaseId">The lease id.</param>
        /// <param name="contentItemId">The content item id.</param>
        /// <returns>
        /// The <see cref="Task" />.
        /// </returns>
        Task Unbind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);

        /// <summary>
        /// Binds the bundle.
        /// </summary>
        /// <param name="cache">The cache context.</param>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="leaseId">The lease id.</param>
        /// <param name="contentItemId">The content item id.</param>
        /// <returns>
        /// The <see cref="Task" />.
        /// </returns>
        Task<LeaseBindInfo> Bind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);

        /// <summary>
        /// Deletes the specified content item.
        /// </summary>
        /// <param name="cache">The cache context.</param>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="leaseId">The lease id.</param>
        /// <param name="contentItemId">The content item id.</param>
        /// <returns>
        /// The <see cref="Task" />.
        /// </returns>
        Task Delete(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);
    }
}
