using Otter;
using RalnoTro.entities.Bosses;

namespace RalnoTro.entities
{
    /// <summary>
    /// Second boss, made as the alligator is: aims at the nearest player, walks toward them, hurts
    /// on contact, and on death drops gems, debris and a key. Its own tag, sprite, speed, health,
    /// death cry and body set it apart.
    /// </summary>
    internal class PrairieDog : Alligator
    {
        public PrairieDog(float x, float y) : base(x, y, (int)Global.Type.PRAIRIEDOG, "assets/gfx/enemies/bossTwo.png")
        {
        }

        protected override float BossSpeed => Global.PrairieDogSpeed;
        protected override int HealthLeft => Global.PrairieDogHealth;
        protected override string DyingSound => "_praireDogYip2";
        protected override Entity Body(float x, float y, float bounceY) => new DeadPrairieDog(x, y, bounceY);
    }
}
