/*
 * Shows a vertical strip of items cut from one sprite sheet and records where each item sits on
 * screen. The constructor picks a fixed list of item names from the toolbar's name and builds one
 * screen rectangle per item, so both lookups are ready before the first Draw. Draw and
 * CreateItemRectDictionary walk the sheet in the same order, left to right then down, in 120 by 90
 * frames. They share the frame field, which each resets before its walk. Items are drawn at half
 * size in one column at position.X, each 45 pixels below the previous one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Allure;

namespace Allure.LevelEditor
{
    class ToolBar
    {
        Texture2D texture;

        public string name;
        public Vector2 position;

        /// <summary>
        /// Number of frames read from the sheet; Draw and CreateItemRectDictionary both loop from 0
        /// to count - 1.
        /// </summary>
        int count;

        Text text;

        /// <summary>
        /// Added to every item's Y on screen, both in Draw and in the item rectangles, so the two
        /// stay aligned.
        /// </summary>
        int startingOffset;

        /// <summary>
        /// Size of one item frame in the sheet, in texture pixels.
        /// </summary>
        Vector2 frameSize = new Vector2(120, 90);

        /// <summary>
        /// On-screen scale: a 120 by 90 frame is drawn as 60 by 45.
        /// </summary>
        float drawScale = 0.5f;
        /// <summary>
        /// Item names keyed by slot index from 0, filled once by the constructor from the toolbar
        /// name.
        /// </summary>
        public Dictionary<int, string> NameDictionary = new Dictionary<int, string>();
        /// <summary>
        /// Screen rectangle of each slot, keyed by the same index n used when drawing, so entry n
        /// covers the area where Draw puts the nth frame.
        /// </summary>
        public Dictionary<int, Rectangle> ItemRectDictionary = new Dictionary<int, Rectangle>();

        /// <summary>
        /// Current column and row in the sheet during a frame walk; shared by Draw and
        /// CreateItemRectDictionary.
        /// </summary>
        Vector2 frame = Vector2.Zero;

        Rectangle toolBarBackDestRect = new Rectangle(1025, 10, 150, 1000);
        Color toolBarBackgroundColor = new Color(0, 0, 255, 10);

        public ToolBar(Texture2D _texture, string _name, Vector2 _position, int _count)
        {
            texture = _texture;

            name = _name;

            position = _position;

            count = _count;

            text = new Text();

            // Runs after the fields are set because the name list switches on name and the
            // rectangle pass reads texture, position and count. Dictionary.Add throws on a
            // repeated key, so each builder can run only once per instance.
            CreateItemNameDictionary();
            CreateItemRectDictionary();
        }

        public void Draw(SpriteBatch sb)
        {
            Rectangle textureRect = new Rectangle();
            Rectangle destinationRect = new Rectangle();

            // Starts one column left of the sheet so the first loop step moves to frame (0, 0).
            frame = new Vector2(-1, 0);

            for (int n = 0; n < count; n++)
            {

                // Advances one column while the next frame would still start inside the sheet,
                // otherwise wraps to column 0 of the next row. On a 480-wide sheet X goes 0, 1, 2,
                // 3; then 360 + 120 = 480 is not below 480, so slot 4 takes row 1, column 0.
                if (frame.X * frameSize.X + frameSize.X < texture.Width)
                {
                    frame.X++;
                }
                else
                {
                    frame.Y++;
                    frame.X = 0;
                }

                // Source area of the current frame in texture pixels; frame (1, 2) is at x 120, y
                // 180, size 120 by 90.
                textureRect = new Rectangle((int)(frame.X * frameSize.X), (int)(frame.Y * frameSize.Y), (int)frameSize.X, (int)frameSize.Y);

                // Screen slots stack by index, not by sheet row: slot n starts n * 90 * 0.5 = 45n
                // pixels down, so slot 3 is at Y 135 plus startingOffset.
                destinationRect = new Rectangle((int)position.X, (int)(n * frameSize.Y * drawScale + startingOffset), (int)(frameSize.X * drawScale), (int)(frameSize.Y * drawScale));

                // White leaves the frame's colours untinted.
                sb.Draw(texture, destinationRect, textureRect, Color.White);
            }
        }

        /// <summary>
        /// Fills NameDictionary from a fixed table chosen by name, with keys from 0 upward in the
        /// order listed. Sets differ in size, and MiniBoss has only one entry. A name matching no
        /// case leaves the dictionary empty.
        /// </summary>
        void CreateItemNameDictionary()
        {
            bool isCorrectName = false;
            // Matching is exact and case-sensitive, as with any C# string switch.
            switch (name)
            {
                case "Enemy1":
                    NameDictionary.Add(0, "CannonTank1");
                    NameDictionary.Add(1, "CannonTank2");
                    NameDictionary.Add(2, "CannonTank3");
                    NameDictionary.Add(3, "CannonTank4");
                    NameDictionary.Add(4, "Scyde1");
                    NameDictionary.Add(5, "Scyde2");
                    NameDictionary.Add(6, "Scyde3");
                    NameDictionary.Add(7, "Scyde4");
                    isCorrectName = true;

                    break;

                case "Enemy2":

                    NameDictionary.Add(0, "Thopter1");
                    NameDictionary.Add(1, "Thopter2");
                    NameDictionary.Add(2, "Thopter3");
                    NameDictionary.Add(3, "Thopter4");
                    NameDictionary.Add(4, "DoubleTank1");
                    NameDictionary.Add(5, "DoubleTank2");
                    NameDictionary.Add(6, "DoubleTank3");
                    NameDictionary.Add(7, "DoubleTank4");
                    isCorrectName = true;
                    break;

                case "Enemy3":

                    NameDictionary.Add(0, "Valkyre1");
                    NameDictionary.Add(1, "Valkyre2");
                    NameDictionary.Add(2, "Valkyre3");
                    NameDictionary.Add(3, "Valkyre4");
                    NameDictionary.Add(4, "Weaver1");
                    NameDictionary.Add(5, "Weaver2");
                    NameDictionary.Add(6, "Weaver3");
                    NameDictionary.Add(7, "Weaver4");
                    isCorrectName = true;
                    break;

                case "Enemy4":

                    NameDictionary.Add(0, "Megas1");
                    NameDictionary.Add(1, "Megas2");
                    NameDictionary.Add(2, "Megas3");
                    NameDictionary.Add(3, "Megas4");
                    NameDictionary.Add(4, "Wrath1");
                    NameDictionary.Add(5, "Wrath2");
                    NameDictionary.Add(6, "Striker2");
                    NameDictionary.Add(7, "Striker1");
                    isCorrectName = true;
                    break;

                case "Enemy5":
                    NameDictionary.Add(0, "RocketTank1");
                    NameDictionary.Add(1, "RocketTank2");
                    NameDictionary.Add(2, "RiffleTank1");
                    NameDictionary.Add(3, "RiffleTank2");                    
                    NameDictionary.Add(4, "LaserTank1");
                    NameDictionary.Add(5, "LaserTank2");                    
                    NameDictionary.Add(6, "TankBoss2");

                    isCorrectName = true;
                    break;

                case "Enemy6":
                    NameDictionary.Add(0, "SpaceStationBoss");
                    NameDictionary.Add(1, "TankBoss");
                    NameDictionary.Add(2, "ShipBoss");
                    NameDictionary.Add(3, "SpinBoss");
                    NameDictionary.Add(4, "StrikeTankBoss");
                    NameDictionary.Add(5, "DragonShipEnemyBoss");
                    NameDictionary.Add(6, "LukaBoss");
                    NameDictionary.Add(7, "StrikeJetBoss2");

                    isCorrectName = true;
                    break;
                case "Enemy7":
                    NameDictionary.Add(0, "Luka1");
                    NameDictionary.Add(1, "Luka2");
                    NameDictionary.Add(2, "Luka3");
                    NameDictionary.Add(3, "Luka4");
                    NameDictionary.Add(4, "Loka1");
                    NameDictionary.Add(5, "Loka2");
                    NameDictionary.Add(6, "Loka3");
                    NameDictionary.Add(7, "Loka4");
                    isCorrectName = true;
                    break;

                case "Turrets":
                    NameDictionary.Add(0, "LaserTurret1");
                    NameDictionary.Add(1, "LaserTurret2");
                    NameDictionary.Add(2, "RocketTurret1");
                    NameDictionary.Add(3, "RocketTurret2");
                    NameDictionary.Add(4, "RiffleTurret1");
                    NameDictionary.Add(5, "RiffleTurret2");
                    NameDictionary.Add(6, "DoubleTurret1");
                    NameDictionary.Add(7, "DoubleTurret2");

                    isCorrectName = true;
                    break;

                case "MiniBoss":

                    NameDictionary.Add(0, "DragonShip");

                    isCorrectName = true;
                    break;

                case "Debris":
                    NameDictionary.Add(0, "Debris1");
                    NameDictionary.Add(1, "Debris2");
                    NameDictionary.Add(2, "Debris3");
                    NameDictionary.Add(3, "Debris4");
                    NameDictionary.Add(4, "Debris5");
                    NameDictionary.Add(5, "Debris6");
                    NameDictionary.Add(6, "Debris7");
                    NameDictionary.Add(7, "Debris8");

                    isCorrectName = true;
                    break;

                case "BackgroundImage":
                    NameDictionary.Add(0, "Background1");
                    NameDictionary.Add(1, "Background2");
                    NameDictionary.Add(2, "Background3");
                    NameDictionary.Add(3, "Background4");
                    NameDictionary.Add(4, "Background5");
                    NameDictionary.Add(5, "Background6");
                    NameDictionary.Add(6, "Background7");
                    NameDictionary.Add(7, "Background8");

                    isCorrectName = true;
                    break;
            }

           
            if (!isCorrectName)
            {
                NotImplementedException ex = new NotImplementedException("Dictionary was not setup");
            }
        }

        /// <summary>
        /// Builds the per-slot screen rectangles with the same frame walk and geometry as Draw, so
        /// each entry matches the area where that slot is drawn.
        /// </summary>
        void CreateItemRectDictionary()
        {
            Rectangle itemRect = new Rectangle();
           

            frame = new Vector2(-1, 0);

            for (int n = 0; n < count; n++)
            {

                if (frame.X * frameSize.X + frameSize.X < texture.Width)
                {
                    frame.X++;
                }
                else
                {
                    frame.Y++;
                    frame.X = 0;
                }

              
                // This rectangle is in screen space, not texture space; the
                // frame walk above does not affect it.
                itemRect = new Rectangle((int)position.X, (int)(n * frameSize.Y * drawScale + startingOffset), (int)(frameSize.X * drawScale), (int)(frameSize.Y * drawScale));
                // Key n is the loop index, so keys run from 0 to count - 1 with no gaps.
                ItemRectDictionary.Add(n,itemRect);
            }
        }
    }
}
