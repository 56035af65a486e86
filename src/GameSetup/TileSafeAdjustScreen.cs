/*
 * Lets the player scale the rendered picture to fit the display. Up and down change the saved
 * tileSafe value in steps of 5 between 900 and 1000, and Game1.Draw divides it by 1000 to get its
 * scale. Start or A raises a confirm prompt, and a second press saves the player data and leaves
 * the screen. B cancels the prompt or returns to the previous state. Game1 builds a new instance
 * on each visit, so both timers start at zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameSetup
{
    public class TileSafeAdjustScreen
    {
        public TileSafeAdjustScreen(ContentManager Content)
        {
            // Field initializers run before the constructor body, so position is already (0, 0)
            // here even though it is declared further down.
            sprite = new Sprite(Content.Load<Texture2D>("MainMenu//SplashScreen"), position);

            leftStick = new Allure.ButtonSprite(Buttons.LeftStick, new Vector2(400, 600), Vector2.One);

            dPad = new Allure.ButtonSprite(Buttons.DPadUp, new Vector2 (600,600) , Vector2.One);

            startButton = new Allure.ButtonSprite(Buttons.Start, new Vector2(800, 600), Vector2.One);
        }

        Vector2 position = new Vector2(0, 0);
        Vector2 scale = new Vector2(1f, 1f);

        Sprite sprite;
        public static SpriteFont largeFont;

        public double originalTileSafe = 0;
        bool sure = false;
        bool tryingToContinue = false;

        Sprite bgSprite;

        double timer = 0;
        double changeTimer = 0;

        Allure.ButtonSprite startButton;

        Allure.ButtonSprite leftStick;
        Allure.ButtonSprite dPad;

        public void Update(GameTime gameTime)
        {
            // Both timers add only the Milliseconds part of the elapsed time, converted to
            // seconds. Input is ignored until more than 0.1 s has built up since the screen was
            // created.
            timer += gameTime.ElapsedGameTime.Milliseconds / 1000.0;

            if (changeTimer > 0)
                changeTimer -= gameTime.ElapsedGameTime.Milliseconds / 1000.0;
            

            if (timer > .1)
            {
                if ( Allure.ControllerManager.startJustPressedAny || Allure.ControllerManager.aJustPressedAny)
                {

                    // A second press of Start or A while the prompt shows saves the data, then
                    // returns to Options if that was the previous state or to the main menu
                    // otherwise. The first press only raises the prompt.
                    if ( tryingToContinue)
                    {
                        Allure.XmlClasses.SaveLoadXML.SavePlayerDataXbox(Allure.ControllerManager.playerOne);

                        if (StateManager.previousState == Allure.GameState.Options)
                        {
                            tryingToContinue = false;
                            StateManager.ChangeState(Allure.GameState.Options);
                        }
                            
                        else
                        {
                            tryingToContinue = false;
                            StateManager.ChangeState(Allure.GameState.MainMenu);
                        }

                    }

                    if (!tryingToContinue)
                        tryingToContinue = true;

                }

                if (Allure.ControllerManager.bJustPressed1)
                {
                    if (tryingToContinue)
                    {
                        tryingToContinue = false;
                    }
                    else
                    {
                        StateManager.ChangeState(StateManager.previousState);
                    }
                    

                }





                // Size changes are blocked while the prompt shows. Holding up or down repeats a
                // step of 5 every 0.2 s, so going from 900 to 1000 takes 20 steps, about 4 s.
                if (!tryingToContinue)
                {
                    if (Allure.ControllerManager.upPressedAny)
                    {
                        if (changeTimer <= 0)
                        {
                            Allure.XmlClasses.SaveLoadXML.saveData.tileSafe += 5;

                            if (Allure.XmlClasses.SaveLoadXML.saveData.tileSafe > 1000)
                                Allure.XmlClasses.SaveLoadXML.saveData.tileSafe = 1000;

                            changeTimer = .2;
                        }
                    }
                    else if (Allure.ControllerManager.downPressedAny)
                    {
                        if (changeTimer <= 0)
                        {
                            Allure.XmlClasses.SaveLoadXML.saveData.tileSafe -= 5;

                            if (Allure.XmlClasses.SaveLoadXML.saveData.tileSafe < 900)
                                Allure.XmlClasses.SaveLoadXML.saveData.tileSafe = 900;

                            changeTimer = .2;

                        }
                    }
                }
                    
            }


        }

        public void Draw(Allure.CustomSpriteBatch spriteBatch)
        {
            sprite.Tint = Color.Brown;
            sprite.Draw(spriteBatch);

            spriteBatch.Draw(Allure.ContentLoader.nullTexture, new Rectangle(0, 0, 1920, 1080), new Color(100, 0, 0, 50));

            spriteBatch.DrawString(Allure.Fonts.kootenLarge, "Adjust screen width for best fit", new Vector2(50, 100), Color.White);

            String text;

            text = String.Format("{0:P1}", Allure.XmlClasses.SaveLoadXML.saveData.tileSafe);

            



            // Shown as tileSafe divided by 10, so a value of 950 reads as 95%.
            spriteBatch.DrawString(Allure.Fonts.kootenLarge, (Allure.XmlClasses.SaveLoadXML.saveData.tileSafe/10.0).ToString() + "%", new Vector2(50, 150), Color.White);

            if (tryingToContinue)
            {
                spriteBatch.DrawString(Allure.Fonts.kootenExtraLarge, "Press Start To Save These Settings", new Vector2(50, 200), Color.White);

                startButton.Draw(spriteBatch);
                startButton.Draw(spriteBatch);
            }
            else
            {
                spriteBatch.DrawString(Allure.Fonts.kootenLarge, "Up: Increase Size \nDown: Decrease Size" , new Vector2(50, 200), Color.White);

                // This position persists, so once this branch has run, the confirm view also draws
                // the start button at (700, 400) instead of the (800, 600) set in the constructor.
                startButton.Position = new Vector2(700, 400);
                startButton.Draw(spriteBatch);



                leftStick.Draw(spriteBatch);
                dPad.Draw(spriteBatch);
            }
                
        }

      

    }



}
