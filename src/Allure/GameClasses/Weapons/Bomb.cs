/*
 * Counts down player 0's bomb timer in seconds while that player's bombStarted flag is set. When
 * the timer reaches zero, it restores the timer to bombTime and clears the flag. The static bombs
 * list is shared by every Bomb.
 */
namespace Allure.GameClasses.Weapons;

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal class Bomb : AnimatedSprite
{
	public static List<Bomb> bombs = new List<Bomb>();

	public Bomb(Texture2D texture, Vector2 position)
		: base(texture, position)
	{
	}

	


	public override void Update(GameTime gameTime)
	{
		float[] bombStartTime = new float[] { 0f, 0.6f, 1.2f, 1.8f };
		bool[] bombsStarted = new bool[4];
		
		if (Player.Players[0].bombStarted)
		{
			if(Player.Players[0].bombTimer > 0)
			{
                // Elapsed milliseconds are converted to seconds, so a 16 ms frame subtracts 0.016.
                Player.Players[0].bombTimer -= gameTime.ElapsedGameTime.Milliseconds / 1000f;
                if (Player.Players[0].bombTimer < bombStartTime[3] && !bombsStarted[3])
                {


                }
            }
			else
			{
                // Reloading bombTime here lets the next bomb start from a full countdown.
                Player.Players[0].bombTimer = Player.Players[0].bombTime;
                Player.Players[0].bombStarted = false;
            }
		}
	}
}
