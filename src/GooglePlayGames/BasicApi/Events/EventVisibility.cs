using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Provides access to the API offering querying and changing Events of the currently
    /// logged-in user.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Load a list of all events. Asynchronously returns the cached data first (if
        /// not empty), then loads the newest data. You can change the source using the
        /// <see cref="GooglePlayGames.BasicApi.DataSource"/> parameter.
        /// </summary>
        /// <param name="source">The source from which the players should be fetched from</param>
        /// <param name="callback">Callback to return the events with.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Load an event. Asynchronously returns the cached data first (if
        /// available), then loads the newest data. You can change the source using the
        /// <see cref="GooglePlayGames.BasicApi.DataSource"/> parameter. If no event is known
        /// by the passed ID, the response will be <c>ResponseStatus.ResourceNotFound</c>.
        /// </summary>
        /// <param name="source">The source that should be used when loading the event</param>
        /// <param name="eventId">The id of the event</param>
        /// <param name="callback">Callback to return the event with</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event by <c>stepsToIncrement</c> steps.
        /// </summary>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="stepsToIncrement">The number of steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }

    /// <summary>
    /// Visibility status of events.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>Hidden events are only returned when expressively requested.</summary>
        Hidden = 1,
        /// <summary>Revealed events are always returned.</summary>
        Revealed = 2
    }    
}
