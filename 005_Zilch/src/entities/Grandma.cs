namespace Zilch.entities
{
    /// <summary>
    /// A grandma works like a House: idle until the player touches it, then she swirls around
    /// the player, and once flung she bounces four times before she can be picked up again.
    /// </summary>
    internal class Grandma : House
    {
        public Grandma(float x, float y) : base(x, y, Global.Type.GRANDMA, Global.Type.C_GRANDMA, "assets/gfx/entities/grandma.png", 50, 50)
        {
            BounceY = 52;
        }
    }
}
