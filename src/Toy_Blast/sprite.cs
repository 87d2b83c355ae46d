namespace Toy_Blast
{
    /// <summary>
    /// Spine colour sprites, in the six-colour order of GamePlay._blocks_color.
    /// </summary>
    public enum sprite
    {
        Blue_L,
        Green_L,
        Yellow_L,
        Red_L,
        Purple_L,
        Orange_L
    }
}
