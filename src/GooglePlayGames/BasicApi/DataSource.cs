namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Sources from which a resource should be attempted to be loaded.
    /// </summary>
    public enum DataSource
    {
        /// <summary>Read from both the cache, and the network (in that order).</summary>
        ReadCacheOrNetwork = 0,
        /// <summary>Read from the network only.</summary>
        ReadNetworkOnly = 1
    }
}
