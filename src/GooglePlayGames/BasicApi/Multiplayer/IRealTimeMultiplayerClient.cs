namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate called when a match is created or accepted by the user, the
    /// match that should be used.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
