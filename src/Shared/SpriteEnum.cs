namespace Shared
{
    /// <summary>
    /// Indexes into GamePlay.Instance.SpriteArray (gamePage\0..37).
    /// </summary>
    public enum SpriteEnum
    {
        Bg_Popup = 10,
        small_popup = 11
    }
}
