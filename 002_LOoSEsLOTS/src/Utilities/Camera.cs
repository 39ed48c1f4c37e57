using Otter;
using TiledSharp;

namespace LOoSE_sLOTS.utilities
{
    /// <summary>
    /// Positions the scene camera. It needs to be added to a Scene before either method runs, since
    /// both read Scene.
    /// </summary>
    class Camera : Entity
    {
        private float _cameraOffset; //wie weit die Kamera vom Spieler entfernt wird
        private float _cameraSpeed; //wie schnell die Kamera mit dem Spieler bewegt
        private float newCameraX = 0;
        private float newCameraY = 0;

        public Camera(float cameraOffset, float cameraSpeed) : base(0, 0, null, null, "")
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }

        /// <summary>
        /// Adjust the Camera to the Player
        /// </summary>
        /// <param name="mapWidth">Maps Width.</param>
        /// <param name="mapHeight">Maps Height.</param>
        /// <param name="playerX">Players X Coordinate.</param>
        /// <param name="playerY">Players Y Coordinate.</param>
        public void AdjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {
            // CenterCamera is followed by direct writes to CameraX and CameraY below, so those
            // clamped values are the ones that end up in place.
            Scene.CenterCamera(playerX, playerY);
            //Correcting the Camera
            newCameraX = playerX - Global.GAME.Width / 2;
            // This is the top-left corner that puts the player in the middle of the view. Example:
            // a player at x 700 in a 640-wide view gives 380.
            newCameraY = playerY - Global.GAME.Height / 2;

            // The map edges are checked first, so a map smaller than the view ends up at the
            // far-edge value, which can be negative.
            if (newCameraX < 0)
                newCameraX = 0;
            if (newCameraY < 0)
                newCameraY = 0;
            if (newCameraX > mapWidth - Global.GAME.Width)
                newCameraX = mapWidth - Global.GAME.Width;
            if (newCameraY > mapHeight - Global.GAME.Height)
                newCameraY = mapHeight - Global.GAME.Height;

            // Max keeps that negative far-edge value for a small map at 0, so the map stays at
            // the top left of the view.
            Scene.CameraX = (System.Math.Max(0, newCameraX));
            Scene.CameraY = System.Math.Max(0, newCameraY);
        }

        /// <summary>
        /// Camera follows the player after a certain distance
        /// </summary>
        /// <param name="mapWidth">Maps Width.</param>
        /// <param name="mapHeight">Maps Height.</param>
        /// <param name="playerX">Players X Coordinate.</param>
        /// <param name="playerY">Players Y Coordinate.</param>
        /// <param name="playerSpeed">Players Speed.</param>
        public void FollowPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
        {
            // The scroll step is kept equal to the player's speed, so the player cannot outrun the
            // camera inside the edge margins.
            if (_cameraSpeed != playerSpeed)
                _cameraSpeed = playerSpeed;

            //wenn Spieler 320px vom linken Bildschirm-Rand entfernt ist
            if (playerX - Scene.CameraX < 320 + _cameraOffset - _cameraSpeed)
            {
                //Kamera bewegt sich solange sich der Spieler am Bilrand befindet
                if (Scene.CameraX > 0)
                    Scene.CameraX -= _cameraSpeed;
            }
            //wenn Spieler 200px vom rechten Bildschirm-Rand entfernt ist
            else if (Scene.CameraX + Global.GAME.Width - playerX < 200 + _cameraOffset - _cameraSpeed)
            {
                //Kamera bewegt sich solange sich der Spieler am Bilrand befindet
                if (Scene.CameraX + Global.GAME.Width < mapWidth)
                    Scene.CameraX += _cameraSpeed;
            }

            //wenn Spieler nahe am oberen Bildschirm-Rand ist
            if (playerY - 180 - Scene.CameraY < 10 + _cameraOffset - _cameraSpeed)
            {
                //Kamera bewegt sich solange sich der Spieler am Bilrand befindet
                if (Scene.CameraY > 0)
                    Scene.CameraY -= _cameraSpeed;
            }
            //wenn Spieler 90px vom unteren Bildschirm-Rand entfernt ist
            else if (Scene.CameraY + Global.GAME.Height - playerY < 90 + _cameraOffset - _cameraSpeed)
            {
                //Kamera bewegt sich solange sich der Spieler am Bilrand befindet
                if (Scene.CameraY + Global.GAME.Height < mapHeight)
                    Scene.CameraY += _cameraSpeed;
            }
        }
    }
}
