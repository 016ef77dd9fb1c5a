/*
 * Fetches one or all events from a chosen DataSource, handing a ResponseStatus and the results to
 * a callback; IncrementEvent adds an unsigned step count. EventVisibility starts at 1, leaving 0
 * unnamed.
 */
namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;

    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2,
    }

    public interface IEventsClient
    {
        void FetchAllEvents(
            DataSource source, 
            Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(
            string eventId,
            uint stepsToIncrement);
    }
}
