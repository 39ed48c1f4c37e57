/*
 * Plays an animation on a spritemap only when it is not already the current one, so calling this
 * every frame does not restart the running animation.
 */
using Otter;

namespace Zilch.Scenes
{
    class Shared
    {
        public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }
    }
}
