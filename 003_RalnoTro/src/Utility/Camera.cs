using System;
using Otter;

namespace RalnoTro.Utility
{
  /// <summary>
  /// Entity built with no graphic, used only to drive the scene camera.
  /// </summary>
  class Camera : Entity
  {
    private readonly float _cameraOffset;
    private float _cameraSpeed;
    private float newCameraX = 0;
    private float newCameraY = 0;
  
    public Camera(float cameraOffset, float cameraSpeed) : base(0,0,null, null, "")
    {
      _cameraOffset = cameraOffset;
      _cameraSpeed = cameraSpeed;
    }

    /// <summary>
    /// Centres the view on the player, then clamps it inside the map. For player (100, 300) in a
    /// 720x2000 map with a 720x480 game the result is X 0, Y 60.
    /// </summary>
    public void AdjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
    {
      // The explicit CameraX/CameraY assignments below replace the position this sets.
      Scene.CenterCamera(playerX, playerY);

      newCameraX = playerX - Global.GAME.Width / 2;
      newCameraY = playerY - Global.GAME.Height / 2;
      if (newCameraX < 0) newCameraX = 0;
      if (newCameraY < 0) newCameraY = 0;
      // The upper clamp runs after the lower one, so a map narrower than the game view ends with a
      // negative value here, which Math.Max keeps at 0.
      if (newCameraX > mapWidth - Global.GAME.Width) newCameraX = mapWidth - Global.GAME.Width;
      if (newCameraY > mapHeight - Global.GAME.Height) newCameraY = mapHeight - Global.GAME.Height;

      Scene.CameraX = Math.Max(newCameraX, 0);
      Scene.CameraY = Math.Max(newCameraY, 0);
    }

    public void FollowPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
    {
      // The scroll step follows the player's speed, so the player cannot outrun the camera.
      if (_cameraSpeed != playerSpeed)
        _cameraSpeed = playerSpeed;

      // Scroll while the player is near an edge of the view, and only inside the map.
      if (playerX - Scene.CameraX < 320 + _cameraOffset - _cameraSpeed)
      {
        if (Scene.CameraX > 0)
          Scene.CameraX -= _cameraSpeed;
      }
      else if (Scene.CameraX + Global.GAME.Width - playerX < 200 + _cameraOffset - _cameraSpeed)
      {
        if (Scene.CameraX + Global.GAME.Width < mapWidth)
          Scene.CameraX += _cameraSpeed;
      }

      if (playerY - 180 - Scene.CameraY < 10 + _cameraOffset - _cameraSpeed)
      {
        if (Scene.CameraY > 0)
          Scene.CameraY -= _cameraSpeed;
      }
      else if (Scene.CameraY + Global.GAME.Height - playerY < 90 + _cameraOffset - _cameraSpeed)
      {
        if (Scene.CameraY + Global.GAME.Height < mapHeight)
          Scene.CameraY += _cameraSpeed;
      }
    }
  }
}
