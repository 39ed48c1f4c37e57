using System;
using Otter;

namespace CyreNex.utilities
{
    /// <summary>
    /// Camera that either snaps to the player clamped inside the map, or nudges toward the player
    /// by one speed step when the player nears a screen edge.
    /// </summary>
    class Camera : Entity
    {
        private float _cameraOffset;
        private float _cameraSpeed;

        private float newCameraX = 0;
        private float newCameraY = 0;

        public Camera(float cameraOffset, float cameraSpeed)
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }
        
        public void AdjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {
            // CenterCamera is followed by an explicit clamp, so the final CameraX/CameraY come
            // from the lines below.
            Scene.CenterCamera(playerX, playerY);
            // Top-left of a view centred on the player, e.g. player at 500 with a 640-wide game
            // gives 500 - 320 = 180.
            newCameraX = playerX - Global.GAME.Width / 2;
            newCameraY = playerY - Global.GAME.Height / 2;

            // Clamp to the map's left/top edge, then its right/bottom edge; if the map is smaller
            // than the game window, the second clamp wins and can go negative.
            if (newCameraX < 0) { newCameraX = 0; }
            if (newCameraY < 0) { newCameraY = 0; }
            if (newCameraX > mapWidth - Global.GAME.Width) { newCameraX = mapWidth - Global.GAME.Width; }
            if (newCameraY > mapHeight - Global.GAME.Height) { newCameraY = mapHeight - Global.GAME.Height; }

            // Math.Max keeps a negative result (map narrower than the window) at 0, so the map
            // stays at the top left of the view.
            Scene.CameraX = Math.Max(newCameraX, 0);
            Scene.CameraY = Math.Max(newCameraY, 0);
        }

        /// <summary>
        /// Moves the camera by at most one speed step per axis per call, so it has to run every
        /// frame to keep up.
        /// </summary>
        public void FollowPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
        {
            // The camera speed tracks the player's speed, so the camera keeps pace instead of
            // falling behind.
            if (_cameraSpeed != playerSpeed)
            {
                _cameraSpeed = playerSpeed;
            }

            // X axis
            if (playerX - Scene.CameraX < 320 + _cameraOffset - _cameraSpeed)
            {
                // Moving left
                if (Scene.CameraX > 0)
                {
                    // The move is skipped at the map edge, and a step never goes past zero.
                    Scene.CameraX -= Math.Min(_cameraSpeed, Scene.CameraX);
                }
            }
            else if (Scene.CameraX + Global.GAME.Width - playerX < 200 + _cameraOffset - _cameraSpeed)
            {
                // Moving right
                if (Scene.CameraX + Global.GAME.Width < mapWidth)
                {
                    // A step never takes the view past mapWidth.
                    Scene.CameraX += Math.Min(_cameraSpeed, mapWidth - Global.GAME.Width - Scene.CameraX);
                }
            }

            // Y axis
            if (playerY - 180 - Scene.CameraY < 10 + _cameraOffset - _cameraSpeed)
            {
                // Moving up
                if (Scene.CameraY > 0)
                {
                    Scene.CameraY -= Math.Min(_cameraSpeed, Scene.CameraY);
                }
            }
            else if (Scene.CameraY + Global.GAME.Height - playerY < 90 + _cameraOffset - _cameraSpeed)
            {
                // Moving down
                if (Scene.CameraY + Global.GAME.Height < mapHeight)
                {
                    Scene.CameraY += Math.Min(_cameraSpeed, mapHeight - Global.GAME.Height - Scene.CameraY);
                }
            }
        }
    }
}
