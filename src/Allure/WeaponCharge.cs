/*
 * Declares a ParticleManager subtype that adds no members of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
	class WeaponCharge : ParticleManager
	{
		/// <summary>
		/// Only runs the parameterless ParticleManager constructor implicitly.
		/// </summary>
		public WeaponCharge()
		{

		}


	}


}
