namespace RalnoTro.entities.Bosses
{
    /// <summary>
    /// Tags the dead-boss bodies use: their own box, and the room they bounce on. Gem and DoorKey
    /// run the same bounce code against Global.Type.SOLID.
    /// </summary>
    enum GameTags
    {
        enemyKillBox = (int)Global.Type.DEADALLIGATOR,
        room = (int)Global.Type.SOLID
    }
}
