/// <summary>
/// Ids of the arena's messages to the game server; each is the id its reply comes back under.
/// </summary>
public enum JsonTable
{
    Recharge = 113,
    OpenOrCloseHall = 302,
    Stone_ToArena = 306,
    Stone_ChallengeTheArena = 307,
    Stone_ChallengeStart = 308,
    Stone_ChallengeList = 309,
    MyArena = 310,
}
