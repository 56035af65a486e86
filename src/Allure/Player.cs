/*
 * Defines the player ship: static members hold four player slots and spawn players into them,
 * while each instance reads keyboard and gamepad state from ControllerManager, moves the ship
 * inside the screen, fires its weapons and optional turrets, and spends or regenerates shield
 * energy. Equipment comes from saved player data; campaign mode builds weapons from save slots,
 * while arcade mode uses four fixed weapons cycled with Y. Load must run before SpawnPlayer, which
 * constructs a Player and then its HUD sprites, and Update and Draw rely on those sprites. Each
 * frame the static ProcessInput handles input for every joined player, and Update moves turrets
 * and shield, scales HUD bars, spends lives and runs the hit timer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Allure
{
	public class Player : Actor
	{
		#region Declarations


    	/// <summary>
    	/// Copies of ControllerManager's current and previous keyboard and pad states, taken at the
    	/// start of each instance ProcessInput call; comparing a pair detects presses that began
    	/// this frame.
    	/// </summary>
    	KeyboardState keyState;
	    KeyboardState prevKeyState;
	    GamePadState padState;
	    GamePadState prevPadState;
	    public ControlStyle controlStyle;

        /// <summary>
        /// Saved player data, read in the constructor and again by ResetPlayer in campaign mode;
        /// weapon slots, shield, armor, ship and money all come from it.
        /// </summary>
        public Allure.XmlClasses.PlayerSaveDataStruct playerData;

	    bool thrusting = false;

        /// <summary>
        /// Two turrets, allocated only when allowTurrets is set and one of the turret initializers
        /// runs; index 0 follows leftTurretOffset and index 1 rightTurretOffset.
        /// </summary>
        public Turret[] turret;
        public PlayerIndex playerIndex;

	    public PlayerEquipment playerEquipment;

	    public Rectangle rectangle;
	    /// <summary>
	    /// One entry per PlayerIndex, sized to four by Load; null entries are players who have not
	    /// joined, and the static ProcessInput skips them.
	    /// </summary>
	    public static Player[] Players;

        public int score = 0;   
	    public int playerShip = 0;

        /// <summary>
        /// Drawn only while shieldActive is true; its art depends on the equipped shield type, and
        /// Update moves it with the ship.
        /// </summary>
        public Sprite shield;
        public bool shieldActive;

        public int powerLevel = 1;
        
        /// <summary>
        /// Added to Position on each UpdateTurrets call, placing the turrets 75 pixels to either
        /// side of the ship and 10 pixels lower.
        /// </summary>
        public Vector2 leftTurretOffset = new Vector2(-75, 10);
        public Vector2 rightTurretOffset = new Vector2(75, 10);
        private Point[] weaponPosition = new Point[6];
        public bool[] weaponAvailable = new bool[6];
        public int[] weaponLevel = new int[] { 1, 1, 1, 1 };

        float acceleration = 0.1f;

        Sprite healthBar;
        Sprite energyBar;
        Sprite healthBarHolder;
        Sprite energyBarHolder;

        /// <summary>
        /// Shield energy measured in seconds of use: an active shield drains one unit per second
        /// (half that with shield type 2), and an inactive one recharges one unit every five
        /// seconds while below maxEnergy.
        /// </summary>
        public float energy = 5;
        public float maxEnergy = 5;

        public int bombCount = 3;
        public float bombTimer = 2;
        public float bombTime = 2;


        public static Color[] collisionColor1;

        public static Color[] collisionColor2;

        SimpleSprite lifeIcon;
        SimpleSprite bombIcon;

        Sprite coinIcon;

        public bool bombStarted;

        public int currentTestWeapon = 0;

        public int lives = 0;
        public int money = 0;

        public bool hit = false;
        /// <summary>
        /// Update keeps hit true while hitTimer is positive and counts the timer down in seconds.
        /// </summary>
        public float hitTimer = 0;
        public float hitTime = 0.05f;

        public Vector2 spawnPoint = Vector2.Zero;

        int lastLevelPlayed = 1;
        
        Vector2 frameNum = Vector2.Zero;

        /// <summary>
        /// Set true when the pad reports disconnected and false in the connected-pad movement
        /// branch; it decides whether LeftAlt or the shoulder buttons raise the shield and whether
        /// FireWeapons also fires the turrets.
        /// </summary>
        bool useKeyboard = false;
        bool turretsActive = false;

        /// <summary>
        /// Index of the one arcade weapon that updates and fires, cycled through 0 to 3 with Y.
        /// </summary>
        public int arcadeWeaponInt = 0;

        public bool allowTurrets = false;

        /// <summary>
        /// True from the frame the left trigger is first pressed for as long as it stays held;
        /// maintained by ComboHandler.
        /// </summary>
        public bool comboStarted = false;

        public List<bool> combo1Part1List = new List<bool>();
        public List<bool> combo1Part2List = new List<bool>();
        public List<bool> combo1Part3List = new List<bool>();

        public List<bool> combo2Part1List = new List<bool>();
        public List<bool> combo2Part2List = new List<bool>();
        public List<bool> combo2Part3List = new List<bool>();

        public List<bool> combo3Part1List = new List<bool>();
        public List<bool> combo3Part2List = new List<bool>();
        public List<bool> combo3Part3List = new List<bool>();

        /// <summary>
        /// Load adds the four Players entries here, all of them null at that moment.
        /// </summary>
        static List<Actor> PlayerList = new List<Actor>();

        /// <summary>
        /// Per-slot ship textures, filled from ContentLoader the first time SpawnPlayer uses a
        /// slot.
        /// </summary>
        public static Texture2D[] ship = new Texture2D[4];

        #endregion

        #region XNA Methods

        public Player(Texture2D texture, Vector2 position, Vector2 frameSize):
			
			base(texture,position,null, Vector2.One, frameSize, 0f,true)
		{
            // Save data is loaded first because the ship, money, shield choice and last level
            // below are read from it, and InitializeWeapons uses its slots in campaign mode.
            playerData = Allure.XmlClasses.SaveLoadXML.GetPlayerSaveDataStruct();

            powerLevel = 1;
            MillisecondsPerFrame = 50;
            Speed = new Vector2(10);

            CollisionRectangle.Width = (int)frameSize.X;
            CollisionRectangle.Height = (int)frameSize.Y;

            maxVelocity = 7;

			letRotate = false;
			// Starts on the second frame column, the level ship; frames 0 and 2 of allFramesList
			// are the left and right banks picked by movement.
			Source = new Rectangle((int)FrameSize.X, 0, (int)FrameSize.X, (int)frameSize.Y);

			Layer = 0.1f;

            maxHealth = 50;
            health = 50;

            actorType = ActorType.Player;

			playerShip = playerData.playerShip;

            money = playerData.playerMoney;

            CurrentFrame = allFramesList[1];

            // Shield type 1 uses the front-shield art and every other value the full ship shield;
            // ReassignWeapons repeats this choice.
            if (playerData.equippedShield == 1)
            {
                shield = new Sprite(ContentLoader.frontShield, Position);
            }
            else
            {
                shield = new Sprite(ContentLoader.shipShield, Position);
            }
            //set a smaller collision rectangle for the ship to prevent bullet spoofing
            ChangeCollisionRectangle(0.25f, 0.8f);

            hasShadow = true;

            lives = 3;

            // InitializeWeapons reads playerIndex, which still holds its default value here
            // because SpawnPlayer assigns it only after construction.
            InitializeWeapons();

            playerShip = playerData.playerShip;
             // Replaces the texture given to the base constructor with the saved ship's texture.
             this.texture = ContentLoader.ship[playerShip];
            money = playerData.playerMoney;

            lastLevelPlayed = playerData.lastLevelPlayed;

		}

        #region Campaign

        /// <summary>
        /// Creates HUD sprites for Players[index], shifting each 250 pixels right per player index
        /// (bars at x 200 for index 0, x 450 for index 1). It indexes the Players array, so it must
        /// run after the Player is stored there, as SpawnPlayer does. DrawGUIs overwrites the bar
        /// positions and tints every frame.
        /// </summary>
        private static void InitializeGuis(PlayerIndex index)
        {
            int i = (int)index;

            Players[i].healthBar = new Sprite(ContentLoader.healthBar, new Vector2(200 + (i * 250), 30));
            Players[i].healthBar.Tint = ColorHelper.HalfAlpha;

            Players[i].healthBarHolder = new Sprite(ContentLoader.barHolder, new Vector2(200 + (i * 250), 30));
            Players[i].healthBarHolder.Tint = ColorHelper.HalfAlpha;

            Players[i].energyBar = new Sprite(ContentLoader.energyBar, new Vector2(200 + (i * 250), 60));
            Players[i].energyBar.Tint = ColorHelper.HalfAlpha;

            Players[i].energyBarHolder = new Sprite(ContentLoader.barHolder, new Vector2(200 + (i * 250), 60));
            Players[i].energyBarHolder.Tint = ColorHelper.HalfAlpha;

            Players[i].lifeIcon = new SimpleSprite(ContentLoader.planeIcon, new Vector2(50 + (i * 250), 630));
            Players[i].bombIcon = new SimpleSprite(ContentLoader.bombIcon, new Vector2(50 + (i * 250), 660));
            Players[i].coinIcon = new Sprite(ContentLoader.coin, new Vector2(200 + (i * 250), 90), new Rectangle(0,0,20,22), Vector2.One, Color.White);

        }

        /// <summary>
        /// Replaces playerEquipment with a fresh instance and fills its weapons by game mode:
        /// arcade gets four fixed weapons, later chosen by arcadeWeaponInt, and campaign gets three
        /// weapons plus unlock flags from the saved slots. In any other mode the new equipment is
        /// left as constructed.
        /// </summary>
        public void InitializeWeapons()
        {
            playerEquipment = new PlayerEquipment();

            if(GameSetup.StateManager.currentGameMode == GameMode.Arcade)
            {
                playerEquipment.playerWeapon[0] = Weapon.ArcadePlayerMachineGun(actorType, (PlayerIndex)((int)playerIndex - 1));
                playerEquipment.playerWeapon[1] = Weapon.ArcadePlayerSpread(actorType, (PlayerIndex)((int)playerIndex - 1));
                playerEquipment.playerWeapon[2] = Weapon.ArcadePlayerLaser(actorType, (PlayerIndex)((int)playerIndex - 1));
                playerEquipment.playerWeapon[3] = Weapon.ArcadePlayerHomingMissile(actorType, (PlayerIndex)((int)playerIndex - 1));

                // Each rebuild starts arcade play on the first weapon.
                arcadeWeaponInt = 0;
            }

            if(GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                // Saved slots store weapon ids, which WeaponFromInt turns into weapon instances.
                playerEquipment.playerWeapon[0] = playerEquipment.WeaponFromInt(playerData.slot[0].currentWeapon);
                playerEquipment.playerWeapon[1] = playerEquipment.WeaponFromInt(playerData.slot[1].currentWeapon);
                playerEquipment.playerWeapon[2] = playerEquipment.WeaponFromInt(playerData.slot[1].currentWeapon);

                playerEquipment.weaponSlotUnlocked[0] = playerData.slot[0].slotAvailable;
                playerEquipment.weaponSlotUnlocked[1] = playerData.slot[1].slotAvailable;
                playerEquipment.weaponSlotUnlocked[2] = playerData.slot[1].slotAvailable;
              
            }

        }

        /// <summary>
        /// Rebuilds campaign equipment from playerData on the existing playerEquipment, then
        /// applies the saved ship's stats and refills health. ResetPlayer calls it right after
        /// reloading playerData.
        /// </summary>
        public void ReassignWeapons()
        {
            if(GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                playerEquipment.playerWeapon[3] = null;
            }

            playerEquipment.playerWeapon[0] = playerEquipment.WeaponFromInt(playerData.slot[0].currentWeapon);
            playerEquipment.playerWeapon[1] = playerEquipment.WeaponFromInt(playerData.slot[1].currentWeapon);
            playerEquipment.playerWeapon[2] = playerEquipment.WeaponFromInt(playerData.slot[1].currentWeapon);

            playerEquipment.weaponSlotUnlocked[0] = playerData.slot[0].slotAvailable;
            playerEquipment.weaponSlotUnlocked[1] = playerData.slot[1].slotAvailable;
            playerEquipment.weaponSlotUnlocked[2] = playerData.slot[1].slotAvailable;

            // Slots 1 and 2 fire from 30 pixels left and right of the ship; slot 0 keeps whatever
            // offset its weapon has.
            if(playerEquipment.playerWeapon[1] != null)
            {
                playerEquipment.playerWeapon[1].posOffset = new Vector2(-30, 0);
            }

            if (playerEquipment.playerWeapon[2] != null)
            {
                playerEquipment.playerWeapon[2].posOffset = new Vector2(30, 0);
            }

            // Unlocked shields are kept as one int in the save data and turned into flags by
            // StringHelper.
            playerEquipment.unlockedShields = StringHelper.GetBoolFromInt(playerData.unlockedShields);
            playerEquipment.equippedShield = playerData.equippedShield;

            playerEquipment.currentShip = playerData.playerShip;

            texture = ContentLoader.ship[playerData.playerShip];

            playerEquipment.equippedArmor = playerData.equippedArmor;

            // Ship stats trade speed against health, for example ship 1 moves 14 per step with 30
            // health while ship 2 moves 6 with 70. A ship id outside 0 to 4 keeps the previous
            // Speed and maxHealth.
            if(playerEquipment.currentShip == 0)
            {
                Speed = new Vector2(10);
                maxHealth = 50;
            }
            else if(playerEquipment.currentShip == 1)
            {
                Speed = new Vector2(14);
                maxHealth = 30;
            }
            else if (playerEquipment.currentShip == 2)
            {
                Speed = new Vector2(6);
                maxHealth = 70;
            }
            else if (playerEquipment.currentShip == 3)
            {
                Speed = new Vector2(8);
                maxHealth = 60;
            }
            else if (playerEquipment.currentShip == 4)
            {
                Speed = new Vector2(12);
                maxHealth = 40;
            }

            if (playerData.equippedShield == 1)
            {
                shield = new Sprite(ContentLoader.frontShield, Position);
            }
            else
            {
                shield = new Sprite(ContentLoader.shipShield, Position);
            }

            // Refills health to the new cap, so switching from ship 2 (70) to ship 1 (30) also
            // lowers current health.
            health = maxHealth;
        }
        #endregion

        #region Arcade

        /// <summary>
        /// When allowTurrets is set, builds two turrets, each carrying a clone of weapon 0 with
        /// shot speed 25 and facing up, and sets turretsActive so Update, ProcessInput and Draw
        /// start handling them.
        /// </summary>
        public void InitializeArcadeTurrets()
        {
            if(allowTurrets)
            {
                turret = new Turret[2];

                for (int i = 0; i < 2; i++)
                {
                    turret[i] = new Turret();
                    turret[i].weapon = playerEquipment.playerWeapon[0].Clone();
                    turret[i].weapon.speed = 25;

                    turret[i].Alive = true;

                    Vector2 facingDirection = new Vector2(0, -1);
                    // Atan2(-1, 0) is -π/2, and subtracting π gives -3π/2; aiming later uses the
                    // same formula, so this starting angle matches an upward aim.
                    turret[i].RotationRadians = (float)(Math.Atan2(facingDirection.Y, facingDirection.X) - Math.PI);


                    turretsActive = true;
                }
            }
        }

        #endregion

        #region CampaignArcadeCommon

        /// <summary>
        /// Same as the arcade setup, but each turret clones the weapon in equipment slot 5 and
        /// keeps that weapon's own shot speed.
        /// </summary>
        public void InitializeCampaignTurrets()
        {
            if (allowTurrets)
            {
                turret = new Turret[2];

                for (int i = 0; i < 2; i++)
                {
                    turret[i] = new Turret();
                    turret[i].weapon = playerEquipment.playerWeapon[5].Clone();

                    turret[i].Alive = true;

                    Vector2 facingDirection = new Vector2(0, -1);
                    turret[i].RotationRadians = (float)(Math.Atan2(facingDirection.Y, facingDirection.X) - Math.PI);


                    turretsActive = true;
                }

            }
        }

        /// <summary>
        /// Per-frame order: turrets, shield placement, HUD bar scales, life loss, hit timer and
        /// combo state, then the base Actor update.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (turretsActive)
            {
                UpdateTurrets(gameTime);
            }

            if(playerEquipment.equippedShield == 1) //small front shield
            {
                // The front shield sits 35 pixels above the ship's position; any other shield is
                // centred on the ship.
                shield.Position = Vector2.Subtract(Position, new Vector2(0, 35));   
            }
            else
            {
                shield.Position = Vector2.Subtract(Position, new Vector2(0, 0));
            }
            
            shield.Update(gameTime);

            UpdateGUIs(gameTime);

            // When health runs out and a life remains, one life is spent and health and energy are
            // refilled in place, for example lives 3 with health 0 becomes lives 2 with health 50.
            // With no lives left this block changes nothing.
            if(health <= 0 && lives > 0)
            {
                lives -= 1;
                health = maxHealth;
                energy = maxEnergy;
                Alive = true;
            }

            if(hitTimer > 0)
            {
                hit = true;
                // Milliseconds is the whole-millisecond part of the frame time, converted to
                // seconds; for example a timer of 0.05 at 16 ms frames passes 0.034, 0.018 and
                // 0.002, so hit is true for four updates.
                hitTimer -= (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
            }
            else
            {
                hit = false;
            }

            ComboHandler();

            base.Update(gameTime);
        }

        /// <summary>
        /// Uses only player one's trigger flags: a fresh press sets comboStarted, holding returns
        /// early so it stays set, and once the trigger is released the final line clears it.
        /// </summary>
        public void ComboHandler()
        {
            if(ControllerManager.leftTriggerJustPressed1)
            {
                comboStarted = true;
            }
            if(comboStarted && ControllerManager.leftTriggerPressed1)
                return;

            comboStarted = false;
        }


        /// <summary>
        /// Pins both turrets to the ship, then updates each turret and its weapon; turret weapons
        /// advance only here, so they do not tick while turretsActive is false.
        /// </summary>
        private void UpdateTurrets(GameTime gameTime)
        {
            turret[0].Position = Vector2.Add(Position, leftTurretOffset);
            turret[1].Position = Vector2.Add(Position, rightTurretOffset);

            for (int i = 0; i < 2; i++)
            {
                turret[i].Update(gameTime);
                turret[i].weapon.Update(gameTime);
            }
        }


        /// <summary>
        /// Scales the bars to fractions of their maximums, for example energy 2.5 of 5 gives an
        /// energy bar scale of 0.5, and steps every popup string. The bars come from
        /// InitializeGuis, which must have run first.
        /// </summary>
        private void UpdateGUIs(GameTime gameTime)
        {
            healthBar.Scale.X = GetHealthPercentage();
            energyBar.Scale.X = (energy / maxEnergy);

            for (int i = 0; i < PopupString.strings.Count; i++)
            {
                PopupString.strings[i].Update(gameTime);
            }
        }
        #endregion

        #endregion

        #region Input

        /// <summary>
        /// Sends input to each joined player, passing array slot i as PlayerIndex i.
        /// </summary>
        public static void ProcessInput(GameTime gameTime)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i] != null)
                {
                    Players[i].ProcessInput((PlayerIndex)i, gameTime);
                }
            }
        }

        /// <summary>
        /// Copies input states and updates weapons. For a joined player it then handles the shield,
        /// firing, test weapon choice, turret aiming and movement, and finally rebuilds the
        /// sprite's source rectangle from CurrentFrame.
        /// </summary>
        private void ProcessInput(PlayerIndex playerIndex, GameTime gameTime)
        {
            prevKeyState = ControllerManager.keyStateOld;
            prevPadState = ControllerManager.padOldState[(int)playerIndex];

            keyState = ControllerManager.keyState;
            padState = ControllerManager.padState[(int)playerIndex];


            if(GameSetup.StateManager.currentGameMode == GameMode.Arcade)
            {
                // In arcade mode only the selected weapon updates each frame.
                playerEquipment.playerWeapon[arcadeWeaponInt].Update(gameTime);

                if (ControllerManager.yJustPressedAny)
                {
                    arcadeWeaponInt++;
                    // Wraps 3 back to 0, cycling through the four arcade weapons.
                    arcadeWeaponInt = arcadeWeaponInt % 4;
                }
            }
            else
            { 
                // Campaign mode updates every filled slot from 0 to 2.
                for (int i = 0; i < 3; i++)
                {
                    if (playerEquipment.playerWeapon[i] != null)
                    {
                        playerEquipment.playerWeapon[i].Update(gameTime);
                    }
                }
            }
            //check to see whether a player has entered the game yet...
            //if not, all they can do is connect
            if (Players[(int)playerIndex] == null)
            {
                //controller connect
                if (padState.IsButtonDown(Buttons.Start) && prevPadState.IsButtonUp(Buttons.Start))
                {
                    SpawnPlayer(playerIndex);
                }
            }
            else
            {
                //movement...
                //For standard style, this is controlled by the left thumbstick, or directional pad.

                var leftStick = ControllerManager.padState[0].ThumbSticks.Left;
                // Both sticks are read from pad 0 whatever playerIndex is.
                var rightStick = ControllerManager.padState[0].ThumbSticks.Right;


                // A shield can only be raised while energy is above zero; keyboard players use
                // LeftAlt and pad players either shoulder button on player one's pad.
                if (energy > 0)
                {
                    if (ControllerManager.KeyJustPressed(Keys.LeftAlt) && useKeyboard)
                    {
                        ActivateShield();
                    }

                    if (!useKeyboard)
                    {
                        if (ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.LeftShoulder)
                            || ControllerManager.ButtonJustPressed((int)ControllerManager.playerOne, Buttons.RightShoulder))
                        {
                            ActivateShield();
                        }
                    }
                }

                if (shieldActive)
                {
                    // With no shield equipped, arcade mode switches to type 1, so the front shield
                    // art and position are used.
                    if(GameSetup.StateManager.currentGameMode == GameMode.Arcade)
                    {
                        if(playerEquipment.equippedShield == 0)
                        {
                            playerEquipment.equippedShield = 1;
                        }
                    }

                    int shieldModifier = 1;

                    if(playerEquipment.equippedShield == 2)
                    {
                        shieldModifier = 2;
                    }
                    // Type 2 halves the drain: starting from 5 energy, type 1 lasts 5 seconds and
                    // type 2 lasts 10.
                    energy -= (gameTime.ElapsedGameTime.Milliseconds / 1000f) / shieldModifier;

                    // Energy can end slightly below zero, and it must then recharge above zero
                    // before the energy check lets the shield rise again.
                    if (energy <= 0)
                    {
                        shieldActive = false;
                    }
                }
                else
                {
                    if (energy < maxEnergy)
                    {
                        // Recharges at one fifth of the drain rate, so going from empty to 5 takes
                        // 25 seconds.
                        energy += (gameTime.ElapsedGameTime.Milliseconds / 5000f);
                    }
                }



                // Weapon fire...cannot be done outside the alive context
                if (padState.IsButtonDown(Buttons.RightTrigger) || keyState.IsKeyDown(Keys.RightControl) || ControllerManager.KeyHeldDown(Keys.Space))
                {
                    // Fires on every frame that right trigger, right Ctrl or Space is held.
                    FireWeapons(Position);
                }

                if (ControllerManager.KeyJustPressed(Keys.PageUp))
                {
                    // PageUp and PageDown step the test weapon index, using modulo 4.
                    currentTestWeapon += 1;
                    currentTestWeapon = currentTestWeapon % 4;
                }
                if (ControllerManager.KeyJustPressed(Keys.PageDown))
                {
                    currentTestWeapon -= 1;
                    currentTestWeapon = currentTestWeapon % 4;
                }

                int i;

                if(turretsActive)
                {
                    // With no pad connected, IJKL set both turrets' direction, and any held aiming
                    // key turns them and fires their weapons.
                    if (!padState.IsConnected)
                    {
                        useKeyboard = true;

                        for (i = 0; i < 2; i++)
                        {
                            turret[i].Direction = Vector2.Zero;

                            if (keyState.IsKeyDown(Keys.I))
                                turret[i].Direction.Y = -1;
                            if (keyState.IsKeyDown(Keys.K))
                                turret[i].Direction.Y = 1;
                            if (keyState.IsKeyDown(Keys.J))
                                turret[i].Direction.X = -1;
                            if (keyState.IsKeyDown(Keys.L))
                                turret[i].Direction.X = 1;

                            if (turret[i].Direction != Vector2.Zero)
                            {
                                turret[i].RotationRadians = (float)(Math.Atan2(turret[i].Direction.Y, turret[i].Direction.X) - Math.PI);
                                turret[i].weapon.Fire(turret[i].Position);
                            }

                            // Keyboard aiming shows the whole turret texture, while stick aiming
                            // below uses the current frame cell.
                            turret[i].Source = new Rectangle(0, 0,
                             turret[i].texture.Width,
                             turret[i].texture.Height);
                        }
                    }

                    // Stick Y is positive when pushed up but screen Y grows downward, so Y is
                    // flipped. This runs after the keyboard block and replaces turret 0's keyboard
                    // direction.
                    turret[0].Direction = rightStick * new Vector2(1, -1);

   
                    if (turret[0].Direction != Vector2.Zero)
                    {
                        // Both turrets take turret 0's angle, for example a stick pushed right
                        // gives direction (1, 0), Atan2 0 and a rotation of -π.
                        turret[0].RotationRadians = turret[1].RotationRadians = (float)(Math.Atan2(turret[0].Direction.Y, turret[0].Direction.X) - Math.PI);
                        turret[0].Source = turret[1].Source = new Rectangle((int)(turret[0].CurrentFrame.X * turret[0].FrameSize.X),
                        (int)(turret[0].CurrentFrame.Y * turret[0].FrameSize.Y),
                        (int)turret[0].FrameSize.X,
                        (int)turret[0].FrameSize.Y);

                        float rightStickLength = rightStick.Length();
                        rightStick = VectorMath.Normalize(rightStick);


                        // The turrets fire only when the stick is pushed further than 0.01.
                        if (rightStickLength > .01)
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                turret[j].Fire();
                            }
                        }
                    }
                }


                // Only style1 moves the ship; style2 and style3 do nothing.
                switch(controlStyle)
                {
                    case ControlStyle.style1:
                    // movement directly to the analog line
                    if (!padState.IsConnected)
                    {
                        useKeyboard = true;   

                        Direction = Vector2.Zero;
                        // Keyboard moves stop a half-sprite from the edge.
                        if (keyState.IsKeyDown(Keys.Up) && Position.Y + -Speed.Y > Height / 2f)
                            Position.Y += -Speed.Y;
                        // A step is taken only if the new position stays more than half the
                        // sprite's height or width inside the screen, and otherwise it is skipped
                        // whole rather than clamped. For example, with height 100, Speed 10 and Y
                        // at 58, moving up to 48 fails the 48 > 50 test, so the ship stays at 58.
                        if (keyState.IsKeyDown(Keys.Down) && Position.Y + Speed.Y < Config.screenRectangle.Height - Height / 2f)
                            Position.Y += Speed.Y;

                        if (keyState.IsKeyDown(Keys.Left))
                        {
                            if (Position.X + -Speed.X > Width / 2f)
                                Position.X += -Speed.X;
                            CurrentFrame = allFramesList[0];

                        }
                        if (keyState.IsKeyDown(Keys.Right))
                        {
                            if (Position.X + Speed.X < Config.screenRectangle.Width - Width / 2f)
                                Position.X += Speed.X;

                            CurrentFrame = allFramesList[2];
                        }

                        // Uses player one's left and right flags: with neither or both pressed the
                        // ship shows the level frame.
                        if ((!ControllerManager.rightPressed1 && !ControllerManager.leftPressed1) || (ControllerManager.rightPressed1 && ControllerManager.leftPressed1))
                        {
                            CurrentFrame = allFramesList[1];
                        }


                        // The keyboard path always faces the ship up, giving Atan2(-1, 0) - π =
                        // -3π/2.
                        facingDirection = new Vector2(0, -1);
                        Direction = facingDirection;
                        RotationRadians = (float)(Math.Atan2(Direction.Y, Direction.X) - Math.PI);
                        Direction = VectorMath.Normalize(Direction);


                        // Caps speed at maxVelocity, for example a velocity of length 10 is scaled
                        // down to length 7 in the same direction.
                        if (Velocity.Length() > maxVelocity)
                        {
                            Velocity = VectorMath.Normalize(Velocity);
                            Velocity *= maxVelocity;
                        }
                    }
                    else
                    {
                        useKeyboard = false;


						if (leftStick != Vector2.Zero)
						{
							thrusting = true;
						}
						else
						{
							thrusting = false;
						}


						Direction = new Vector2(0, -1);
                        // Set directly to π/2, which is the same angle as the keyboard path's
                        // -3π/2.
                        RotationRadians = (float)(Math.PI / 2);

                        // Banking uses a 0.2 dead zone, wider than the 0.01 movement threshold, so
                        // small stick drift moves the ship without tilting it.
                        if (ControllerManager.padState[0].ThumbSticks.Left.X < -0.2f)
                        {
                            CurrentFrame = allFramesList[0];
                        }
                        else if (ControllerManager.padState[0].ThumbSticks.Left.X > 0.2f)
                        {

                            CurrentFrame = allFramesList[2];
                        }
                        else
                        {
                            CurrentFrame = allFramesList[1];
                        }


                        if (ControllerManager.padState[0].ThumbSticks.Left != Vector2.Zero)
                        {
                            // Stick up is positive, so Position.Y falls by Speed times the
                            // deflection, for example Speed 10 and stick Y 0.5 move the ship 5
                            // pixels up. The half-sprite edge test matches the keyboard path.
                            if (leftStick.Y >= 0.01f || ControllerManager.upPressedAny)
                            {
                                if (Position.Y - Speed.Y * leftStick.Y > Height / 2f)
                                    Position.Y -= Speed.Y * leftStick.Y;
                            }
                            else if (leftStick.Y <= -0.01f || ControllerManager.downPressedAny)
                            {
                                if (Position.Y - Speed.Y * leftStick.Y < Config.screenRectangle.Height - Height / 2f)
                                    Position.Y -= Speed.Y * leftStick.Y;
                            }

                            // Horizontal steps scale by the stick the same way, for example Speed
                            // 10 and stick X -0.3 move the ship 3 pixels left.
                            if (leftStick.X < -0.01f || ControllerManager.leftPressedAny)
                            {
                                if (Position.X + Speed.X * leftStick.X > Width / 2f)
                                    Position.X += Speed.X * leftStick.X;
                                
                            }
                            else if (leftStick.X > 0.01f || ControllerManager.rightPressedAny)
                            {
                                if (Position.X + Speed.X * leftStick.X < Config.screenRectangle.Width - Width / 2f)
                                    Position.X += Speed.X * leftStick.X;
                              
                            }

                        }



                    }
                    break;

                    case ControlStyle.style2:
                    break;
                    case ControlStyle.style3:
                    break;

                }


                // Picks the grid cell for CurrentFrame, for example frame (2, 0) with 64-pixel
                // frames starts at x 128.
                Source = new Rectangle((int)(CurrentFrame.X * FrameSize.X),
                (int)(CurrentFrame.Y * FrameSize.Y),
                (int)FrameSize.X,
                (int)FrameSize.Y);




            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Turrets are drawn before the HUD and ship, and the shield last so it lies on top. Shield
        /// types 0 and 1 are tinted white and type 2 blue.
        /// </summary>
        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            if (turretsActive)
            {
                turret[0].Draw(spriteBatch);
                turret[1].Draw(spriteBatch);
            }

            DrawGUIs(spriteBatch);


            base.Draw(spriteBatch);

            if (shieldActive)
            {
                if(playerEquipment.equippedShield == 0)
                {
                    shield.Tint = Color.White;
                }
                else if(playerEquipment.equippedShield == 1)
                {
                    shield.Tint = Color.White;
                }
                else if(playerEquipment.equippedShield == 2)
                {
                    shield.Tint = Color.Blue;
                }

                shield.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Resets HUD tints and fixed positions every frame, then draws the bars, money in campaign
        /// or score otherwise, popup strings, the campaign coin icon, and one icon per bomb and per
        /// life.
        /// </summary>
        private void DrawGUIs(CustomSpriteBatch spriteBatch)
        {
            healthBarHolder.Scale.X = 1;
            healthBarHolder.Tint = Color.White;
            healthBar.Tint = Color.Gray;
            energyBar.Tint = Color.LightGray;


            // The float casts keep the ratio fractional, for example 25 of 50 health draws a
            // half-width bar.
            healthBar.Scale.X = (float)health / (float)maxHealth;

            healthBarHolder.Position = new Vector2(150, 650);
            healthBar.Position = new Vector2(150, 642);
            energyBar.Position = new Vector2(150,662);


            healthBar.Draw(spriteBatch);
            energyBar.Draw(spriteBatch);
            healthBarHolder.Draw(spriteBatch);


            // Subtracting the measured width makes numbers of any length end at x 1250.
            Vector2 stringPosition = new Vector2(1250 -
            (int)(Fonts.kootenLarge.MeasureString(money.ToString()).X
            )
            , 30);
            if(GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                spriteBatch.DrawString(Fonts.kootenLarge, (money.ToString()), (stringPosition), ColorHelper.HalfAlpha);
            }
            else
            {
                spriteBatch.DrawString(Fonts.kootenLarge, (score.ToString()), (stringPosition), ColorHelper.HalfAlpha);
            }
            
            for (int i = 0; i < PopupString.strings.Count; i++)
            {
                PopupString.strings[i].Draw(spriteBatch);
                // Each popup is moved after it is drawn, so a new position shows on the next
                // frame; entry 0 sits 50 pixels below the number and each later one 50 further
                // down.
                PopupString.strings[i].position = new Vector2(stringPosition.X, stringPosition.Y + (50 * (i + 1)));
            }

            if (GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                coinIcon.Scale = new Vector2(1.5f);
                coinIcon.Position = new Vector2(stringPosition.X - 30,stringPosition.Y + 20);
                coinIcon.Tint = ColorHelper.HalfAlpha;
                coinIcon.Draw(spriteBatch);
            }


            // Icons are spaced 30 pixels apart, with bombs starting at x 160 and lives at x 50;
            // for example 3 lives draw at 50, 80 and 110.
            for (int i = 0; i < bombCount; i++)
            {
                spriteBatch.Draw(ContentLoader.bombIcon,
                    new Rectangle(160 + (i * 30), 675, 35, 35), ColorHelper.HalfAlpha);

            }

            for (int i = 0; i < lives; i++)
            {
                spriteBatch.Draw(ContentLoader.planeIcon,
                    new Rectangle(50 + (i * 30), 675, 35, 35), ColorHelper.HalfAlpha);

            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// The shield turns on only when a shield type other than 0 is equipped, except in arcade
        /// mode, where ProcessInput then swaps type 0 for type 1.
        /// </summary>
        public void ActivateShield()
        {
            if(playerEquipment.equippedShield != 0 || GameSetup.StateManager.currentGameMode == GameMode.Arcade)
            {
                shieldActive = true;
            }
        }

        /// <summary>
        /// Queries the pad directly through GamePad.GetState instead of ControllerManager's cached
        /// states, and reports whether the button is down right now.
        /// </summary>
        public static bool PressedButton(PlayerIndex playerIndex, Buttons button)
        {
            if (GamePad.GetState(playerIndex).IsButtonDown(button))
            {
                return true;

            }
            return false;
        }


        /// <summary>
        /// Must run before SpawnPlayer or ProcessInput, which index Players. The entries added to
        /// PlayerList are null because the array was just created, and later spawns are stored in
        /// Players only.
        /// </summary>
        public static void Load()
        {
            Players = new Player[4];

            PlayerList.Add(Players[0]);
            PlayerList.Add(Players[1]);
            PlayerList.Add(Players[2]);
            PlayerList.Add(Players[3]);


        }

        private static bool healthBarsSetup = false;

        /// <summary>
        /// The first line forces every call onto slot 0. The Player is created only if that slot is
        /// empty, but the HUD sprites are rebuilt, and playerIndex and Alive set, on every call.
        /// </summary>
        public static void SpawnPlayer(PlayerIndex playerIndex)
        {
            // Don't allow any of the controllers to join, checks to see the controller join index
            //USED BY KEYBOARDS AS WELL
            playerIndex = 0;  
            if (Players[(int)playerIndex] == null)
            {
                if (ship[(int)playerIndex] == null)
                {
                    ship[(int)playerIndex] = ContentLoader.ship[(int)playerIndex];
                }
                // Spawns at y 400 and x 200 plus 250 per index; the frame width is a third of the
                // texture width, matching the three frames used for left, level and right.
                Players[(int)playerIndex] = new Player(ship[(int)playerIndex], new Vector2(200 + ((int)playerIndex * 250), 400), new Vector2(ship[(int)playerIndex].Width / 3, ship[(int)playerIndex].Height));
                // Keeps the starting position as the player's spawn point.
                Players[(int)playerIndex].spawnPoint = Players[(int)playerIndex].Position;
            }

            InitializeGuis(playerIndex);

            Players[(int)playerIndex].playerIndex = playerIndex;
            Players[(int)playerIndex].Alive = true;


        }

        /// <summary>
        /// Arcade mode fires only the selected weapon, while campaign fires every filled slot from
        /// 0 to 2. In both modes the turrets fire here only during keyboard play, since with a pad
        /// the right stick fires them.
        /// </summary>
        public void FireWeapons(Vector2 pos)
        {
            if(GameSetup.StateManager.currentGameMode == GameMode.Arcade)
            {
                playerEquipment.playerWeapon[arcadeWeaponInt].Fire(Position);
                if (useKeyboard && turretsActive)
                {
                    turret[0].Fire();
                    turret[1].Fire();
                }
            }
            if(GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (playerEquipment.playerWeapon[i] != null)
                    {
                        // A weapon with this exact name spins up: while fire is still held,
                        // rateOfFire grows by 0.06 per call until it reaches 6, and it drops back
                        // to 2 on release. Starting from 2, about 67 held frames reach 6.
                        if (playerEquipment.playerWeapon[i].name == "Campaing Gatling Gun")
                        {
                            if (ControllerManager.KeyStillHeld(Keys.Space) || ControllerManager.ButtonStillHeld(Buttons.A) || ControllerManager.ButtonStillHeld(Buttons.RightTrigger))
                            {
                                if (playerEquipment.playerWeapon[i].rateOfFire < 6)
                                {
                                    playerEquipment.playerWeapon[i].rateOfFire += .06f;
                                }

                            }
                            else
                            {
                                playerEquipment.playerWeapon[i].rateOfFire = 2f;
                            }
                        }
                        playerEquipment.playerWeapon[i].Fire(Position);
                    }
                }

                if (useKeyboard && turretsActive)
                {
                    turret[0].Fire();
                    turret[1].Fire();
                }
            }

        }

        /// <summary>
        /// Campaign mode reloads save data and reapplies equipment, which also sets health to the
        /// ship's cap, while arcade mode resets weapon levels. Both then refill health and energy,
        /// level the ship frame and refresh the HUD bar scales with an empty GameTime, so the HUD
        /// sprites must already exist.
        /// </summary>
        public void ResetPlayer()
        {
            if (GameSetup.StateManager.currentGameMode == GameMode.Campaign)
            {
                playerData = Allure.XmlClasses.SaveLoadXML.GetPlayerSaveDataStruct();

                ReassignWeapons();
            }
            else
            {
                weaponLevel = new int[] { 1, 1, 1, 1 };
            }

            health = maxHealth;
            energy = maxEnergy;
            CurrentFrame = allFramesList[1];

            UpdateGUIs(new GameTime());
        }

        #endregion
    }
}
