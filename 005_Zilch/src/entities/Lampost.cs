namespace Zilch.entities
{
    /// <summary>
    /// A lamp post works like a House: idle until the player touches it, then it swirls around
    /// the player, and once flung it bounces four times before it can be picked up again.
    /// </summary>
    internal class Lampost : House
    {
        public Lampost(float x, float y) : base(x, y, Global.Type.LAMPOST, Global.Type.C_LAMPOST, "assets/gfx/objects/Lampost.png", 50, 100)
        {
            BounceY = 112;
        }
    }
}
