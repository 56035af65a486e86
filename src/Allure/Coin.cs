/*
 * A collectable coin: a 20x22-frame animation at 75 ms per frame that starts at once and, when
 * collected, adds money to the player and plays a sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    class Coin : Powerup
    {

        public int amount = 1;
        public Coin(Vector2 position, int amount)
            : base(ContentLoader.coin, position, new Vector2(20, 22))
        {
            this.amount = amount;
            MillisecondsPerFrame = 75;
            StartAnimation();
        }

        public override void ApplyPowerup(Player player, Difficulty difficulty)
        {
            // Scales amount by CoinPrice / 10 and truncates, so 5 coins at CoinPrice 15 give 7.
            int amountAdded = (int)(amount * (DifficultySettings.CurrentSettings(difficulty).CoinPrice / 10f));
            player.money += amountAdded;
            AudioContent.ricochet5.Play();
        }
    }
}
