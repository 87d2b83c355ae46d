namespace Shared
{
    /// <summary>
    /// Common base of the board objects; each declares its own Update and Draw.
    /// </summary>
    public abstract class StaticThing
    {
    }
}
