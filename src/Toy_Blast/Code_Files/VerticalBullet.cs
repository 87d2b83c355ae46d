namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// Raised by the big cross around each of its line blasts, so the rockets made in that call
    /// know they belong to the combination (the combination draws its own rockets).
    /// </summary>
    static class VerticalBullet
    {
        public static bool is_Big_Cross_Blast;
    }
}
