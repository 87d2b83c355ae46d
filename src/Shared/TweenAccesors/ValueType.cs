namespace TweenAccesors
{
    /// <summary>
    /// Tween types of a TweenObject: location is X (type 0), scale is Y (type 1).
    /// </summary>
    public enum ValueType
    {
        location = 0,
        scale = 1
    }
}
