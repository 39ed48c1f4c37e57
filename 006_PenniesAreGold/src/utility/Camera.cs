/*
 * Moves the scene camera in two ways. adjustToPlayer jumps it to centre on a point, clamped so the
 * view stays inside the map. followPlayer nudges it by the player's speed when the player comes
 * within fixed margins of the view's edges. Both use Global.GAME's width and height as the view
 * size and write Scene.CameraX and CameraY directly.
 */
using System;
using Otter;

namespace PenniesAreGold.Utility
{
    class Camera : Entity
    {
        private float newCameraX = 0;
        private float newCameraY = 0;
        /// <summary>
        /// Added to every followPlayer margin, widening the zone that triggers scrolling.
        /// </summary>
        private float _cameraOffset;
        private float _cameraSpeed;

        public Camera(float cameraOffset, float cameraSpeed)
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }

        public void adjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {

            // CenterCamera runs first, but the clamped values written at the end replace its
            // result.
            Scene.CenterCamera(playerX, playerY);
            // With a 640-wide window and a 2000-wide map, a player at x 100 gives -220, clamped to
            // 0. A player at 1900 gives 1580, clamped to 1360.
            newCameraX = playerX - (Global.GAME.Width / 2);
            newCameraY = playerY - (Global.GAME.Height / 2);
            if (newCameraX < 0)
                newCameraX = 0;
            if (newCameraY < 0)
                newCameraY = 0;
            // Clamps the right and bottom edges so the view never shows past the map; a map
            // narrower than the window makes this negative, and the view then stays at 0.
            if (newCameraX > mapWidth - Global.GAME.Width)
                newCameraX = mapWidth - Global.GAME.Width;
            if (newCameraY > mapHeight - Global.GAME.Height)
                newCameraY = mapHeight - Global.GAME.Height;
            Scene.CameraX = Math.Max(newCameraX, 0);
            Scene.CameraY = Math.Max(newCameraY, 0);
        }

        public void followPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
        {
            // The step size is taken from the player on each call, so the camera scrolls as fast
            // as the player moves.
            if (_cameraSpeed != playerSpeed) _cameraSpeed = playerSpeed;

            // Scrolls left when the player is closer to the view's left edge than 320 plus offset
            // minus speed. The else allows at most one horizontal step per call.
            if (playerX - this.Scene.CameraX < (320 + _cameraOffset) - _cameraSpeed)
            {
                if (this.Scene.CameraX > 0)
                    this.Scene.CameraX -= _cameraSpeed;
            }
            else if ((Scene.CameraX + Global.GAME.Width) - playerX < (200 + _cameraOffset) - _cameraSpeed)
            {
                // Stops scrolling right once the view's right edge reaches the map width.
                if (this.Scene.CameraX + Global.GAME.Width < mapWidth)
                    this.Scene.CameraX += _cameraSpeed;
            }
            // The top test subtracts 180 from the player's y before comparing it with a margin of
            // 10 plus offset. The bottom margin is 90 plus offset.
            if (playerY - 180 - this.Scene.CameraY < (10 + _cameraOffset) - _cameraSpeed)
            {
                if (this.Scene.CameraY > 0)
                    this.Scene.CameraY -= _cameraSpeed;
            }
            else if ((Scene.CameraY + Global.GAME.Height) - playerY < (90 + _cameraOffset) - _cameraSpeed)
            {
                if (this.Scene.CameraY + Global.GAME.Height < mapHeight)
                    this.Scene.CameraY += _cameraSpeed;
            }
        }
    }
}
