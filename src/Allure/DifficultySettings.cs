/*
 * Builds a fixed table of four difficulty presets, Easy, Medium, Hard and Insane, each with
 * gameplay multipliers and a coin price. It then picks one preset by matching its name against the
 * text of a Difficulty value. CurrentSettings rebuilds the whole table through LoadSettings on
 * every call and returns the first preset whose Name equals difficulty.ToString(). The match is
 * case-sensitive, so an enum value with no preset of that exact name gets the default struct. That
 * default has a null Name, zero for every modifier and a CoinPrice of 0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Allure
{
    public class DifficultySettings
    {
        /// <summary>
        /// A value type: reading Difficulties[i] yields a copy, so changing a preset means
        /// replacing the whole element in the list.
        /// </summary>
        public struct DifficultySettingsSturct
        {
            public string Name { get; set; }
            public float LevelSpeedModifier { get; set; }
            public float EnemyDamageModifier { get; set; }
            public float EnemySpeedModifier { get; set; }
            public float EnemyRateOfFireModifier { get; set; }
            public float EnemyHealthModifier { get; set; }
            public float EnemyBulletSpeedModifier { get; set; }
            

            public float PlayerHealthModifier { get; set; }
            public float PlayerRateOfFireModifier { get; set; }
            public float PlayerDamageModifier { get; set; }
            public float PlayerBulletSpeedModifier { get; set; }

            public float CoinDropRateModifer { get; set; }
            public int CoinPrice { get; set; }
        }
        /// <summary>
        /// The constructor leaves this list empty; only LoadSettings fills it.
        /// </summary>
        public List<DifficultySettingsSturct> Difficulties;


        public DifficultySettings()
        {
            Difficulties = new List<DifficultySettingsSturct>();
        }

        public static DifficultySettings LoadSettings()
        {
            DifficultySettings settings = new DifficultySettings();


            // Every multiplier in a preset has the same value: 0.75 for Easy, 1 for Medium, 1.25
            // for Hard and 1.5 for Insane. CoinPrice falls as difficulty rises: 20, 10, 7, 4.
            settings.Difficulties = new List<DifficultySettingsSturct>()
            {
             new DifficultySettingsSturct()
             {
                Name = "Easy",
                CoinPrice = 20,
                LevelSpeedModifier = .75f,
                EnemyDamageModifier = .75f,
                EnemySpeedModifier = .75f,
                EnemyRateOfFireModifier = .75f,
                EnemyHealthModifier = .75f,
                EnemyBulletSpeedModifier = .75f,

                PlayerHealthModifier = .75f,
                PlayerRateOfFireModifier = .75f,
                PlayerDamageModifier = .75f,
                PlayerBulletSpeedModifier = .75f,

                CoinDropRateModifer = .75f
             },

             new DifficultySettingsSturct()
             {
                Name = "Medium",
                CoinPrice = 10,
                LevelSpeedModifier = 1,
                EnemyDamageModifier = 1,
                EnemySpeedModifier = 1,
                EnemyRateOfFireModifier = 1,
                EnemyHealthModifier = 1,
                EnemyBulletSpeedModifier = 1,

                PlayerHealthModifier = 1,
                PlayerRateOfFireModifier = 1,
                PlayerDamageModifier = 1,
                PlayerBulletSpeedModifier = 1,

                CoinDropRateModifer = 1
             },

             new DifficultySettingsSturct()
             {
                Name = "Hard",
                CoinPrice = 7,
                LevelSpeedModifier = 1.25f,
                EnemyDamageModifier = 1.25f,
                EnemySpeedModifier = 1.25f,
                EnemyRateOfFireModifier = 1.25f,
                EnemyHealthModifier = 1.25f,
                EnemyBulletSpeedModifier = 1.25f,

                PlayerHealthModifier = 1.25f,
                PlayerRateOfFireModifier = 1.25f,
                PlayerDamageModifier = 1.25f,
                PlayerBulletSpeedModifier = 1.25f,

                CoinDropRateModifer = 1.25f
             },

             new DifficultySettingsSturct()
             {
                Name = "Insane",
                CoinPrice = 4,
                LevelSpeedModifier = 1.5f,
                EnemyDamageModifier = 1.5f,
                EnemySpeedModifier = 1.5f,
                EnemyRateOfFireModifier = 1.5f,
                EnemyHealthModifier = 1.5f,
                EnemyBulletSpeedModifier = 1.5f,

                PlayerHealthModifier = 1.5f,
                PlayerRateOfFireModifier = 1.5f,
                PlayerDamageModifier = 1.5f,
                PlayerBulletSpeedModifier = 1.5f,

                CoinDropRateModifer = 1.5f
             }
        };

            return settings;
        }

        /// <summary>
        /// For example, a value whose ToString() is "Hard" returns 1.25 for every multiplier and a
        /// CoinPrice of 7.
        /// </summary>
        public static DifficultySettingsSturct CurrentSettings (Difficulty difficulty)
        {
            DifficultySettings settings = LoadSettings();
            // FirstOrDefault on a struct sequence never returns null; a missing name yields
            // all-zero modifiers, which zero out anything multiplied by them.
            return settings.Difficulties.Where(n => n.Name == difficulty.ToString()).FirstOrDefault();
        }
    }
}
