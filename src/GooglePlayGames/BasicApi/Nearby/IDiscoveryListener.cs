namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface should be implemented by the games to
    /// handle the different endpoints.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Signals to the client that the endpoint is no
        /// longer connectable.
        /// </summary>
        void OnEndpointLost(string lostEndpointId);

        /// <summary>
        /// Triggered when endpoint is discovered.
        /// </summary>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
    }
}
