/*
 * Holds a test level that builds a 10x10 grid of background sprites when it is constructed. It
 * then offers separate update and draw passes for players, enemies and particle explosions. Each
 * pass walks a shared static list (Player.Players, Enemy.Enemies or ParticleEngine.explosionList)
 * by index, so the caller decides which passes run each frame and in what order. Controller A and
 * B presses spawn explosions at a fixed point, and the P key loads and spawns a player.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Allure.ParticleEngine;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using GameSetup;


namespace Allure
{
    class TestLevel
    {
        /// <summary>
        /// Fixed screen position where every explosion spawned in UpdateExplosion starts.
        /// </summary>
        Vector2 center = new Vector2(640, 360);

        /// <summary>
        /// 10x10 grid of tiles, filled by the constructor.
        /// </summary>
        Sprite[,] backgroundMain = new Sprite[10, 10];

        /// <summary>
        /// Runs the three setup methods first, then fills every grid cell with a null-texture
        /// sprite at the origin; DrawBackground relies on every cell being non-null.
        /// </summary>
        public TestLevel()
        {

            InitilizePlayer();
            InitilizeEnemy();
            InitilizeExplosion();

            for (int j = 0; j < 10; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    backgroundMain[j, i] = new Sprite(ContentLoader.nullTexture, Vector2.Zero);
                }
            }
        }

        private void InitilizePlayer()
        {

        }

        

        private void InitilizeEnemy()
        {

        }

        private void InitilizeExplosion()
        {
            
        }

        public void Update(GameTime gameTime)
        {
        }

        public void UpdateExplosion(GameTime gameTime)
        {
            // Existing explosions are updated before any new one is added below, so an explosion
            // spawned in this call gets its first update on the next call.
            for (int i = 0; i < ParticleEngine.ParticleEngine.explosionList.Count(); i++)
            {
                ParticleEngine.ParticleEngine.explosionList[i].Update(gameTime);
            }

            // A and B are checked separately, so pressing both in one frame adds two explosions at
            // the same point.
            if (ControllerManager.aJustPressedAny)
            {
                ParticleEngine.ParticleEngine.explosionList.Add(new ParticleExplosion(center, Allure.ParticleEngine.Explosions.smallFastExplosion,
                    ContentLoader.explosion));
            }

            if (ControllerManager.bJustPressedAny)
            {
                ParticleEngine.ParticleEngine.explosionList.Add(new ParticleExplosion(center, Allure.ParticleEngine.Explosions.largeMediumExplosion,
                    ContentLoader.explosion));
            }
        }

        public void UpdateEnemy(GameTime gameTime)
        {
            for (int i = 0; i < Enemy.Enemies.Count(); i++)
            {
                Enemy.Enemies[i].Update(gameTime);
            }
        }

        public void UpdatePlayer(GameTime gameTime)
        {
            // Each P press loads and spawns another player for PlayerIndex.One before the update
            // loop, so the new player is also updated in this same call.
            if (ControllerManager.KeyJustPressed(Keys.P))
            {
                Player.Load();
                Player.SpawnPlayer(PlayerIndex.One);
            }
            for (int i = 0; i < Player.Players.Count(); i++)
            {
                Player.Players[i].Update(gameTime);
            }
        }

        /// <summary>
        /// Only the background step runs here; enemies, explosions and players have their own draw
        /// methods.
        /// </summary>
        public void Draw(CustomSpriteBatch customSpriteBatch)
        {
            DrawBackground(customSpriteBatch);
        }

        

        /// <summary>
        /// Cell [j, i] gets a 64x64 source rectangle from the texture's top-left corner and is
        /// placed at (j*64, i*64), so j runs along x; for example cell [2, 3] lands at (128, 192),
        /// and the whole grid spans 640x640 pixels.
        /// </summary>
        private void DrawBackground(CustomSpriteBatch customSpriteBatch)
        {
            int tileX = 64;
            int tileY = 64;

            for (int j = 0; j < 10; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    backgroundMain[j, i].Source = new Rectangle(0, 0, tileX, tileY);
                    backgroundMain[j, i].Position = new Vector2(j * tileX, i * tileY);
                }
            }
        }

        private void DrawPlayer(CustomSpriteBatch customSpriteBatch)
        {
            for (int i = 0; i < Player.Players.Count(); i++)
            {
                Player.Players[i].Draw(customSpriteBatch);
            }
        }

        public void DrawExplosion(CustomSpriteBatch customSpriteBatch)
        {
            for (int i = 0; i < ParticleEngine.ParticleEngine.explosionList.Count(); i++)
            {
                ParticleEngine.ParticleEngine.explosionList[i].Draw(customSpriteBatch);
            }
        }

        public void DrawEnemy(CustomSpriteBatch customSpriteBatch)
        {
            for (int i = 0; i < Enemy.Enemies.Count(); i++)
            {
                Enemy.Enemies[i].Draw(customSpriteBatch);
            }
        }

        private void DrawHelpStrings(CustomSpriteBatch customSpriteBatch)
        {
        }
    }

    //Recorded information about the items in the level
    public class LevelItemsStruct
    {
        public int index { get; set; }
        public Vector2 position { get; set; }

        /// <summary>
        /// Stores one recorded level item as an index paired with its position; both properties
        /// stay settable after construction.
        /// </summary>
        public LevelItemsStruct(int index, Vector2 position)
        {
            this.index = index;
            this.position = position;
        }
    }
}
