/*
 * Reveals a dialog string one word at a time and draws it as wrapped lines. Draw calls
 * SplitIntoLines every frame. Each time the word timer reaches zero, SplitIntoLines restarts the
 * timer and does one of two things: it moves the next word onto the current line, or it opens a
 * new line when that word would overflow the width. Once every word is placed it sets
 * finishedDialog. Update lets A or Enter zero the timer so the next Draw advances at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Allure
{
    class DialogText
    {
        private const float intervalTime = 0.1f;
        private string dialogString;
        private Timer wordTimer;
        public bool finishedDialog = false;
        private int currentPart;
        private int currentLine;
        private float wordTime = 0.2f;
        private Color color = Color.White;
        private Rectangle viewRectangle = new Rectangle(300, 420, 980, 300);

        private List<string> lines = new List<string>();

        public void Update(GameTime gameTime)
        {

         if (ControllerManager.aPressedAny || ControllerManager.KeyHeldDown(Keys.Enter))
         {
             // This runs before wordTimer.Update, so holding Enter advances one word per frame
             // instead of one per 0.2 s.
             wordTimer.timer = 0;
         }

            wordTimer.Update(gameTime);
        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {

            int spacing = 50;
            int count = 0;
            foreach (string line in SplitIntoLines(dialogString))
            {
                // Lines are stacked 50 px apart, starting at the rectangle's top-left corner.
                spriteBatch.DrawString(Fonts.kootenLarge, line, new Vector2(viewRectangle.X, viewRectangle.Y + spacing * count), color);
                count++;
            }
        }

        public string[] SplitIntoLines(string input)
        {
            // This replaces the field's initial rectangle on every call, so drawing actually
            // starts at X 320 and wraps at 950 px.
            viewRectangle = new Rectangle(320, 420, 960, 300);
            SpriteFont font = Fonts.kootenLarge;

            string[] parts = input.Split(' ');
            if (wordTimer.timer <= 0)
            {
                wordTimer.ResetTimer(wordTime);
                if (currentPart < parts.Count())
                {
                    // A wrap does not consume the word: on the next tick it is measured again
                    // against the new empty line. Each added word carries a leading space.
                    if (font.MeasureString(lines[currentLine] + ' ' + parts[currentPart]).X > viewRectangle.Width - 10)
                    {
                        lines.Add("");
                        currentLine++;
                    }
                    else
                    {
                        lines[currentLine] += ' ' + parts[currentPart];
                        currentPart++;
                    }
                }
                else { finishedDialog = true; }
            }
            return lines.ToArray(); ;
        }

        /// <summary>
        /// The timer starts immediately, and lines is seeded with one empty string because
        /// SplitIntoLines appends to lines[currentLine].
        /// </summary>
        public DialogText(string dialogString, Color color)
        {
            this.color = color;
            this.dialogString = dialogString;
            wordTimer = new Timer(wordTime);
            wordTimer.StartTimer();
            lines.Add("");
            
        }
    }
}
