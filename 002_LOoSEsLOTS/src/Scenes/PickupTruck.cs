using LOoSE_sLOTS.entities;
using Otter;

namespace LOoSE_sLOTS.Scenes
{
    /// <summary>
    /// Cutscene between the title and the Casino. The truck drives in from the left and stops over
    /// the crushed character at (360, 240), where the machines left him. The skip, the prompts and
    /// the switch to the Casino all live in RedPickupTruck.
    /// </summary>
    class PickupTruck : Scene
    {
        public PickupTruck()
        {
            // At 1.5 px a frame the truck covers about 465 px before its coroutine stops it, so
            // starting just off the left edge brings it to rest over the character.
            Add(new RedPickupTruck(-100, 240));
            Add(new CharacterGettingPickedUp(360, 240));
        }
    }
}
