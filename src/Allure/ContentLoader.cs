/*
 * Loads the game's textures and shader effects through an XNA ContentManager into static fields,
 * so other code can read them without holding a loader instance. Each public Load method fills one
 * group of fields, and most of them go through ContentLoad, which also sets each texture's Name to
 * the last segment of its path. LoadPlayerStuff ends by calling LoadProjectiles, and
 * LoadMapEditorAssets ends by calling LoadEnemies, so each of those pairs arrives together. A
 * field stays null until the method that loads it has run, so callers must run the right loader
 * before drawing from its fields. ButtonRectangle stands apart from loading: it maps a gamepad
 * button to a fixed rectangle on a strip 188 pixels tall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace Allure
{
    /// <summary>
    /// Every member except the empty constructor is static, so the loaded assets act as
    /// process-wide state shared by anything in the assembly; calling a loader again overwrites the
    /// fields with whatever the ContentManager returns.
    /// </summary>
    internal class ContentLoader
    {
        // Settings for the game
        public static FileStream settings;

        /// <summary>
        /// Filled by LoadMapEditorAssets with ten entries in a fixed order: indices 0 to 7 are the
        /// eight enemy sheets, 8 is the MapEditorButtons texture and 9 is the debris sheet. Each
        /// call replaces the list rather than appending to it.
        /// </summary>
        public static List<Texture2D> MapEditorEnemySheets;
        public static List<Texture2D> enemies;
        
        //GUI Elements
        public static Texture2D nullTexture, mapEditorButtons, MapEditorEnemySheet1, MapEditorEnemySheet2, MapEditorEnemySheet3, MapEditorEnemySheet4, MapEditorBackgroundSpriteSheet, MapEditorEnemySheet5, MapEditorEnemySheet6, MapEditorEnemySheet7, MapEditorEnemySheet8, MapEditorDebrisSheet, xboxButtons, mainMenuBG, shopScreenBG, loadingScreen, buttonInfoScreen;
        //Projectiles
        public static Texture2D pMissile, pCannonBall, pCannonBall2, pLaser1, pLaser2, pBullet1, pBullet2, pBullet3, pBullet4,
            eRocket, eBullet1, eBullet2, eBullet3, eBullet4, eLaser1, eLaser2;
        // Player Stuff
        public static Texture2D[] ship = new Texture2D[5];
        /// <summary>
        /// Set in LoadPlayerStuff; bombIcon is loaded from the same asset path as explosion, so
        /// both names point at one cached texture.
        /// </summary>
        public static Texture2D shipShield, frontShield, barHolder, energyBar, healthBar, shipExplode, bombIcon, planeIcon;
        //Parallax
        public static Texture2D parallaxStars, parallaxStars2;
        /// <summary>
        /// Built by LoadBackgrounds as 20 textures alternating in pairs: even index 2i holds
        /// Nebula000i and odd index 2i+1 holds NebulaUnHazy000i.
        /// </summary>
        public static List<Texture2D> nebuleas;
        public static Texture2D explosionSheet, explosion;
        //Enemies
        public static Texture2D cannonTank, cannonTank2, cannonTank3, cannonTank4, cannon, cannon2, cannon3, cannon4, doubleTank, doubleTank2, doubleTank3, doubleTank4,
doubleTurret, doubleTurret2, doubleTurret3, doubleTurret4, laserTank, laserTank2, laserTurret, laserTurret2, megas, megas2, megas3, megas4, riffleTank,
riffleTank2, riffleTurret, riffleTurret2, rocketTank, rocketTank2, rocketTurret, rocketTurret2, scyde, scyde2, scyde3, scyde4, striker, striker2, thopter, thopter2,
thopter3, thopter4, valkyre, valkyre2, valkyre3, valkyre4, weaver, weaver2, weaver3, weaver4, wrath, wrath2, luka1, luka2, luka3, luka4, loka1, loka2, loka3, loka4,
            spaceStation, spaceStationRing, tankBoss, tankBossTurret, shipBoss, spinBoss, strikeTankBoss,
            dragonShipEnemyBoss, lukaBoss, tankBoss2, strikeJetBoss;

        public static Texture2D coin;
        public static Texture2D redPowerup, bluePowerup, yellowPowerup, greenPowerup;
        /// <summary>
        /// Loaded with Content.Load&lt;Effect&gt; directly, so unlike the textures their Name is
        /// not set by ContentLoad.
        /// </summary>
        public static Effect BloomCombine, BloomExtract, GaussianBlur;
        public static Texture2D playerDialogSheet;

        #region Content Loading Methods
        /// <summary>
        /// Loads the menu backgrounds and the gamepad button strip. mainMenuBG and loadingScreen
        /// use the same asset path, so the ContentManager cache gives both fields the same texture
        /// object.
        /// </summary>
        public static void LoadMenuItems(ContentManager Content)
        {
            nullTexture = ContentLoad(Content, "1x1");
            mainMenuBG = ContentLoad(Content, "MainMenu//SplashScreen");
            shopScreenBG = ContentLoad(Content, "MainMenu//ShopScreen");
            // Bypasses ContentLoad, so no "./" prefix is added and this texture's Name is not
            // assigned here.
            xboxButtons = Content.Load<Texture2D>("Sprites//GUIs//xboxButtons");
            loadingScreen = ContentLoad(Content, "MainMenu//SplashScreen");
            buttonInfoScreen = ContentLoad(Content, "MainMenu//ButtonInfoScreen");
        }
        /// <summary>
        /// Each call creates a new nebula list. With i from 0 to 9 the names run "Nebula0000" to
        /// "Nebula0009", because the single digit is appended to "000"; a tenth asset would need a
        /// different format.
        /// </summary>
        public static void LoadBackgrounds(ContentManager Content)
        {
            parallaxStars = ContentLoad(Content, "Sprites/Level/Backgrounds/ParallaxStars");
            parallaxStars2 = ContentLoad(Content, "Sprites/Level/Backgrounds/ParallaxStars2");
            nebuleas = new List<Texture2D>();
            for (int i = 0; i < 10; i++)
            {
                nebuleas.Add(ContentLoad(Content, "Sprites/Level/nebs2/Nebula000" + i));
                nebuleas.Add(ContentLoad(Content, "Sprites/Level/nebs2/NebulaUnHazy000" + i));
            }
        }
        /// <summary>
        /// Loads the explosion textures and the three bloom shaders; the shaders are only loaded
        /// here, and nothing in this class applies or configures them.
        /// </summary>
        public static void LoadEffects(ContentManager Content)
        {
            explosionSheet = ContentLoad(Content, "Sprites/Effects/Explosions");
            explosion = ContentLoad(Content, "Sprites//Effects//Explosion");
            BloomCombine = Content.Load<Effect>("Effects//BloomCombine");
            BloomExtract = Content.Load<Effect>("Effects//BloomExtract");
            GaussianBlur = Content.Load<Effect>("Effects//GaussianBlur");
        }
        /// <summary>
        /// Each powerup colour has its own asset; afterwards each texture's Name is the file part,
        /// for example "redPowerup".
        /// </summary>
        public static void LoadPowerups(ContentManager Content)
        {
            redPowerup = ContentLoad(Content, "Sprites//Powerups//redPowerup");
            bluePowerup = ContentLoad(Content, "Sprites//Powerups//bluePowerup");
            yellowPowerup = ContentLoad(Content, "Sprites//Powerups//yellowPowerup");
            greenPowerup = ContentLoad(Content, "Sprites//Powerups//greenPowerup");
        }
        /// <summary>
        /// Several fields share an asset path: pCannonBall, pCannonBall2, pBullet1 and pBullet3 all
        /// load bullet1, pBullet2 and pBullet4 load bullet2, and eBullet3 and eBullet4 load
        /// redbullet2. Because the ContentManager caches by asset name, each group ends up holding
        /// one shared Texture2D.
        /// </summary>
        public static void LoadProjectiles(ContentManager Content)
        {
            // Projectiles
            pMissile = ContentLoad(Content, "Sprites//Projectiles//missle");
            eRocket = ContentLoad(Content, "Sprites//Projectiles//rocket");

            pCannonBall = ContentLoad(Content, "Sprites//Projectiles//bullet1");
            pCannonBall2 = ContentLoad(Content, "Sprites//Projectiles//bullet1");

            pLaser1 = ContentLoad(Content, "Sprites//Projectiles//laser1");
            pLaser2 = ContentLoad(Content, "Sprites//Projectiles//laser2");
            eLaser1 = ContentLoad(Content, "Sprites//Projectiles//redlaser1");
            eLaser2 = ContentLoad(Content, "Sprites//Projectiles//redlaser2");

            pBullet1 = ContentLoad(Content, "Sprites//Projectiles//bullet1");
            pBullet2 = ContentLoad(Content, "Sprites//Projectiles//bullet2");
            pBullet3 = ContentLoad(Content, "Sprites//Projectiles//bullet1");
            pBullet4 = ContentLoad(Content, "Sprites//Projectiles//bullet2");

            eBullet1 = ContentLoad(Content, "Sprites//Projectiles//redbullet");
           eBullet2 = ContentLoad(Content, "Sprites//Projectiles//redbullet1");
            eBullet3 = ContentLoad(Content, "Sprites//Projectiles//redbullet2");
            eBullet4 = ContentLoad(Content, "Sprites//Projectiles//redbullet2");

        }
        /// <summary>
        /// Loads the shields, HUD bars, the five ship textures, icons, the dialog sheet and the
        /// coin sheet, then calls LoadProjectiles. Calling this alone is therefore enough to get
        /// both the player and the projectile textures.
        /// </summary>
        public static void LoadPlayerStuff(ContentManager Content)
        {
            shipShield = ContentLoad(Content, "Sprites//PlayerItems//sheild");
            frontShield = ContentLoad(Content, "Sprites//PlayerItems//shieldFront");
            healthBar = ContentLoad(Content, "Sprites//GUIs//health Bar");
            energyBar = ContentLoad(Content, "Sprites//GUIs//energy Bar");
            barHolder = ContentLoad(Content, "Sprites//GUIs//health");
            shipExplode = ContentLoad(Content, "Sprites//PlayerItems//shipExplode");

            // The ship array has exactly five slots, and indices 0 to 4 are filled in order from
            // MainShip and MainShip1 through MainShip4.
            ship[0] = ContentLoad(Content, "Sprites//PlayerItems//MainShip");
            ship[1] = ContentLoad(Content, "Sprites//PlayerItems//MainShip1");
            ship[2] = ContentLoad(Content, "Sprites//PlayerItems//MainShip2");
            ship[3] = ContentLoad(Content, "Sprites//PlayerItems//MainShip3");
            ship[4] = ContentLoad(Content, "Sprites//PlayerItems//MainShip4");

            bombIcon = ContentLoad(Content, "Sprites//Effects//Explosion");
            planeIcon = ContentLoad(Content, "Sprites//PlayerItems//p1 plane icon");

            // Although it sits under a Videos folder, it is loaded as a Texture2D like the other
            // assets.
            playerDialogSheet = ContentLoad(Content, "Videos//AlienHeroSheet");

            coin = ContentLoad(Content, "Sprites//Powerups//coin sprite sheet");
            LoadProjectiles(Content);
        }
        /// <summary>
        /// Fills the editor sheet list in a fixed index order and then calls LoadEnemies, so the
        /// editor also has every enemy and boss texture available. The assignment inside each Add
        /// call sets the named field and adds the same texture to the list in one step.
        /// </summary>
        public static void LoadMapEditorAssets(ContentManager Content)
        {
            MapEditorEnemySheets = new List<Texture2D>();
            MapEditorEnemySheets.Add(MapEditorEnemySheet1 = ContentLoad(Content, "MapEditor//MapEditorEnemySheet1"));
            MapEditorEnemySheets.Add( MapEditorEnemySheet2 = ContentLoad(Content, "MapEditor//MapEditorEnemySheet2"));
            MapEditorEnemySheets.Add(MapEditorEnemySheet3 = ContentLoad(Content, "MapEditor//MapEditorSheet3"));
            MapEditorEnemySheets.Add(MapEditorEnemySheet4 = ContentLoad(Content, "MapEditor//MapEditorSheet4"));
            MapEditorEnemySheets.Add(MapEditorEnemySheet5 = ContentLoad(Content, "MapEditor//MapEditorSheet5"));
            MapEditorEnemySheets.Add( MapEditorEnemySheet6 = ContentLoad(Content, "MapEditor//EnemyEditor6"));
            MapEditorEnemySheets.Add(MapEditorEnemySheet7 = ContentLoad(Content, "MapEditor//MapEditorEnemySheet7"));
            MapEditorEnemySheets.Add(MapEditorEnemySheet8 = ContentLoad(Content, "MapEditor//MapEditorEnemySheet8"));
            // Uses the same asset path as mapEditorButtons on the next lines, so list index 8,
            // MapEditorBackgroundSpriteSheet and mapEditorButtons all refer to one cached texture.
            MapEditorEnemySheets.Add(MapEditorBackgroundSpriteSheet = ContentLoad(Content, "MapEditor//MapEditorButtons"));
            MapEditorEnemySheets.Add(MapEditorDebrisSheet = ContentLoad(Content, "MapEditor//MapEditorDebrisSheet"));
            mapEditorButtons = ContentLoad(Content, "MapEditor//MapEditorButtons");
            LoadEnemies(Content);
        }
        #endregion

        /// <summary>
        /// Loads the enemy textures, most in groups of two or four numbered variants, and then the
        /// boss textures from the Bosses subfolder. LoadMapEditorAssets calls it, and it can also
        /// be called on its own.
        /// </summary>
        public static void LoadEnemies(ContentManager Content)
        {
            // Enemies
            cannonTank = ContentLoad(Content, "Sprites//Enemies//cannonTank");
            cannonTank2 = ContentLoad(Content, "Sprites//Enemies//cannonTank2");
            cannonTank3 = ContentLoad(Content, "Sprites//Enemies//cannonTank3");
            cannonTank4 = ContentLoad(Content, "Sprites//Enemies//cannonTank4");

            cannon = ContentLoad(Content, "Sprites//Enemies//cannon");
            cannon2 = ContentLoad(Content, "Sprites//Enemies//cannon2");
            cannon3 = ContentLoad(Content, "Sprites//Enemies//cannon3");
            cannon4 = ContentLoad(Content, "Sprites//Enemies//cannon4");

            doubleTank = ContentLoad(Content, "Sprites//Enemies//doubleTank");
            doubleTank2 = ContentLoad(Content, "Sprites//Enemies//doubleTank2");
            doubleTank3 = ContentLoad(Content, "Sprites//Enemies//doubleTank3");
            doubleTank4 = ContentLoad(Content, "Sprites//Enemies//doubleTank4");

            doubleTurret = ContentLoad(Content, "Sprites//Enemies//doubleTurret");
            doubleTurret2 = ContentLoad(Content, "Sprites//Enemies//doubleTurret2");
            doubleTurret3 = ContentLoad(Content, "Sprites//Enemies//doubleTurret3");
            doubleTurret4 = ContentLoad(Content, "Sprites//Enemies//doubleTurret4");

            laserTank = ContentLoad(Content, "Sprites//Enemies//laserTank");
            laserTank2 = ContentLoad(Content, "Sprites//Enemies//laserTank2");

            laserTurret = ContentLoad(Content, "Sprites//Enemies//laserTurret");
            laserTurret2 = ContentLoad(Content, "Sprites//Enemies//laserTurret2");

            megas = ContentLoad(Content, "Sprites//Enemies//megas");
            megas2 = ContentLoad(Content, "Sprites//Enemies//megas2");
            megas3 = ContentLoad(Content, "Sprites//Enemies//megas3");
            megas4 = ContentLoad(Content, "Sprites//Enemies//megas4");

            riffleTank = ContentLoad(Content, "Sprites//Enemies//riffleTank");
            riffleTank2 = ContentLoad(Content, "Sprites//Enemies//riffleTank2");

            riffleTurret = ContentLoad(Content, "Sprites//Enemies//riffleTurret");
            riffleTurret2 = ContentLoad(Content, "Sprites//Enemies//riffleTurret2");

            rocketTank = ContentLoad(Content, "Sprites//Enemies//rocketTank");
            rocketTank2 = ContentLoad(Content, "Sprites//Enemies//rocketTank2");

            rocketTurret = ContentLoad(Content, "Sprites//Enemies//rocketTurret");
            rocketTurret2 = ContentLoad(Content, "Sprites//Enemies//rocketTurret2");

            scyde = ContentLoad(Content, "Sprites//Enemies//scydeFighter");
            scyde2 = ContentLoad(Content, "Sprites//Enemies//scydeFighter2");
            scyde3 = ContentLoad(Content, "Sprites//Enemies//scydeFighter3");
            scyde4 = ContentLoad(Content, "Sprites//Enemies//scydeFighter4");

            striker = ContentLoad(Content, "Sprites//Enemies//StrikerTopSmall");
            striker2 = ContentLoad(Content, "Sprites//Enemies//StrikerTopSmallRed");

            thopter = ContentLoad(Content, "Sprites//Enemies//Thopter");
            thopter2 = ContentLoad(Content, "Sprites//Enemies//Thopter2");
            thopter3 = ContentLoad(Content, "Sprites//Enemies//Thopter3");
            thopter4 = ContentLoad(Content, "Sprites//Enemies//Thopter4");

            valkyre = ContentLoad(Content, "Sprites//Enemies//valkyre");
            valkyre2 = ContentLoad(Content, "Sprites//Enemies//valkyre2");
            valkyre3 = ContentLoad(Content, "Sprites//Enemies//valkyre3");
            valkyre4 = ContentLoad(Content, "Sprites//Enemies//valkyre4");

            weaver = ContentLoad(Content, "Sprites//Enemies//weaver");
            weaver2 = ContentLoad(Content, "Sprites//Enemies//weaver2");
            weaver3 = ContentLoad(Content, "Sprites//Enemies//weaver3");
            weaver4 = ContentLoad(Content, "Sprites//Enemies//weaver4");

            wrath = ContentLoad(Content, "Sprites//Enemies//wrath");
            wrath2 = ContentLoad(Content, "Sprites//Enemies//wrath2");

            luka1 = ContentLoad(Content, "Sprites//Enemies//luka1");
            luka2 = ContentLoad(Content, "Sprites//Enemies//luka2");
            luka3 = ContentLoad(Content, "Sprites//Enemies//luka3");
            luka4 = ContentLoad(Content, "Sprites//Enemies//luka4");

            loka1 = ContentLoad(Content, "Sprites//Enemies//loka1");
            loka2 = ContentLoad(Content, "Sprites//Enemies//loka2");
            loka3 = ContentLoad(Content, "Sprites//Enemies//loka3");
            loka4 = ContentLoad(Content, "Sprites//Enemies//loka4");

            //Bosses
            spaceStation = ContentLoad(Content, "Sprites//Enemies//Bosses//Station Core Glow");
            spaceStationRing = ContentLoad(Content, "Sprites//Enemies//Bosses//Station Ring Glow");

            tankBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//Tank Boss");
            tankBossTurret= ContentLoad(Content, "Sprites//Enemies//Bosses//Tank Boss Turret");
            shipBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//Ship Boss");
            spinBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//Spin Boss");

            strikeTankBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//StrikeTankBoss");
            dragonShipEnemyBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//DragonShipEnemyBoss");
            lukaBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//LukaBoss");
            tankBoss2 = ContentLoad(Content, "Sprites//Enemies//Bosses//Tank Boss2");
            strikeJetBoss = ContentLoad(Content, "Sprites//Enemies//Bosses//StrikeJetBoss2");
        }

        /// <summary>
        /// Every texture load except xboxButtons goes through here. The Name comes from splitting
        /// on '/'. For example, "Sprites//Projectiles//missle" splits into "Sprites", "",
        /// "Projectiles", "", "missle", and the last part is "missle". A path with no slash, such
        /// as "1x1", keeps the whole string as its Name.
        /// </summary>
        private static Texture2D ContentLoad(ContentManager Content, string filepath)
        {
            string[] pathParts = filepath.Split('/');
            // The asset name is relative to the ContentManager's root directory. If the asset is
            // missing, Load throws, and the exception passes up through every caller because
            // nothing here catches it.
            Texture2D texture = Content.Load<Texture2D>("./" + filepath);
            // Count() from LINQ gives the array length here. A path that ends in '/' would produce
            // an empty Name, because the last split part is empty.
            texture.Name = pathParts[pathParts.Count() - 1];
            return texture;
        }
        /// <summary>
        /// Returns the source rectangle for a gamepad button on one horizontal strip 188 pixels
        /// tall. The regions sit side by side: each X equals the previous X plus its width, for
        /// example 339 + 151 = 490 for Back and 490 + 83 = 573 for BigButton. The strip ends at
        /// 1511 + 218 = 1729 pixels.
        /// </summary>
        public static Rectangle ButtonRectangle(Buttons button)
        {
            // The dictionary is rebuilt on every call, so nothing is kept between calls and each
            // lookup first pays for the seventeen Add calls.
            Dictionary<Buttons, Rectangle> buttonAreas = new Dictionary<Buttons, Rectangle>();
            buttonAreas.Add(Buttons.LeftStick, new Rectangle(0, 0, 153, 188));
            // All four D-pad directions map to the same region from 153 to 339, so any D-pad
            // button draws the same image.
            buttonAreas.Add(Buttons.DPadDown, new Rectangle(153, 0, 186, 188));
            buttonAreas.Add(Buttons.DPadUp, new Rectangle(153, 0, 186, 188));
            buttonAreas.Add(Buttons.DPadLeft, new Rectangle(153, 0, 186, 188));
            buttonAreas.Add(Buttons.DPadRight, new Rectangle(153, 0, 186, 188));
            buttonAreas.Add(Buttons.RightStick, new Rectangle(339, 0, 151, 188));
            buttonAreas.Add(Buttons.Back, new Rectangle(490, 0, 83, 188));
            buttonAreas.Add(Buttons.BigButton, new Rectangle(573, 0, 138, 188));
            buttonAreas.Add(Buttons.Start, new Rectangle(711, 0, 86, 188));
            buttonAreas.Add(Buttons.X, new Rectangle(797, 0, 80, 188));
            buttonAreas.Add(Buttons.A, new Rectangle(877, 0, 80, 188));
            buttonAreas.Add(Buttons.Y, new Rectangle(957, 0, 80, 188));
            buttonAreas.Add(Buttons.B, new Rectangle(1037, 0, 80, 188));
            buttonAreas.Add(Buttons.RightShoulder, new Rectangle(1117, 0, 218, 188));
            buttonAreas.Add(Buttons.RightTrigger, new Rectangle(1335, 0, 88, 188));
            buttonAreas.Add(Buttons.LeftTrigger, new Rectangle(1423, 0, 88, 188));
            buttonAreas.Add(Buttons.LeftShoulder, new Rectangle(1511, 0, 218, 188));

            // A button that has no entry, such as LeftThumbstickUp, makes the indexer throw
            // KeyNotFoundException rather than return an empty rectangle.
            return buttonAreas[button];

        }

        /// <summary>
        /// The constructor does nothing because all of the class's state lives in static fields.
        /// </summary>
        public ContentLoader() {}
    }
}
