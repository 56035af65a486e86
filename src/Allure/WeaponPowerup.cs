/*
 * A pickup that only acts in Arcade mode. Update cycles its weapon index through 0–3 on a timer.
 * Applying it raises the player's level for that weapon, up to a cap of 4, and rewrites one
 * statistic of that weapon.
 */
namespace Allure;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal class WeaponPowerup : Powerup
{
	public WeaponPowerup(Texture2D texture, int powerupInt, Vector2 position, Vector2 frameSize)
		: base(texture, position, frameSize)
	{
		this.powerupInt = powerupInt;
	}

	public override void ApplyPowerup(Player player, Difficulty difficulty)
	{
		// Levels stop at 4 because the check runs before the increment.
		if (GameSetup.StateManager.currentGameMode == GameMode.Arcade && player.weaponLevel[powerupInt] < 4)
		{
			player.weaponLevel[powerupInt]++;
			if (powerupInt == 0)
			{
				// Fire rate grows by the new level each time, so pickups from level 0 add 1, then
				// 2, 3 and 4, for +10 in total.
				player.playerEquipment.playerWeapon[0].rateOfFire += player.weaponLevel[powerupInt];
			}
			if (powerupInt == 1)
			{
				// Weapon 1 fires one more bullet than its level: level 3 gives 4 bullets.
				player.playerEquipment.playerWeapon[1].bulletCount = player.weaponLevel[powerupInt] + 1;
			}
			if (powerupInt == 2)
			{
				player.playerEquipment.playerWeapon[2].bulletCount = player.weaponLevel[powerupInt];
			}
			if (powerupInt == 3)
			{
				// Weapon 3's fire rate is set outright to half its level: level 4 gives 2.
				player.playerEquipment.playerWeapon[3].rateOfFire = player.weaponLevel[powerupInt] * 0.5f;
			}
		}
	}

	public override void ApplyPowerup()
	{
	}

	public override void Update(GameTime gameTime)
	{
		if (GameSetup.StateManager.currentGameMode == GameMode.Arcade)
		{
			changePowerupTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
			if (changePowerupTimer >= changePowerupTypeTime)
			{
				// The index wraps from 3 back to 0, and resetting the timer starts the next
				// interval from zero.
				powerupInt = (powerupInt + 1) % 4;
				changePowerupTimer = 0f;
				SetPowerup();
			}
		}
		base.Update(gameTime);
	}
}
