/*
 * Internal factory contract: each client implementation builds its own platform configuration and
 * token client, with a reset flag passed to token client creation.
 */
namespace GooglePlayGames
{
    /// <summary>
    /// Implemented by each client (version) to construct client-specific implementations of some objects.
    /// </summary>
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();
        /// <summary>
        /// Creates the token client.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="reset">If set to <c>true</c> reset.</param>
        TokenClient CreateTokenClient(bool reset);
    }
}
