/*
 * Models a breakable dirt tile: its first update plays a random launch sound, and each update
 * checks for explosions, which destroy it and may spawn debris, and for alligator contact, which
 * shows the hit animation with periodic digging sounds. SeekPlayerMovement, one step per call,
 * scans for the nearest Player, fixes a heading with GetDirection and steps along it until within
 * one unit, rescanning every 50 calls; these methods share the target, radius, angle and
 * close-flag fields.
 */
using System;
using Otter;
using RalnoTro.scenes.Levels;
using TiledSharp;

namespace RalnoTro.entities.MapEntities;

internal class Dirt : Entity
{
    private Entity _destiny;
    private Spritemap<string> _spriteMap;
    private Entity closestPlayer;
    private const int ScanTimerMax = 50;
    private bool _isCloseEnoughToPlayer;
    private bool rocketShot = false;

    private bool isSeekingTarget = true;
    /// <summary>
    /// Search radius for ScanAllTargets, shrunk to the best distance found; each rescan restarts it
    /// at 1670, so the wider 3650 applies only until the first rescan.
    /// </summary>
    private float closestDistance = 3650;
    private double angleInRadians = 1;
    private int scanAgain = ScanTimerMax;
    private readonly int hitTimerMax = Rand.Int(100, 150);

    public Dirt(float x, float y) : base(0, 0)
    {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string>("assets/gfx/maps/Tiles.png", 32, 32);
        _spriteMap.Add("walkLeft", new int[] {0}, new float[] {7, 7});
        _spriteMap.Add("hit", new int[] {1, 2, 3, 4, 5, 6, 7, 8, 9}, new float[] {7, 7});
        _spriteMap.Add("walkRight", new int[] {0}, new float[] {7, 7});
        SetHitbox(32, 32, Global.Type.SOLID);
        Collider.X = 0;
        Collider.Y = 0;
        _spriteMap.Play("walkLeft", true);
        Graphic = _spriteMap;
    }

    public override void Update()
    {
        base.Update();
        
        if (rocketShot == false)
        {
            rocketShot = true;
            RalnoTro.Utility.SoundManager.PlayRequestedSound(RandomRocket(), 1);
        }

        HandleCollisions();
    }

    private string RandomRocket()
    {
        // Cases 1 to 16 each name one sound; any other value falls to the default, which repeats
        // the first.
        switch (Rand.Int(1, 17))
        {
            case 1:
                return "_rocketShot";
            case 2:
                return "_rocketShot2";
            case 3:
                return "_rocketShot3";
            case 4:
                return "_rocketShot4";
            case 5:
                return "_rocketShot5";
            case 6:
                return "_rocketShot6";
            case 7:
                return "_rocketShot7";
            case 8:
                return "_rocketShot8";
            case 9:
                return "_rocketShot9";
            case 10:
                return "_rocketShot10";
            case 11:
                return "_rocketShot11";
            case 12:
                return "_rocketShot12";
            case 13:
                return "_rocketShot13";
            case 14:
                return "_rocketShot14";
            case 15:
                return "_rocketShot15";
            case 16:
                return "_rocketShot16";

            default:
                return "_rocketShot";
                
                
        } // End of switch
        
        
    }
    
    public void SeekPlayerMovement()
    {
        // Each call either scans while no target is chosen, moves one step toward the target, or,
        // once within one unit, only turns to face it.
        if (isSeekingTarget)
        {
            ScanAllTargets();
        }
        else if (!AmICloseEnoughToPlayer())
        {
            // The stored angle points from the target point toward this entity, so subtracting
            // cosine and sine moves toward the target; at about 36.87° (cos 0.8, sin 0.6) it moves
            // left 0.8 and up 0.6 of dirtSpeed.
            X -= Global.dirtSpeed * (float)Math.Cos(angleInRadians);
            Y -= Global.dirtSpeed * (float)Math.Sin(angleInRadians);
            
            // Facing compares against Global.PlayerX, not the chosen target's X.
            if (X >= Global.PlayerX)
            {
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                _spriteMap.FlippedX = true;
            }
            else
            {
                Shared.ChangeAnimTo("walkRight", _spriteMap);
                _spriteMap.FlippedX = false;
            }
        }
        else if (_isCloseEnoughToPlayer)
        {
            if (X >= Global.PlayerX)
            {
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                _spriteMap.FlippedX = true;
            }
            else
            {
                Shared.ChangeAnimTo("walkRight", _spriteMap);
                _spriteMap.FlippedX = false;
            }
        }
        

        // Starting at 50 with one decrement per call, the check finds 0 on the 51st call, drops
        // the target and reopens the scan, so the 52nd call scans again.
        if (scanAgain <= 0)
        {
            isSeekingTarget = true;
            
            closestPlayer = null;
            closestDistance = 1670;
            scanAgain = ScanTimerMax;
        }

        if (scanAgain > 0) scanAgain--;
        
        

    }

    private void ScanAllTargets()
    {
        var players = GetEntities<Player>();
		
        // A player at equal distance replaces the current pick because of <=, and since the radius
        // shrinks as players are checked, the final pick is the nearest within it.
        foreach (var player in players)
        {
            
            float distance = Util.Distance(this, player);
            if (distance <= closestDistance)
            {
                closestDistance = distance;
                closestPlayer = player;
            }
        }
			
        
        // With no player inside the radius, seeking stays on and the next call scans again.
        if (closestPlayer != null)
        {
            isSeekingTarget = false;
            GetDirection();
        }
    }

    /// <summary>
    /// Needs closestPlayer to be set; called only after a scan has found a target.
    /// </summary>
    public bool AmICloseEnoughToPlayer()
    {
        
        float realDistance = Util.Distance(this, closestPlayer);
        // One unit or less counts as arrived; the answer is also kept in _isCloseEnoughToPlayer
        // for SeekPlayerMovement's last branch.
        if (realDistance <= 1)
        {
            _isCloseEnoughToPlayer = true;
            return true;
        }
        _isCloseEnoughToPlayer = false;
        return false;
    }

    public void HandleCollisions()
    {
        
        // Collision is tested at this entity's own position; touching any EXPLOSION collider
        // destroys it with debris.
        var explosionCollide = Collider.Collide((int)X, (int)Y, new[] {Global.Type.EXPLOSION});
        if (explosionCollide != null)
        {
            Destroy(true);
        }
        
        
        
        var alligatorCollide = Collider.Collide((int)X, (int)Y, new[] {Global.Type.ALLIGATOR});
        if (alligatorCollide != null)
        {
            // While contact lasts, the digging sound is limited to ticks where Timer is a multiple
            // of 6.
            if (Timer % 6 == 0)
                RalnoTro.Utility.SoundManager.PlayRequestedSound(
                    RandomDirtSound(), 0.5f);
            
                Shared.ChangeAnimTo("hit", _spriteMap);
        }
        else Shared.ChangeAnimTo("walkRight", _spriteMap);
    }
    
    private string RandomDirtSound()
    {
        // Any value outside 1 to 5 falls to the default, repeating the first sound.
        switch (Rand.Int(1, 6))
        {
            case 1:
                return "_alligatorCreep";
            case 2:
                return "_moveThroughDirt";
            case 3:
                return "_moveThroughDirt2";
            case 4:
                return "_moveThroughDirt3";
            case 5:
                return "_moveThroughDirt4";
            default:
                return "_alligatorCreep";
                
                
        } // End of switch
        
        
    }
    
    public void GetDirection()
    {
        var target = _destiny ?? closestPlayer;
        // Aims 20 right and 40 down from the target's position; for self at (100,100) and target
        // at (0,0), atan2(60, 80) gives about 36.87°.
        var targetPoint = new Point((int)target.X + 20, (int)target.Y + 40);
        var myPoint = new Point((int)X, (int)Y);
		
        angleInRadians = Math.Atan2(myPoint.Y - targetPoint.Y, myPoint.X - targetPoint.X);
		
        float angleInDegrees = MathHelper.ToDegrees((float) angleInRadians);

        // Adding a full turn leaves cosine and sine unchanged, so movement is the same; only the
        // stored angle is moved into 0 to 360°.
        if (angleInDegrees < 0)
        {
            angleInDegrees += 360;
            angleInRadians = MathHelper.ToRadians(angleInDegrees);
        }
    }
    
    public void Destroy(bool launch = false)
    {
        if (launch)
        {
            // A roll of exactly 4 also spawns a FlyingDirt, given Y+12 as its third argument; a
            // launched destroy always leaves a DeadDirt, while Destroy() without launch only
            // removes the entity.
            int flyDirt = Rand.Int(1, 5);
            if (flyDirt == 4)
                Scene.Add(new FlyingDirt(X, Y, Y + 12));
            Scene.Add(new DeadDirt(X, Y));
        }
        
        RemoveSelf();
    }

    public override void Render()
    {
        base.Render();
    }
}
