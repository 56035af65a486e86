/*
 * Runs a level editor as a game component: the user places, drags, clones, deletes and tunes
 * enemies over a GLEED2D level's artwork, scrolls the view vertically and saves or loads enemy
 * layouts as text files numbered 1 to 9. Each active frame, Update reads the mouse, turns button
 * states into one-frame click flags, hit-tests enemies and then toolbar items, moves the dragged
 * enemy, scrolls through MoveCamerasUpDown and runs the save/load prompts. Draw reuses the mouse
 * coordinates and click flag left by Update, and also switches the toolbar and the map number
 * through clickable labels. The static mapEditorSprites list holds every placed enemy in scrolled
 * screen coordinates. totalOffset records the total scroll: Write subtracts it and Read adds it
 * back, so files store positions independent of the scroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GLEED2D;

using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace Allure.LevelEditor
{
    /// <summary>
    /// Most of the editor work runs only while the window is active and the state manager is in
    /// GameState.MapEditor. Tab cycling, the I/O/P view toggles, and projectile and weapon updates
    /// run in any state.
    /// </summary>
    public class MapEditor : DrawableGameComponent
    {
        private GraphicsDeviceManager graphics;
        private ContentManager Content;
        private CustomSpriteBatch spriteBatch;
        public static Vector2 ScreenSize = new Vector2(1280, 720);
        
        

        /// <summary>
        /// Write, Read and ClearMapFile each open a new stream here and close it before returning.
        /// </summary>
        public StreamWriter streamWriter;
        public StreamReader streamReader;
        private XmlWriter xmlWriter;
        private XmlReader xmlReader;
        public string mapString;
        /// <summary>
        /// Groups one enemy's saved values. Its fields follow the order of the record that Write
        /// emits, except that there is no weapon powerup field.
        /// </summary>
        public struct EnemySaveStruct
        {
            public int number;
            public int type;
            public Vector2 position;
            public Vector2 movedPos;
            public int aiScript;
            public int health;
            public int flag;

            public EnemySaveStruct(int _number, int _type, Vector2 _position, Vector2 _movedPos,
                int _aiScript, int _health, int _flag)
                {
                    number = _number;
                    type = _type;
                    position = _position;
                    movedPos = _movedPos;
                    aiScript = _aiScript;
                    health = _health;
                    flag = _flag;
                }

        }
        private Sprite selectedModel;

        /// <summary>
        /// UpdateKeyboard refreshes these once per editor frame, before scrolling and SaveLoad read
        /// keystate, so those checks see the current frame's keys.
        /// </summary>
        KeyboardState keystate;
        KeyboardState prevKeyState;

        Texture2D iconTex;
        /// <summary>
        /// Static, so it is shared by every editor instance and visible to other classes. It holds
        /// each placed enemy at its on-screen position, which already includes the scroll in
        /// totalOffset.
        /// </summary>
        public static List<Enemy> mapEditorSprites = new List<Enemy>();
        public static List<FrameSprite> frameSpriteList = new List<FrameSprite>();

        /// <summary>
        /// Both states are captured when the editor is constructed and then shifted by
        /// UpdateKeyboard. Click detection does not use them; it uses the leftMouseDown and
        /// rightMouseDown flags.
        /// </summary>
        MouseState mouseState = Mouse.GetState();
        MouseState mousePreviousState = Mouse.GetState();

        /// <summary>
        /// Raw window pixel coordinates of the cursor, set in Update and read again by Draw and its
        /// helpers.
        /// </summary>
        int mosX, mosY;
        /// <summary>
        /// mouseClick and rightClick are true only on the frame a button goes from up to down; the
        /// *MouseDown flags stay true while the button is held.
        /// </summary>
        bool leftMouseDown, rightMouseDown, mouseClick, rightClick;
        int pMosX, pMosY;
        bool mouseDrag;
        /// <summary>
        /// Reset each editor frame and set when the cursor lies strictly inside any enemy's
        /// collision rectangle. While it is set, toolbar hovering is suppressed.
        /// </summary>
        bool mouseOverExistingItem;
        Rectangle mouseClickRect = new Rectangle();
        Vector2 screenSize;
        Vector2 mouseScaled, mouseScreenScaled;
        Vector2 mousePos;
        bool drawProperties;
        /// <summary>
        /// Chooses both Content//Maps//map{n}.txt and Content//Levels//L{n}.xml. The number keys
        /// and the map label keep it between 1 and 9.
        /// </summary>
        int currentMapNumber = 1;
        int cameraTopScreen;
        bool showGrid = true;

        /// <summary>
        /// offset is this frame's vertical scroll step; totalOffset is the running sum. For
        /// example, holding Up for three frames gives offset.Y 10 and totalOffset.Y 30.
        /// </summary>
        Vector2 offset = new Vector2(0, 0);
        Vector2 totalOffset = new Vector2(0, 0);

        MouseState mState;

        bool mouseOverItem;
        /// <summary>
        /// Index of the hovered toolbar item and of the hovered enemy. Both keep their last value
        /// when nothing is under the cursor.
        /// </summary>
        int mouseItemIndex, mouseModelIndex;
        /// <summary>
        /// The enemy that follows the cursor while mouseDrag is set. It is an existing entry, a
        /// Ctrl-click clone or a new toolbar spawn.
        /// </summary>
        Enemy draggingSprite;
        /// <summary>
        /// Index into mapEditorSprites of the enemy whose properties panel is open. It is set on
        /// right click.
        /// </summary>
        int selectedSpriteIndex;

        /// <summary>
        /// Its Y of 800 is added to every artwork item when a level loads, which places the artwork
        /// 800 pixels lower on the screen.
        /// </summary>
        Vector2 backgroundStartPos = new Vector2(0, 800);
        Vector2 toolBarPos = new Vector2(1125, 20);

        Text text;
        Text debugText = new Text();

        ToolBar currentToolBar;
        ToolBarType currentToolBarType;
        Sprite saveSprite, loadSprite;
        Sprite upArrow, downArrow, pointer;


        bool showBackground = true;
        bool drawGrid = true;
        bool showForeground = true;

        /// <summary>
        /// Pending confirmation flags. Each stays set, and its prompt is drawn, until Y or N is
        /// held down.
        /// </summary>
        bool sureSave;
        bool sureLoad;

        /// <summary>
        /// Wraps modulo 8 in Update and DrawToolBar, so ToolBars.toolBarList needs at least eight
        /// entries.
        /// </summary>
        int toolBarIndex;

        Game game;

        /// <summary>
        /// Null until the first load. The layer indices stay 0 unless a layer with the matching
        /// name is found.
        /// </summary>
        GLEED2D.Level gleedLevel;
        int cloudLayer, groundLayer, propLayer;

        /// <summary>
        /// A single counter shared by all enemies, not read from the clicked enemy. For example,
        /// clicking enemy A's AI label twice and then enemy B's gives B script 3.
        /// </summary>
        int scriptNum;

        /// <summary>
        /// Only stores the game. Setup happens in Initialize and LoadContent, which the framework
        /// calls later.
        /// </summary>
        public MapEditor(Game game)
            : base(game)
        {
            this.game = game;
        }

        /// <summary>
        /// Forces a 1280x720 back buffer and then records the window's actual client size in
        /// screenSize.
        /// </summary>
        public override void Initialize()
        {
            Game1.graphics.PreferredBackBufferWidth = 1280;
            Game1.graphics.PreferredBackBufferHeight = 720;
            Game1.graphics.ApplyChanges();
            screenSize = new Vector2(Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height);

            Game.IsMouseVisible = true;

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            Content = new ContentManager(Game.Services);
            // A separate content manager rooted at "Content" loads the editor assets, while the
            // fonts load through Game.Content.
            Content.RootDirectory = "Content";
            spriteBatch = new CustomSpriteBatch(GraphicsDevice);
            Fonts.LoadFonts(Game.Content, 1280);
            // Must follow the creation of spriteBatch, which it receives. The Text instances are
            // created only after this call.
            Text.Initialize(spriteBatch, Fonts.kooten);
            ContentLoader.LoadMapEditorAssets(Content);

            text = new Text();

            // Toolbars must exist before the first one is chosen. CreateTaskBar comes after the
            // asset load because its sprites cut cells from ContentLoader.mapEditorButtons.
            ToolBars.InitializeToolBars(toolBarPos);

            currentToolBar = ToolBars.toolBarList[0];


            CreateTaskBar();

            
            base.LoadContent();
        }

        /// <summary>
        /// Loads L{n}.xml fresh from disk, finds the layer indices by name, then shifts every item
        /// down by backgroundStartPos.Y plus the current totalOffset.Y so the artwork lines up with
        /// the already-scrolled enemies. Each call builds a new level object, so the shifts of
        /// earlier loads do not stack.
        /// </summary>
        private void LoadGleedLevel()
        {
            gleedLevel = GLEED2D.Level.FromFile("Content//Levels//L" + currentMapNumber + ".xml", Game.Content);

            // If two layers share a name, the later index wins. A missing name leaves the field at
            // its previous value.
            for (int j = 0; j < gleedLevel.Layers.Count(); j++)
            {
                if (gleedLevel.Layers[j].Name == "Air")
                {
                    cloudLayer = j;
                }
                if (gleedLevel.Layers[j].Name == "Ground")
                {
                    groundLayer = j;
                }
                if (gleedLevel.Layers[j].Name == "Props")
                {
                    propLayer = j;
                }
            }

            for (int j = 0; j < gleedLevel.Layers.Count(); j++)
            {
                for (int p = 0; p < gleedLevel.Layers[j].Items.Count(); p++)
                {
                    // For example, with totalOffset.Y at 30, an item stored at Y 100 lands at 100
                    // + 800 + 30 = 930.
                    gleedLevel.Layers[j].Items[p].Position.Y += backgroundStartPos.Y + totalOffset.Y;
                }
            }
        }

        /// <summary>
        /// Each button cuts a 30x30 cell from the same texture at x 0, 30, 60, 90 and 120. SaveLoad
        /// tests a 30-pixel box centred on the save and load sprites' Position.
        /// </summary>
        private void CreateTaskBar()
        {
            pointer = new Sprite(ContentLoader.mapEditorButtons, new Vector2(0, 50), new Rectangle(0, 0, 30, 30), true);
            upArrow = new Sprite(ContentLoader.mapEditorButtons, new Vector2(30, 50), new Rectangle(30, 0, 30, 30), true);
            downArrow = new Sprite(ContentLoader.mapEditorButtons, new Vector2(60, 50), new Rectangle(60, 0, 30, 30), true);
            saveSprite = new Sprite(ContentLoader.mapEditorButtons, new Vector2(30, 75), new Rectangle(90, 0, 30, 30), true);
            loadSprite = new Sprite(ContentLoader.mapEditorButtons, new Vector2(90, 75), new Rectangle(120, 0, 30, 30), true);
        }

        /// <summary>
        /// Zero-based copy of the map number. DrawToolBar rebuilds currentMapNumber from it every
        /// frame, so SaveLoad writes it back after the number keys change the map.
        /// </summary>
        private int mapNumHolder = 0;

        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Update(GameTime gameTime)
        {
            // Checked before the IsActive gate, so Tab cycles toolbars even when the window has no
            // focus.
            if (ControllerManager.KeyJustPressed(Keys.Tab))
            {
                toolBarIndex = (toolBarIndex + 1) % 8;
            }

            if (Game.IsActive)
            {

                // T makes every enemy that has a weapon, except those whose texture name contains
                // "Boss", fire from its own position. This allows a quick test; the enemy
                // projectile list is updated and drawn further down.
                if (ControllerManager.KeyJustPressed(Keys.T))
                {
                    for (int i = 0; i < mapEditorSprites.Count(); i++)
                    {
                        if (!mapEditorSprites[i].texture.Name.Contains("Boss") && mapEditorSprites[i].weapon != null)
                        {
                            mapEditorSprites[i].weapon.Fire(mapEditorSprites[i].Position);
                        }

                    }
                }

                if (GameSetup.StateManager.currentState == GameState.MapEditor)
                {
                    if (ControllerManager.KeyJustPressed(Keys.R))
                    {
                        // Plays the map being edited; the editor is entered before any player is
                        // loaded, so player one gets the default data as on the press-start screen.
                        GameSetup.StateManager.currentLevel = currentMapNumber;
                        if (Player.Players == null)
                        {
                            Allure.XmlClasses.SaveLoadXML.CreateAndLoadDefaultDataFile(ControllerManager.playerOne);
                            Player.Load();
                            Player.SpawnPlayer(ControllerManager.playerOne);
                        }
                        // The state change takes effect through the state manager. This component
                        // keeps its lists, so they are still in place on returning to the editor.
                        GameSetup.StateManager.ChangeState(GameState.PlayingState);
                    }
                    //Update the map editor items

                    for (int i = 0; i < mapEditorSprites.Count(); i++)
                    {
                        // Applies the offset left by the previous frame's scroll keys, because
                        // scrolling runs later in this method. The artwork moves within
                        // MoveCamerasUpDown itself, so enemies follow it one frame later.
                        // Collision rectangles are refreshed only for enemies with Y between -200
                        // and 900.
                        mapEditorSprites[i].Position.Y += offset.Y;
                        if (mapEditorSprites[i].Position.Y > -200 && mapEditorSprites[i].Position.Y < 900)
                            mapEditorSprites[i].UpdateCollisionRectangle();
                    }

                    mouseOverItem = false;
                    mouseOverExistingItem = false;
                    mState = Mouse.GetState();
                    mosX = mState.X;
                    mosY = mState.Y;
                    mousePos = new Vector2(mosX, mosY);

                    //Check to see if clicked
                    bool wasLeftMouseDown = leftMouseDown;
                    bool wasRightMouseDown = rightMouseDown;
            
                    //if left mouse button is down
                    if (mState.LeftButton == ButtonState.Pressed)
                        leftMouseDown = true;
                    else
                        leftMouseDown = false;

                    //If mouse button is down but wasn't down last frame
                    if (leftMouseDown && !wasLeftMouseDown)
                        mouseClick = true;
                    else
                        mouseClick = false;



            

                    //if right mouse button is down
                    if (mState.RightButton == ButtonState.Pressed)
                        rightMouseDown = true;
                    else
                        rightMouseDown = false;

                    //If mouse button is down but wasn't down last frame
                    if (rightMouseDown && !wasRightMouseDown)
                        rightClick = true;
                    else
                        rightClick = false;


                    // The loop does not break. With overlapping enemies, the highest index sets
                    // mouseModelIndex and the right-click selection, while only the first hit
                    // starts a drag because mouseDrag is then true. A clone appended during the
                    // loop is tested too, but it cannot start a second drag.
                    for (int i = 0; i < mapEditorSprites.Count(); i++)
                    {
                        //Check over items
                        if (mosY > mapEditorSprites[i].CollisionRectangle.Top && mosY < mapEditorSprites[i].CollisionRectangle.Bottom &&
                            mosX > mapEditorSprites[i].CollisionRectangle.Left && mosX < mapEditorSprites[i].CollisionRectangle.Right)
                        {
                            mouseOverExistingItem = true;
                            mouseModelIndex = i;

                            //If we want to drag an existing item
                            if (mouseClick && !mouseDrag)
                            {

                                //drag new item
                                if (ControllerManager.KeyHeldDown(Keys.LeftControl))
                                {
                                    // Ctrl+click drags a copy and leaves the original in place.
                                    // The copy is appended to the end of the list.
                                    Enemy item = mapEditorSprites[i].Clone();
                                    mapEditorSprites.Add(item);
                                    draggingSprite = item;
                                }
                                else
                                {
                                    draggingSprite = mapEditorSprites[i];
                                }


                                mouseDrag = true;
                            }

                            //If we want to click on a specific item
                            if (rightClick)
                            {
                                drawProperties = true;
                                selectedSpriteIndex = i;
                            }

                        }

                    }

                    //Loop through the items in the dictionary of the toolbar
                    for (int i = 0; i < currentToolBar.ItemRectDictionary.Count(); i++)
                    {
                        // The dictionary is read with keys 0 to Count-1, so its keys must run
                        // contiguously from 0.
                        Rectangle itemRect = currentToolBar.ItemRectDictionary[i];

                        //Check to see if we're hovering over any labels
                        if (mosX > itemRect.X && mosX < itemRect.X + itemRect.Width
                            && mosY > itemRect.Y && mosY < itemRect.Y + itemRect.Height
                            && !mouseOverExistingItem)
                        {
                            mouseOverItem = true;
                            mouseItemIndex = i;
                            mouseClickRect = itemRect;
                        }
                    }

                    // A click on a toolbar item spawns a new enemy of that item's name at the
                    // cursor and starts dragging it. The index check skips rectangles that have no
                    // name entry.
                    if (mouseOverItem && mouseClick && mouseItemIndex < currentToolBar.NameDictionary.Count())
                    {
                        draggingSprite = EnemyInit.SpawnType(currentToolBar.NameDictionary[mouseItemIndex], new Vector2(mosX, mosY));
                        mapEditorSprites.Add(draggingSprite);
                        mouseDrag = true;
                    }

                    

                    //If we release
                    if (!leftMouseDown)
                    {
                        // Releasing the left button ends the drag, and the enemy stays at its last
                        // position.
                        mouseDrag = false;
                    }

                    if (mouseDrag)
                    {
                        //If we want to delete
                        if (ControllerManager.KeyJustPressed(Keys.Space))
                        {
                            mouseOverExistingItem = false;
                            drawProperties = false;
                            mouseDrag = false;
                            mapEditorSprites.Remove(draggingSprite);
                        }
                        else
                        {
                            draggingSprite.Position = new Vector2(mosX, mosY);
                        }

                    }

                    //If we're not clicking on anything close all properties
                    if (!mouseOverExistingItem && drawProperties && rightClick)
                    {
                        drawProperties = false;
                    }

                    //If we're clicking off the screen close all properties
                    if (mouseClick && mouseOverExistingItem)
                    {
                        drawProperties = false;
                    }

                    pMosX = mosX;
                    pMosY = mosY;

                    // Must run before the scroll keys and SaveLoad, which read keystate.
                    UpdateKeyboard();

                    // Only one arrow key scrolls per frame: up and down move 10 pixels, right and
                    // left move 50. Z holds the scroll, so the artwork, the enemies and the total
                    // scroll all stay put.
                    if (keystate.IsKeyDown(Keys.Z))
                    {
                        offset = Vector2.Zero;
                    }
                    else if (keystate.IsKeyDown(Keys.Up))
                    {
                        MoveCamerasUpDown(10);
                    }
                    else if (keystate.IsKeyDown(Keys.Down))
                    {
                        MoveCamerasUpDown(-10);
                    }
                    else if (keystate.IsKeyDown(Keys.Right))
                    {
                        MoveCamerasUpDown(50);
                    }
                    else if (keystate.IsKeyDown(Keys.Left))
                    {
                        MoveCamerasUpDown(-50);
                    }
                    else
                    {
                        offset.Y = 0;
                    }

                    // Runs after the mouse handling, so mouseClick here is this frame's click.
                    SaveLoad();
                }

                // Runs outside the MapEditor check, so the I, O and P toggles work in any state
                // while the window is active.
                UpdateShowLevelParts();


                //Update enemy projectiles
                for (int i = 0; i < Projectile.enemyProjectileList.Count(); i++)
                {
                    Projectile.enemyProjectileList[i].Update(gameTime);
                }

                //Update weapons
                for (int i = 0; i < mapEditorSprites.Count(); i++)
                {
                    if (mapEditorSprites[i].weapon != null)
                        mapEditorSprites[i].weapon.Update(gameTime);
                }


                base.Update(gameTime);
            }
        }



        private void UpdateShowLevelParts()
        {
            if (ControllerManager.KeyJustPressed(Keys.I))
            {
                showGrid = !showGrid;
            }
            if (ControllerManager.KeyJustPressed(Keys.O))
            {
                showBackground = !showBackground;
            }
            if (ControllerManager.KeyJustPressed(Keys.P))
            {
                showForeground = !showForeground;
            }
        }

        /// <summary>
        /// For each artwork item, visibility is decided from its position before this frame's
        /// offset is added. The test area spans X -200 to 1599 and Y -200 to 999, so the visibility
        /// flag lags one scroll step: an item at Y 995 moved down 10 stays visible until the next
        /// scroll.
        /// </summary>
        private void UpdateLevel()
        {
            if (gleedLevel != null)
            {
                for (int j = 0; j < gleedLevel.Layers.Count(); j++)
                {
                    for (int p = 0; p < gleedLevel.Layers[j].Items.Count(); p++)
                    {
                        if (new Rectangle(-200, -200, 1800, 1200).Contains((int)gleedLevel.Layers[j].Items[p].Position.X,
                                (int)gleedLevel.Layers[j].Items[p].Position.Y))
                        {
                            gleedLevel.Layers[j].Items[p].Visible = true;
                        }
                        else
                        {
                            gleedLevel.Layers[j].Items[p].Visible = false;
                        }

                        gleedLevel.Layers[j].Items[p].Position.Y += offset.Y;
                    }
                }
            }
        }

        /// <summary>
        /// The save and load prompts can both be pending at once. Holding Y then saves and loads in
        /// the same frame, save first. Y and N are checked as held keys, not fresh presses.
        /// </summary>
        public void SaveLoad()
        {
            //Open Save Confirmation
            if (mosX > saveSprite.Position.X - 15 && mosX < saveSprite.Position.X + 15 &&
                mosY > saveSprite.Position.Y - 15 && mosY < saveSprite.Position.Y + 15)
            {
                if (mouseClick)
                {
                    sureSave = true;
                }
            }

            //Open Load Confirmation
            if (mosX > loadSprite.Position.X - 15 && mosX < loadSprite.Position.X + 15 &&
                mosY > loadSprite.Position.Y - 15 && mosY < loadSprite.Position.Y + 15)
            {
                if (mouseClick)
                {
                    sureLoad = true;
                }
            }

            if (sureSave)
            {
                if (keystate.IsKeyDown(Keys.Y))
                {
                    mouseItemIndex = 0;
                    // Writes the map beside the running game, then tries a copy four directories
                    // up under AllureContent. Any exception from the copy is swallowed, but a
                    // failure of the first write escapes from Update.
                    Write("Content//Maps//map" + currentMapNumber + ".txt");
                    try{
                    Write(".//..//..//..//..//AllureContent//Maps//map" + currentMapNumber + ".txt");
                    }catch(Exception){}
                    sureSave = false;
                }
                else if (keystate.IsKeyDown(Keys.N))
                {
                    sureSave = false;
                }
            }

            if (sureLoad)
            {
                if (keystate.IsKeyDown(Keys.Y))
                {
                    mouseItemIndex = 0;
                    Read();
                    sureLoad = false;
                }
                else if (keystate.IsKeyDown(Keys.N))
                {
                    sureLoad = false;
                }
            }

            // Each held number key overwrites the previous result, so holding several keys picks
            // the highest.
            if (keystate.IsKeyDown(Keys.D1))
                currentMapNumber = 1;
            if (keystate.IsKeyDown(Keys.D2))
                currentMapNumber = 2;
            if (keystate.IsKeyDown(Keys.D3))
                currentMapNumber = 3;
            if (keystate.IsKeyDown(Keys.D4))
                currentMapNumber = 4;
            if (keystate.IsKeyDown(Keys.D5))
                currentMapNumber = 5;
            if (keystate.IsKeyDown(Keys.D6))
                currentMapNumber = 6;
            if (keystate.IsKeyDown(Keys.D7))
                currentMapNumber = 7;
            if (keystate.IsKeyDown(Keys.D8))
                currentMapNumber = 8;
            if (keystate.IsKeyDown(Keys.D9))
                currentMapNumber = 9;
            mapNumHolder = currentMapNumber - 1;
        }

        /// <summary>
        /// The distance is in pixels; positive moves the level down the
        /// screen.
        /// </summary>
        private void MoveCamerasUpDown(int distance)
        {
            // Sets the offset rather than adding to it, so each frame moves by exactly this
            // distance while totalOffset accumulates. UpdateLevel moves the artwork right away;
            // the enemies take up offset at the start of the next Update.
            offset.Y = distance;
            totalOffset = totalOffset + offset;

            UpdateLevel();
        }


        /// <summary>
        /// Updates the state based on input
        /// </summary>
        private void UpdateKeyboard()
        {
            // The mouse and keyboard snapshots are each shifted back one frame before fresh state
            // is read.
            mousePreviousState = mouseState;
            mouseState = Mouse.GetState();

            prevKeyState = keystate;
            keystate = Keyboard.GetState();
        }



        int drawOn = 0;
        bool draw = false;

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Draw(GameTime gameTime)
        {
            // Everything is submitted between one Begin and End in this order: background, debug
            // text, toolbar, labels, prompts, save/load buttons, enemies, foreground, grid,
            // properties panel, projectiles.
            if (GameSetup.StateManager.currentState == GameState.MapEditor)
            {
                drawOn = (drawOn + 1) % 2;


                spriteBatch.Begin();

                if (showBackground)
                {
                    DrawBackground(spriteBatch);
                }

                if (Config.debug)
                {
                    debugText.DrawText(0, 0, "Side View Camera Debug Items");
                    debugText.DrawText(0, 50, "OffsetPos " + totalOffset.ToString());
                    debugText.DrawText(0, 200, "Enemy Count " + mapEditorSprites.Count.ToString());
                }

                DrawToolBar();

                if (!Config.debug)
                {
                    if (mouseOverItem && !mouseOverExistingItem && !mouseDrag)
                    {
                        // Guards against toolbar rectangles that have no matching name entry.
                        if (mouseItemIndex <= currentToolBar.NameDictionary.Count() - 1)
                        {
                            text.DrawText(400, 20, currentToolBar.NameDictionary[mouseItemIndex]);
                        }
                    }
                }

                if (mouseOverExistingItem && !mouseDrag)
                {
                    text.DrawText(400, 20, "Name" + mapEditorSprites[mouseModelIndex].enemyType.ToString());
                }
                else if (mouseDrag)
                {
                    text.DrawText(400, 20, "Moving " + draggingSprite.enemyType.ToString());
                }

                if (sureSave)
                {
                    text.DrawText(0, 100, "Press Y to Save or N to Cancel");
                }

                if (sureLoad)
                {
                    text.DrawText(0, 100, "Press Y to Load or N to Cancel");
                }


                //Draw the taskbar things
                DrawTaskBar();

                for (int i = 0; i < mapEditorSprites.Count(); i++)
                {
                    // Only enemies whose position lies within X -100 to 2299 and Y -100 to 1099
                    // are drawn.
                    if (new Rectangle(-100, -100, 2400, 1200).Contains(new Point((int)mapEditorSprites[i].Position.X,
                        (int)mapEditorSprites[i].Position.Y)))
                    {
                        mapEditorSprites[i].Draw(spriteBatch);
                    }
                }

                if (showForeground)
                {
                    DrawForeGround(spriteBatch);
                }

                if (drawGrid)
                    DrawGrid(20, 20);

                if (drawProperties)
                {
                    // selectedSpriteIndex is set on right click and must still point into the list
                    // while the panel is open.
                    ShowEnemyProperties(mapEditorSprites[selectedSpriteIndex]);
                }


                //Draw enemy projectiles
                for (int i = 0; i < Projectile.enemyProjectileList.Count(); i++)
                {
                    Projectile.enemyProjectileList[i].Draw(spriteBatch, true);
                }

                spriteBatch.End();

                base.Draw(gameTime);
            }
        }

        /// <summary>
        /// Draws the Ground and Props layers by the indices found in LoadGleedLevel. Draws nothing
        /// until a level has been loaded.
        /// </summary>
        private void DrawBackground(SpriteBatch spriteBatch)
        {
            if (gleedLevel != null && gleedLevel.Layers.Count > 0)
            {
                if (gleedLevel.Layers[groundLayer] != null)
                    gleedLevel.Layers[groundLayer].draw(spriteBatch);
                if (gleedLevel.Layers[propLayer] != null)
                    gleedLevel.Layers[propLayer].draw(spriteBatch);
            }
        }

        /// <summary>
        /// The cloud layer is drawn only when the level has more than two layers.
        /// </summary>
        private void DrawForeGround(SpriteBatch spriteBatch)
        {
            if (showForeground)
            {
                if (gleedLevel != null && gleedLevel.Layers.Count > 2)
                    gleedLevel.Layers[cloudLayer].draw(spriteBatch);
            }
        }

        /// <summary>
        /// The toolbar and map switches live here because DrawClickText both draws a label and
        /// reports a click, using the cursor state from the last Update. The old toolbar is drawn
        /// before currentToolBar is reassigned, so a switch shows on the next frame.
        /// </summary>
        private void DrawToolBar()
        {
            currentToolBar.Draw(spriteBatch);
            if (!Config.debug)
            {
                if (text.DrawClickText(800, 0, "ToolBar: " + currentToolBar.name, mosX, mosY, mouseClick))
                {
                    toolBarIndex = (toolBarIndex + 1) % 8;
                }
            }
            currentToolBar = ToolBars.toolBarList[toolBarIndex];


            if (text.DrawClickText(150, 60, "Map " + currentMapNumber.ToString(), mosX, mosY, mouseClick))
            {
                // Clicking the map label cycles maps 1 to 9. SaveLoad keeps mapNumHolder in step
                // with the number keys, so the label cycles on from the map they chose.
                mapNumHolder = (mapNumHolder + 1) % 9;
            }
            // Runs every frame, so currentMapNumber always follows mapNumHolder. For example, a
            // holder of 8 cycles to 0, giving map 1.
            currentMapNumber = mapNumHolder + 1;
        }

        private void DrawTaskBar()
        {
            saveSprite.Draw(spriteBatch);
            loadSprite.Draw(spriteBatch);
        }

        /// <summary>
        /// mouseClickPosX records the cursor X when a press starts. mouseChangeX is the horizontal
        /// distance dragged since then; it is recomputed each held frame and reset to 0 at the end
        /// of each panel draw.
        /// </summary>
        int mouseClickPosX, mouseChangeX;
        int previousHealth;
        int previousPwrLvl;
        int previousWeaponPowerup;
        /// <summary>
        /// Each property row is a clickable label. Rows given mouseClick act once per press, and
        /// rows given leftMouseDown act on every frame the button is held over them.
        /// </summary>
        private void ShowEnemyProperties(Enemy enemy)
        {
            if (leftMouseDown)
            {
                if (mouseClick)
                {
                    // On the press frame mouseChangeX stays 0, so dragged values start exactly at
                    // the stored previous value.
                    mouseClickPosX = mosX;
                }
                else
                {
                    mouseChangeX = mosX - mouseClickPosX;
                }
            }


            text.DrawText(100, 250, enemy.enemyType.ToString());

            if (text.DrawClickText(100, 300, "AI  " + enemy.aiScript.ToString(), mosX, mosY, mouseClick))
            {
                // Cycles the AI script through 0 to 19 using the shared scriptNum.
                enemy.aiScript = (Enemy.AIScript)(scriptNum = (scriptNum + 1) %
                    20);
            }

            if (text.DrawClickText(100, 350, "Health  " + enemy.health.ToString(), mosX, mosY, leftMouseDown))
            {
                if (mouseClick)
                {
                    previousHealth = enemy.health;
                }

                // mouseChangeX is divided as an integer, so health moves in steps
                // of 5 per 10 pixels of drag; a 37 pixel drag to the right adds 15, a 9 pixel drag
                // adds nothing.
                enemy.health = previousHealth + (mouseChangeX / 10) * 5;
            }

            if (text.DrawClickText(100, 400, "PowerLevel  " + enemy.powerLevel.ToString(), mosX, mosY, leftMouseDown))
            {
                if (mouseClick)
                {
                    previousPwrLvl = enemy.powerLevel;
                }
                // Adds one level per 20 pixels of drag, truncated toward zero: a 45-pixel drag
                // adds (int)2.25 = 2. A stored value of 21 or more is set to 20 instead.
                enemy.powerLevel = enemy.powerLevel < 21 ? previousPwrLvl + (int)(mouseChangeX / 20f) : 20;
            }

            if (text.DrawClickText(100, 450, "WeaponPowerup  " + enemy.weaponPowerupType.ToString(), mosX, mosY, mouseClick))
            {
                // The shared counter advances by one per click and is taken modulo 4. The tints
                // match those applied when a map is read.
                enemy.SetWeaponPowerup((++enemyWeaponPowerupInt) % 4);
                if (enemy.weaponPowerupType == WeaponPowerupType.Laser)
                {
                    enemy.Tint = Color.Yellow;
                }
                else if (enemy.weaponPowerupType == WeaponPowerupType.Missile)
                {
                    enemy.Tint = Color.Red;
                }
                else if (enemy.weaponPowerupType == WeaponPowerupType.SpreadGun)
                {
                    enemy.Tint = Color.Blue;
                }
                else
                {
                    enemy.Tint = Color.White;
                }
            }

            // Shows and advances the shared flag counter, which wraps from 9 to 0, and copies it
            // to the enemy. With leftMouseDown passed, it advances once per frame the button is
            // held over the label.
            if (text.DrawClickText(100, 500, "Flag  " + flag.ToString(), mosX, mosY, leftMouseDown))
            {

                flag = (flag + 1) % 10;
                enemy.flag = flag;
            }
            mouseChangeX = 0;
        }

        /// <summary>
        /// Draws numHigh horizontal and numWide vertical one-pixel lines every 100 pixels, starting
        /// at 100. With 20 of each, lines run from 100 to 2000. The grid is fixed to the screen and
        /// does not follow totalOffset.
        /// </summary>
        private void DrawGrid(int numWide, int numHigh)
        {

            if (showGrid)
            {
                for (int i = 0; i < numHigh; i++)
                {
                    spriteBatch.Draw(ContentLoader.nullTexture, new Rectangle(-100, 100 + (i * 100), 1500, 1), Color.White);
                }
                for (int i = 0; i < numWide; i++)
                {
                    spriteBatch.Draw(ContentLoader.nullTexture, new Rectangle(100 + (i * 100), -100, 1, 1000), Color.White);
                }
            }
        }

        private int enemyWeaponPowerupInt;

        private int flag;
        private int weapon;
        /// <summary>
        /// FileMode.Create truncates any existing file. Each enemy becomes eight lines: "Enemy i",
        /// type name, unscrolled X Y, on-screen X Y, AI script number, health, weapon powerup
        /// number, flag. Read depends on this exact order.
        /// </summary>
        public void Write(string path)
        {
            streamWriter = new StreamWriter(File.Open(path, FileMode.Create, FileAccess.ReadWrite));
            
            for (int i = 0; i < mapEditorSprites.Count(); i++)
            {
                // Removes the scroll so the saved position is independent of the current view. For
                // example, an enemy at Y 530 with totalOffset.Y 30 is saved with Y 500.
                Vector2 positionMinusOffset = new Vector2(mapEditorSprites[i].Position.X - totalOffset.X,
                                                          mapEditorSprites[i].Position.Y - totalOffset.Y);

                streamWriter.WriteLine("Enemy " + i);
                streamWriter.WriteLine(mapEditorSprites[i].enemyType.ToString());
                // The int casts truncate fractional positions toward zero.
                streamWriter.WriteLine((int)positionMinusOffset.X + " " + (int)positionMinusOffset.Y);
                streamWriter.WriteLine((int)mapEditorSprites[i].Position.X + " " + (int)mapEditorSprites[i].Position.Y);
                streamWriter.WriteLine((int)mapEditorSprites[i].aiScript);
                streamWriter.WriteLine(mapEditorSprites[i].health);
                streamWriter.WriteLine((int)mapEditorSprites[i].weaponPowerupType);
                streamWriter.WriteLine(mapEditorSprites[i].flag);

            }
            streamWriter.Close();
        }

        /// <summary>
        /// Reloads the artwork, empties the enemy list, then reads eight-line records until the
        /// file ends. Each enemy is rebuilt at its unscrolled position plus the current
        /// totalOffset, so the layout lines up with the artwork loaded at that same offset. Only
        /// the Content copy of the map is read.
        /// </summary>
        public void Read()
        {
            LoadGleedLevel();

            // The paired i++ and i-- keep i at 0, so the first element is removed until the list
            // is empty.
            for (int i = 0; i < mapEditorSprites.Count(); i++, i--)
            {
                mapEditorSprites.RemoveAt(i);
            }
            // The properties panel pointed into the old list.
            drawProperties = false;

            // File.Open with FileMode.Open throws if the map file does not exist, and the
            // exception leaves Update.
            streamReader = new StreamReader(File.Open("Content//Maps//map" + currentMapNumber+".txt",
                FileMode.Open));
            string line = "";

            string enemyType;
            Vector2 enemyPreOffsetPos;
            int enemyAiScript;
            int enemyHealth;
            int enemyWeaponPowerup;
            int enemyFlag;

            while (!streamReader.EndOfStream)
            {
                line = streamReader.ReadLine();
                //Now just over the item number
                string[] lineParts = line.Split(' ');

                // The record header is "Enemy" followed by its index; the index is parsed from the
                // second word.
                int enemyNumber = Convert.ToInt32(lineParts[1]);

                line = streamReader.ReadLine();
                enemyType = line;

                line = streamReader.ReadLine();
                lineParts = line.Split(' ');

                enemyPreOffsetPos = new Vector2(Convert.ToInt32(lineParts[0]), Convert.ToInt32(lineParts[1]));

                line = streamReader.ReadLine();
                lineParts = line.Split(' ');
                Vector2 enemyPos = new Vector2(Convert.ToInt32(lineParts[0]), Convert.ToInt32(lineParts[1]));

                line = streamReader.ReadLine();
                enemyAiScript = Convert.ToInt32(line);
                line = streamReader.ReadLine();
                enemyHealth = Convert.ToInt32(line);
                line = streamReader.ReadLine();
                enemyWeaponPowerup = Convert.ToInt32(line);
                line = streamReader.ReadLine();
                enemyFlag = Convert.ToInt32(line);

                // The type is written by enemyType.ToString in Write and turned back into a type
                // here.
                Enemy enemy = EnemyInit.SpawnType(Enemy.GetTypeFromString(enemyType), new Vector2(enemyPreOffsetPos.X + totalOffset.X,
                    enemyPreOffsetPos.Y + totalOffset.Y));
                //Sets the weapon powerup and tints it to its color
                enemy.SetWeaponPowerup(enemyWeaponPowerup);
                if (enemy.weaponPowerupType == WeaponPowerupType.Laser)
                {
                    enemy.Tint = Color.Yellow;
                }
                else if (enemy.weaponPowerupType == WeaponPowerupType.Missile)
                {
                    enemy.Tint = Color.Red;
                }
                else if (enemy.weaponPowerupType == WeaponPowerupType.SpreadGun)
                {
                    enemy.Tint = Color.Blue;
                }
                else
                {
                    enemy.Tint = Color.White;
                }
                // The integers are cast straight back to the enum, matching the int casts used in
                // Write.
                enemy.aiScript = (Enemy.AIScript)enemyAiScript;
                enemy.health = enemyHealth;
                enemy.flag = enemyFlag;
                mapEditorSprites.Add(enemy);
            }
            streamReader.Close();
        }

        /// <summary>
        /// Opening the current map's file with FileMode.Create and closing it at once leaves it
        /// empty.
        /// </summary>
        private void ClearMapFile()
        {
            streamWriter = new StreamWriter(File.Open("Content//Maps//map" + currentMapNumber + ".txt", FileMode.Create,
                FileAccess.ReadWrite));
            streamWriter.Close();
        }
    }
}
