using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Allure;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameSetup
{
    /// <summary>
    /// Shows a full-screen image for a fixed time, then moves on by itself.
    /// </summary>
    public class TitleScreen
    {
        // Texture object for holding the background image
        private Texture2D backgroundImage;

        // Tracks the time elapsed since this screen was shown
        private double timer;

        // The amount of time the title screen might be shown for
        private double endTime = 10;

        /// <summary>
        /// Creates a new title screen from an image
        /// </summary>
        /// <param name="content">The content manager</param>
        /// <param name="textureLocation">Where the image is located</param>
        public TitleScreen(ContentManager content, string textureLocation, double crop) 
        {
            // Load the background image
            backgroundImage = content.Load<Texture2D>(textureLocation);
        }
        /// <summary>
        /// Updates the state of the screen
        /// </summary>
        /// <param name="gameTime">The program's record of elapsed game time</param>
        public void Update(GameTime gameTime)
        {
            // Track a running total of the time on this screen
            timer += gameTime.ElapsedGameTime.TotalSeconds;

            // If the timer exceeds the display limit, move on to the press start screen.

            if (timer > endTime)
            {
                // Runs on every frame after the limit too, until the state change takes effect.
                StateManager.ChangeState(GameState.PressStartScreen);
            }
        }

        /// <summary>
        /// Draws the title screen.
        /// </summary>
        /// <param name="gameTime">The program's record of elapsed game time</param>
        public void Draw(GameTime gameTime, CustomSpriteBatch spriteBatch)
        {
            // Draw the background image over the whole screen
            spriteBatch.Draw(backgroundImage, new Rectangle(0,0,1280,720), Color.White);
        }
    }
}
