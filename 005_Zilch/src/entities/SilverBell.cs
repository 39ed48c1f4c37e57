namespace Zilch.entities
{
    /// <summary>
    /// A silver bell works like a House: idle until the player touches it, then it swirls around
    /// the player, and once flung it bounces four times before it can be picked up again.
    /// </summary>
    internal class SilverBell : House
    {
        public SilverBell(float x, float y) : base(x, y, Global.Type.SILVERBELL, Global.Type.C_SILVERBELL, "assets/gfx/objects/SilverBell.png", 30, 30)
        {
        }
    }
}
