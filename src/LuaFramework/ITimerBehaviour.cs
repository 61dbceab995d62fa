/*
 * Declares a single TimerUpdate callback that implementing types must provide.
 */
namespace LuaFramework
{
    public interface ITimerBehaviour
    {
        void TimerUpdate();
    }
}
