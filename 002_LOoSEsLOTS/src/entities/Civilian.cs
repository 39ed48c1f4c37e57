/*
 * Simulates a wandering civilian that alternates between walk phases and stand phases. It steers
 * toward a nearby coin, player or sniper within 50 units; otherwise it picks one of eight
 * directions or a pause. Update drives everything: ScanAllTargets picks the next move code, the
 * switch turns that code into a forced Axis state for the BasicMovement component, and the stand
 * timers decide when the next scan happens. While overlapping another civilian, it drops civilian
 * collision and drifts on a random heading until it is clear. Destroy leaves coins, a sound and a
 * DeadCivilian, and changes the global score and kill counts.
 */
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using System.Collections.Generic;

namespace LOoSE_sLOTS.entities
{
    class Civilian : Entity
    {
        private Spritemap<string> _spriteMap;
        private BasicMovement movement;
        private bool isTimeToMove;
        private bool stand;
        /// <summary>
        /// Its values line up with the move codes in Update's switch: 1 is up through 8 for
        /// up-left, and 9 is the pause case. Any other value, including 0, takes the target-seeking
        /// default.
        /// </summary>
        private enum Move { nothing, up, upRight, right, downRight, down, downLeft, left, upLeft, yawn};
        public int Health;
        /// <summary>
        /// Move code from ScanAllTargets: 0 means head for closestItem, and any other value comes
        /// from GetRandomNumber.
        /// </summary>
        private int nextMove;
        private int walkTimer;
        private int standTimer;
        private bool _amIMovingLeft;
        private bool _amIMovingRight;
        private Button button;
        /// <summary>
        /// Axis magnitude for the eight fixed directions, rolled again for each walk phase.
        /// </summary>
        private float _forcedSpeed;
        /// <summary>
        /// Search radius in the same units as Util.Distance. It shrinks while scanning and goes
        /// back to 50 at the end of each stand.
        /// </summary>
        private float closestDistanceItem = 50;
        private Entity closestItem;
        private double angleInRadians = 0;
        private double reverseAngleInRadians = 0;
        /// <summary>
        /// Heading in degrees, 0 to 360. It is set only by GetClosestDirection and chooses the
        /// facing in the default move.
        /// </summary>
        private float angleInFrisbees;
        /// <summary>
        /// True until the civilian first stops overlapping another civilian; after that, the
        /// spawn-separation branch never runs again.
        /// </summary>
        private bool first = true;
        private bool _first = true;
        private Vector2 velocity;
        private float _X;
        private float _Y;
        private bool one = true;
        private bool isInHall = false;
        private bool oneSound = true;
        private float _scale;

        /// <summary>
        /// Tag 9 is the civilian tag that coins, bullets and the boss test for. The axis reads no
        /// keys: Update forces every step, and a released axis stands still.
        /// </summary>
        public Civilian(float x, float y)
        {
            X = x;
            Y = y;
            Health = 1;
            isTimeToMove = true;

            SetHitbox(10, 20, (int)Global.Type.CIVILIAN);
            Collider.X = -5;
            Collider.Y = -10;

            movement = new BasicMovement(400f, 400f, 400f);
            Axis axis = new Axis();
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision((int)Global.Type.CIVILIAN);
            AddComponents(axis, movement);

            _spriteMap = new Spritemap<string>("assets/gfx/entities/civilian.png", 50, 50);
            _spriteMap.Add("standRight", new int[] { 0 }, 5, 5);
            _spriteMap.Add("standLeft", new int[] { 0 }, 5, 5);
            _spriteMap.Add("walkRight", new int[] { 0, 1 }, 5, 5);
            _spriteMap.Add("walkLeft", new int[] { 0, 1 }, 5, 5);
            _spriteMap.Play("standRight");

            // Each civilian gets its own tint and size; DeadCivilian copies both.
            _scale = Rand.Float(0.8f, 1.2f);
            _spriteMap.Color = Color.Random;
            _spriteMap.Scale = _scale;
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            // Spawn separation: with civilian collision off, the civilian drifts at speed 1 until
            // it no longer overlaps. Its heading is re-rolled whenever Timer is a multiple of 34.
            // Global.civilianSpeed is shared by all civilians, so each branch sets it just before
            // GetVelocity reads it.
            if(AmICollidingWithMyFriends(Collider) && first == true)
            {
                movement.RemoveCollision((int)Global.Type.CIVILIAN);

                
                if(Timer % (34) == 0)
                {
                    angleInRadians = GetAngle(Rand.Float(0, 359));
                }
                Global.civilianSpeed = 1f;                
                GetVelocity(angleInRadians);
                movement.Axis.ForceState(velocity);
                
            }
            else
            {
                movement.SpeedScale = 100;

                // Restores the civilian-to-civilian collision that the overlap branches remove,
                // adding it only when it is missing.
                if (!(movement.CollisionsSolid.Contains((int)Global.Type.CIVILIAN)))
                    movement.AddCollision((int)Global.Type.CIVILIAN);

                first = false;

                // Start of a walk phase. The walk length comes from Rand.Int(100, 150), the speed
                // is rolled between 0.005 and 0.03, and ScanAllTargets chooses the move.
                if (isTimeToMove)
                {
                    isTimeToMove = false;
                    walkTimer = Rand.Int(100, 150);
                    _forcedSpeed = Rand.Float(0.005f, 0.03f);
                    nextMove = ScanAllTargets();                    
                }

                if (walkTimer > 0)
                {
                    walkTimer--;

                    if (isInHall)                   
                        movement.Freeze = true;                    
                    else                       
                        movement.Freeze = false;                   

                    // Overlapping mid-walk overrides the chosen move with a slow 0.2 drift on a
                    // random heading, again with civilian collision turned off.
                    if (AmICollidingWithMyFriends(Collider))
                    {
                        movement.RemoveCollision((int)Global.Type.CIVILIAN);
                        if (Timer % (34) == 0)
                        {
                            angleInRadians = GetAngle(Rand.Float(0, 359));
                        }
                        Global.civilianSpeed = 0.2f;
                       
                        GetVelocity(angleInRadians);
                        movement.Axis.ForceState(velocity);
                    }
                    else
                    {

                        // Up and down have no horizontal part, so up is drawn facing right and
                        // down facing left. The two flags only choose the animation and the flip.
                        switch (nextMove)
                        {
                            // up
                            case 1:
                                movement.Axis.ForceState(0, -_forcedSpeed);
                                _amIMovingRight = true;
                                _amIMovingLeft = false;
                                break;
                            // up right
                            case 2:
                                movement.Axis.ForceState(_forcedSpeed, -_forcedSpeed);
                                _amIMovingRight = true;
                                _amIMovingLeft = false;
                                break;
                            // right
                            case 3:
                                movement.Axis.ForceState(_forcedSpeed, 0);
                                _amIMovingRight = true;
                                _amIMovingLeft = false;
                                break;
                            // down right
                            case 4:
                                movement.Axis.ForceState(_forcedSpeed, _forcedSpeed);
                                _amIMovingRight = true;
                                _amIMovingLeft = false;
                                break;
                            // down
                            case 5:
                                movement.Axis.ForceState(0, _forcedSpeed);
                                _amIMovingRight = false;
                                _amIMovingLeft = true;
                                break;
                            // down left
                            case 6:
                                movement.Axis.ForceState(-_forcedSpeed, _forcedSpeed);
                                _amIMovingRight = false;
                                _amIMovingLeft = true;
                                break;
                            // left
                            case 7:
                                movement.Axis.ForceState(-_forcedSpeed, 0);
                                _amIMovingRight = false;
                                _amIMovingLeft = true;
                                break;
                            // up left
                            case 8:
                                movement.Axis.ForceState(-_forcedSpeed, -_forcedSpeed);
                                _amIMovingRight = false;
                                _amIMovingLeft = true;
                                break;
                            // The pause code forces no axis state, so the civilian keeps whatever
                            // axis state it already had.
                            case 9:
                                if (one)
                                {
                                    one = false;
                                }
                                break;
                            // Code 0 comes from GetClosestDirection and means walk at 0.1 toward
                            // closestItem. Facing is right for headings in (0, 90] or (270, 360].
                            // A target 30 to the right and 10 below gives atan2(10, 30), about 18
                            // degrees, so right; a target straight above gives 270, so left.
                            default:

                                Global.civilianSpeed = 0.1f;                               
                                GetVelocity(angleInRadians);
                                movement.Axis.ForceState(velocity);
                                if ((angleInFrisbees > 0 && angleInFrisbees <= 90) || (angleInFrisbees > 270 && angleInFrisbees <= 360))
                                {
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                }
                                else
                                {
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                }

                                break;

                        }
                    }
                }

                // End of a walk: the axis is released and movement is frozen. A stand length is
                // rolled only when a target was found. With no target, standTimer is still 0, so
                // the block below ends the stand in this same frame and a new walk begins next
                // frame.
                if (stand == false && walkTimer <= 0)
                {
                    stand = true;
                    movement.Axis.ReleaseState();
                    movement.Freeze = true;
                    _spriteMap.FlippedX = true;

                    if (closestItem != null)
                        standTimer = Rand.Int(60, 161);
                }

                if (stand == true && standTimer > 0)
                {
                    if (_amIMovingRight)
                    {
                        Shared.ChangeAnimTo("standRight", _spriteMap);
                        _spriteMap.FlippedX = false;
                    }
                    else
                    {
                        Shared.ChangeAnimTo("standLeft", _spriteMap);
                        _spriteMap.FlippedX = true;
                    }
                    standTimer--;
                }

                // Clearing closestItem and restoring the 50 radius before setting isTimeToMove
                // makes the next ScanAllTargets start fresh.
                if (stand == true && standTimer <= 0)
                {
                    stand = false;
                    closestItem = null;
                    closestDistanceItem = 50;
                    one = true;
                    isTimeToMove = true;
                }
                if (_amIMovingLeft == true && stand == false)
                {
                    Shared.ChangeAnimTo("walkLeft", _spriteMap);
                    _spriteMap.FlippedX = true;
                }

                if (_amIMovingRight == true && stand == false)
                {
                    Shared.ChangeAnimTo("walkRight", _spriteMap);
                    _spriteMap.FlippedX = false;
                }

                // Going more than 24 past one edge puts the civilian just past the opposite edge.
                // X below -24 becomes 1431 and X above 1431 becomes -24; Y wraps the same way
                // between -24 and 951.
                int offset = 24;
                if (X < -offset)
                    X = 1431;
                else if (X > 1431)
                    X = -offset;

                if (Y < -offset)
                    Y = 951;
                else if (Y > 951)
                    Y = -offset;
            }
        }

        
        
        /// <summary>
        /// Cases 1 to 14 pick a numbered death sound. Any other value Rand.Int returns falls back
        /// to "_dead", which therefore comes up more often than the others.
        /// </summary>
        private string RandomDeathSound()
        {
            switch (Rand.Int(1, 16))
            {
                case 1:
                    return "_dead";                 
                case 2:
                    return "_dead2";                 
                case 3:
                    return "_dead3";                
                case 4:
                    return "_dead4";                 
                case 5:
                    return "_dead5";                   
                case 6:
                    return "_dead6";                   
                case 7:
                    return "_dead7";                    
                case 8:
                    return "_dead8";                   
                case 9:
                    return "_dead9";                   
                case 10:
                    return "_dead10";                   
                case 11:
                    return "_dead11";                   
                case 12:
                    return "_dead12";                                       
                case 13:
                    return "_dead13";                   
                case 14:
                    return "_dead14";                                   
            }
            return "_dead";
        }

        /// <summary>
        /// Tests the given collider, placed at this civilian's position, against every
        /// CIVILIAN-tagged collider.
        /// </summary>
        public bool AmICollidingWithMyFriends(Collider c)
        {

            Collider friend = c.Collide(X, Y, (int)Global.Type.CIVILIAN);
            if (friend != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Turns a heading into an axis vector of length Global.civilianSpeed; at speed 0.2 and
        /// angle 0 it gives (0.2, 0). The result is stored in velocity for the caller to force onto
        /// the axis.
        /// </summary>
        private void GetVelocity(double originalAngle)
        {
            
                _X = Global.civilianSpeed * (float)Math.Cos(originalAngle);
                _Y = Global.civilianSpeed * (float)Math.Sin(originalAngle);
            
            velocity = new Vector2(_X, _Y);
        }

        /// <summary>
        /// Checks coins, then players, then snipers within closestDistanceItem and keeps the
        /// nearest; because the test is &lt;=, a tie goes to the type checked later. The return
        /// value becomes nextMove.
        /// </summary>
        public int ScanAllTargets()
        {
            List<GameCoin> moneyMakers;
            List<Player> scaryGirls;
            List<Sniper> carefreeSnipers;

            moneyMakers = GetEntities<GameCoin>();
            foreach (GameCoin item in moneyMakers)
            {
                float distance = Util.Distance(this, item);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = item;
                }
            }
            scaryGirls = GetEntities<Player>();
            foreach (Player scary in scaryGirls)
            {
                float distance = Util.Distance(this, scary);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = scary;
                }
            }
            carefreeSnipers = GetEntities<Sniper>();
            foreach (Sniper free in carefreeSnipers)
            {
                float distance = Util.Distance(this, free);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = free;
                }
            }

            if (closestItem != null)
            {
                return GetClosestDirection();
            }
            else
                return GetRandomNumber();
        }

        /// <summary>
        /// Unlike Boss.GetDirection, this atan2 runs from the civilian to the target, so
        /// GetVelocity's vector moves toward the target. Converting to degrees also stores
        /// angleInFrisbees for the facing test. Returning 0 selects the default case in Update.
        /// </summary>
        public int GetClosestDirection()
        {
            if (closestItem != null)
            {
                Point sourceItem = new Point((int)closestItem.X, (int)closestItem.Y);
                Point sourceBadGuy = new Point((int)X, (int)Y);

                // get radian from badRobot to target then convert it to usable degrees and back again to radians because there was a radian flip in there somewhere...
                angleInRadians = Math.Atan2(sourceItem.Y - sourceBadGuy.Y, sourceItem.X - sourceBadGuy.X);
                angleInFrisbees = MathHelper.ToDegrees((float)angleInRadians);

                if (angleInFrisbees < 0)
                {
                    angleInFrisbees += 360;
                    angleInRadians = MathHelper.ToRadians(angleInFrisbees);
                }

                return 0;
            }
            else
                return GetRandomNumber();
        }

        /// <summary>
        /// Sets angleInRadians to point from (sourceX, sourceY) toward (destX, destY). The local
        /// angleInFrisbees hides the field, so the facing value stays unchanged.
        /// </summary>
        public void GetDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point sourceItem = new Point(sourceX, sourceY);
            Point sourceBadGuy = new Point(destX, destY);

            // get radian from badRobot to target then convert it to usable degrees and back again to radians because there was a radian flip in there somewhere...
            angleInRadians = Math.Atan2(sourceBadGuy.Y - sourceItem.Y, sourceBadGuy.X - sourceItem.X);
            float angleInFrisbees = MathHelper.ToDegrees((float)angleInRadians);

            if (angleInFrisbees < 0)
            {
                angleInFrisbees += 360;
                angleInRadians = MathHelper.ToRadians(angleInFrisbees);
            }
        }

        /// <summary>
        /// Rolls a random heading for later overlap or default moves, and returns a random move
        /// code from Rand.Int(1, 10).
        /// </summary>
        public int GetRandomNumber()
        {
            angleInRadians = MathHelper.ToRadians(Rand.Angle);
            return Rand.Int(1,10);
        }
        public override void Render()
        {
            base.Render();

        }

        /// <summary>
        /// Also stores the opposite heading, angle + 180 degrees, in reverseAngleInRadians.
        /// </summary>
        public double GetAngle(float angle)
        {
            float radAngle = MathHelper.ToRadians(angle);
            reverseAngleInRadians = MathHelper.ToRadians(angle + 180);
            return radAngle;
        }

        /// <summary>
        /// The body copies this civilian's tint and scale, and the three GameCoins get Y + 12 as
        /// their landing height. Each death adds 1 to CiviliansKilled and takes 1 from score.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < 3; i++)
            {
                Global.GAME.Scene.Add(new GameCoin(X, Y, Y + 12));
            }

            Global.CiviliansKilled += 1;
            Global.score -= 1;
            SoundManager.PlayRequestedSound(RandomDeathSound(), 0.5f);
            Scene.Add(new DeadCivilian(X, Y, _spriteMap.Color, _scale));
            RemoveSelf();
        }
    }
}
