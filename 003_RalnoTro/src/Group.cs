namespace RalnoTro
{
  /// <summary>
  /// Scene update groups. Entities start in group 0, so pausing Gameplay stops them; the pause
  /// menu's own entities use group 100 and keep running.
  /// </summary>
  enum Group
  {
    Gameplay = 0
  }
}
