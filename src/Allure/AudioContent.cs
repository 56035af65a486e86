/*
 * Loads all sound effects and songs through the given ContentManager into public static fields, so
 * any code can play them directly; the menus here, for example, play ricochet5 when the selection
 * moves. Load must run before any field is read, since each stays null until then.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Allure
{
    class AudioContent
    {
        /// <summary>
        /// Each effect comes from a matching asset under Audio; an asset missing from the content
        /// project makes Content.Load throw during Load.
        /// </summary>
        public static SoundEffect collision1, collision2, collision3, collision4, explosion1;
        public static SoundEffect shot1, shot2, laser1, laser2, laser3, missle1, ricochet5;
        public static Song menuMusic;
        public static Song[] gameMusic;
        public static void Load(ContentManager Content)
        {
            //Collision Sounds
            collision1 = Content.Load<SoundEffect>("Audio/collision1");
            collision2 = Content.Load<SoundEffect>("Audio/collision2");
            collision3 = Content.Load<SoundEffect>("Audio/collision3");
            collision4 = Content.Load<SoundEffect>("Audio/collision4");
            explosion1 = Content.Load<SoundEffect>("Audio/explosion1");
            shot1 = Content.Load<SoundEffect>("Audio/shot1");
            shot2 = Content.Load<SoundEffect>("Audio/shot2");
            laser1 = Content.Load<SoundEffect>("Audio/laser1");
            laser2 = Content.Load<SoundEffect>("Audio/laser2");
            laser3 = Content.Load<SoundEffect>("Audio/laser3");
            missle1 = Content.Load<SoundEffect>("Audio/missle1");
            ricochet5 = Content.Load<SoundEffect>("Audio/ricochet5");
            // Nine tracks in a fixed order; code that picks a track by index must stay below
            // gameMusic.Length.
            gameMusic = new Song[]{Content.Load<Song>("Audio/GameMusic/DST-AngryMod"), Content.Load<Song>("Audio/GameMusic/DST-ElekTrak"),
            Content.Load<Song>("Audio/GameMusic/DST-MadDash"), Content.Load<Song>("Audio/GameMusic/DST-OrangeRazor"),
            Content.Load<Song>("Audio/GameMusic/DST-RockX"), Content.Load<Song>("Audio/GameMusic/DST-Sinistream"),
            Content.Load<Song>("Audio/GameMusic/DST-StandardNova"), Content.Load<Song>("Audio/GameMusic/DST-streetFightLoop"),
            Content.Load<Song>("Audio/GameMusic/DST-SynthScape")};
            // The menu track is kept outside gameMusic, so choosing among game tracks never
            // selects it.
            menuMusic = Content.Load<Song>("Audio/GameMusic/DST-Horizon515");
        }

       
    }
}
