/*
 * Draws the main menu background dimmed, a title, and one numbered row for each entry of
 * SaveLoadXML.defaultHighScores; only player one's B is read, and it returns through StateManager
 * to the state before.
 */
using Microsoft.Xna.Framework;
using Allure;
using Allure.XmlClasses;

namespace GameSetup
{
    /// <summary>
    /// Lists the high score table, best first; B goes back.
    /// </summary>
    public class HighScoresMenu : StateManager
    {
        Sprite bgSprite;

        public HighScoresMenu(Game game)
            : base(game)
        {
            bgSprite = new Sprite(ContentLoader.mainMenuBG, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            if (ControllerManager.bJustPressed1)
            {
                StateManager.PreviousState();
            }
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            // Every channel, alpha included, is about 39 percent of full (100 of 255), so the
            // background shows dark and partly see-through.
            bgSprite.Tint = new Color(100, 100, 100, 100);
            bgSprite.Draw(spriteBatch);

            spriteBatch.DrawStringWithShadow(Fonts.kootenExtraLarge, "High Scores", new Vector2(100, 100), Color.Yellow);
            for (int i = 0; i < SaveLoadXML.defaultHighScores.Count; i++)
            {
                // Rows start at y 200 and sit 75 pixels apart: i = 2 is labelled "3." and drawn at
                // y 350.
                spriteBatch.DrawStringWithShadow(Fonts.kootenLarge, (i + 1) + ".  " + SaveLoadXML.defaultHighScores[i], new Vector2(100, 200 + 75 * i), Color.White);
            }
        }
    }
}
