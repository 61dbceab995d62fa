/// <summary>
/// Message ids of the dice-game build's server calls that the club grants and the ID check send.
/// </summary>
public enum DiceMessage
{
    MESSAGE_1006 = 1006,
    MESSAGE_1011 = 1011,
    MESSAGE_1012 = 1012,
    MESSAGE_1022 = 1022,
    MESSAGE_1029 = 1029,
}
