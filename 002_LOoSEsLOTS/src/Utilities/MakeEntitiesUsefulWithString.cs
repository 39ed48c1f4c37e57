namespace Otter
{
    /// <summary>
    /// Imported with "using static" by Casino, FiredCoin and Bullet. None of them calls anything
    /// from it, so it holds no members.
    /// </summary>
    public static class MakeEntitiesUsefulWithString
    {
    }
}
