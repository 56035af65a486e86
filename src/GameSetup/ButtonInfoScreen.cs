using Microsoft.Xna.Framework;
using Allure;

namespace GameSetup
{
    /// <summary>
    /// The controls picture shown between level select and play: A or Start plays the level
    /// chosen, B goes back. It keeps no state, so the one instance serves every visit.
    /// </summary>
    public class ButtonInfoScreen : StateManager
    {
        Sprite bgSprite;

        public ButtonInfoScreen(Game game)
            : base(game)
        {
            bgSprite = new Sprite(ContentLoader.buttonInfoScreen, Vector2.Zero);
        }

        public void Update(GameTime gameTime)
        {
            if (ControllerManager.aJustPressed1 || ControllerManager.startJustPressed1)
            {
                StateManager.ChangeState(GameState.PlayingState);
            }

            if (ControllerManager.bJustPressed1)
            {
                StateManager.PreviousState();
            }
        }

        public void Draw(CustomSpriteBatch spriteBatch, GameTime gameTime)
        {
            bgSprite.Draw(spriteBatch);
        }
    }
}
