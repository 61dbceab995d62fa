/*
 * Two board positions for the dice game: lower left and upper right.
 */
namespace DiceGame
{
    public enum Position
    {
        LeftDown,
        RightUp,
    }
}
