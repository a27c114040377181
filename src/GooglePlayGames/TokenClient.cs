/*
 * Declares what the internal token client offers for the signed-in player: email, access token, an
 * OpenID Connect ID token and the Games scope rationale. Only GetIdToken answers through a
 * callback; the others return or act at once, so ID token callers must wait for that callback.
 */
using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Information about the client
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>Returns the email of the local player.</summary>
        /// <remarks>
        /// This requires the <see cref="Scopes.EMAIL"/> scope, which no longer comes by default.
        /// </remarks>
        /// <returns>The email.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// If the email scope was not requested at creation time.
        /// </exception>
        string GetEmail();

        /// <summary>
        /// Returns the local player's access token directly rather than through a callback.
        /// </summary>
        string GetAccessToken();

        /// <summary>
        /// Retrieves an OpenID Connect ID token for this user. This will only work if the server client id is read from the
        /// resources.
        /// </summary>
        /// <returns>The server auth code.</returns>
        /// <param name="serverClientId">Server client identifier.</param>
        /// <param name="idTokenCallback">Called when the id token is generated.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale for the <see cref="Scopes.GAMES"/> scope. This is only used by the legacy API and will be
        /// ignored by the native API. In particular, a user will not be prompted to grant additional permissions when
        /// the game calls Authenticate()if the local user has not granted Games related scopes (e.g.: requests to
        /// game/session).
        /// </summary>
        /// <param name="rationale">Rationale.</param>
        void SetRationale(string rationale);
    }
}
