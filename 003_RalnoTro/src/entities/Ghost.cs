using Otter;
using RalnoTro.entities.Bosses;

namespace RalnoTro.entities
{
    /// <summary>
    /// Third boss, made as the alligator is: aims at the nearest player, walks toward them, hurts
    /// on contact, and on death drops gems, debris and a key. Its own tag, sprite, speed, health,
    /// death cry and body set it apart.
    /// </summary>
    internal class Ghost : Alligator
    {
        public Ghost(float x, float y) : base(x, y, (int)Global.Type.GHOST, "assets/gfx/enemies/ghost.png")
        {
        }

        protected override float BossSpeed => Global.GhostSpeed;
        protected override int HealthLeft => Global.GhostHealth;
        protected override string DyingSound => "_ancientDeath";
        protected override Entity Body(float x, float y, float bounceY) => new DeadGhost(x, y, bounceY);
    }
}
