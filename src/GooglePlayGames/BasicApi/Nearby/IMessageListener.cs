namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface should to implemented by the games to take an action
    /// whenever a message is received or if remote endpoint is disconnected.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// A notification if the remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);

        /// <summary>
        /// Executes the message received action.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">Data sent.</param>
        /// <param name="isReliableMessage">If set to <c>false</c> it indicates
        /// that it is an unreliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                bool isReliableMessage);
    }
}
