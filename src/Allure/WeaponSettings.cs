/*
 * Persists weapon definitions to an XML file under ./Content, relative to the working directory.
 * WeaponStruct holds one weapon's settings, and Weapons wraps the list that XmlSerializer reads
 * and writes. Saving reads the whole file, adds the weapon if it is new and rewrites the file in
 * place. Loading reads the file and returns the first weapon with a matching name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Allure
{
    public class WeaponSettings
    {
        public struct Weapons
        {
            public List<WeaponStruct> weaponsList;
        }

        public struct WeaponStruct
        {
            public string name;
            public Texture2D texture;
            public ActorType actorType;
            public int actorIndex;
            public float rateOfFire;
            public int damage;
            public float bulletSpeed;
            public bool spread;
            public bool angleSpread;
            public float spreadFactor;
            public int bulletCount;
            public bool homing;
            public bool randomSpread;

            public WeaponStruct(string _name, Texture2D _texture, ActorType _actorType, 
                int _actorIndex, float _rateOfFire, int _damage, 
                float _bulletSpeed, bool _spread, bool _angleSpread, 
                float _spreadFactor, int _bulletCount, bool _homing,
                    bool _randomSpread)
            {
                name = _name;
                texture = _texture;
                actorType = _actorType;
                actorIndex = _actorIndex;
                rateOfFire = _rateOfFire;
                damage = _damage;
                bulletSpeed = _bulletSpeed;
                spread = _spread;
                angleSpread = _angleSpread;
                spreadFactor = _spreadFactor;
                bulletCount = _bulletCount;
                homing = _homing;
                randomSpread = _randomSpread;
            }
        }

        private static void SaveWeaponToXML(WeaponStruct weapon)
        {
            string filePath = @"./Content/WeaponSettings.xml";

            using FileStream fs = File.Open(filePath, FileMode.Open);

            XmlSerializer xs = new XmlSerializer(typeof(Weapons));

            Weapons weapons = (Weapons)xs.Deserialize(fs);

            bool alreadyListed = false;
            foreach (var w in weapons.weaponsList)
            {
                // A weapon counts as a duplicate only when name, actor index and actor type all
                // match; a difference in any one adds a new entry, and a duplicate is left as it
                // was rather than updated.
                if (weapon.name == w.name && weapon.actorIndex == w.actorIndex && weapon.actorType == w.actorType)
                {
                    alreadyListed = true;
                }
            }
            if (!alreadyListed)
            {
                weapons.weaponsList.Add(weapon);
            }

            // The file is emptied first, so the wrapper that is read back replaces the old XML.
            fs.SetLength(0);
            xs.Serialize(fs, weapons);
            fs.Close();
        }

        private static WeaponStruct LoadWeaponFromXML(string weaponName)
        {
            WeaponStruct ws = new WeaponStruct();
            //load

            string filePath = @"./Content/WeaponSettings.xml";

            using FileStream fs = File.Open(filePath, FileMode.Open);

            XmlSerializer xs = new XmlSerializer(typeof(Weapons));

            Weapons weapons = (Weapons)xs.Deserialize(fs);

            foreach(var weapon in weapons.weaponsList)
            {
                // Matching is by name alone, so when two entries share a name the earlier one in
                // the file wins; if none matches, the default struct is returned, with a null name
                // and zero values.
                if (weapon.name == weaponName)
                {
                    ws = weapon;
                    break;
                }
            }


            fs.Close();
            return ws;
        }
    }
}
