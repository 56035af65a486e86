/*
 * Polls up to four gamepads and the keyboard and turns their raw state into static flags and query
 * helpers for the rest of the game. Update must run once per frame before anything reads those
 * flags or helpers. It first moves each current state into its "old" slot and then reads fresh
 * input, so a "just pressed" result means down now but not down at the previous poll. Two sets of
 * pad states are kept: one read through the player slots playerOne to playerFour, and one read by
 * physical pad index for the PlayerIndex and int overloads. The setup methods bind playerOne and
 * playerTwo to a pad when Start is pressed and set the availability flags that gate Update's
 * per-player blocks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Allure
{
	/// <summary>
	/// All data is static, so every caller shares one set of input state no matter how many
	/// instances exist.
	/// </summary>
	public class ControllerManager
	{

		//Micellaneous Variables
		public static bool backJustPressedAny = false;
		public static bool rightTriggerPressedAny = false;


		/// <summary>
		/// A list of the four playerstates in use
		/// </summary>
		public static GamePadState[] padState = new GamePadState[4];
		/// <summary>
		/// padOldState holds the previous poll of padState, and ButtonJustPressedAny compares the
		/// two entry by entry. Both are indexed by player slot (0 is playerOne, 3 is playerFour),
		/// not by physical pad.
		/// </summary>
		public static GamePadState[] padOldState = new GamePadState[4];

		/// <summary>
		/// These are indexed by physical pad: the PlayerIndex overloads cast the index to int, so
		/// PlayerIndex.Three reads fixedPadState[2] whichever player slot that pad is bound to.
		/// </summary>
		public static GamePadState[] fixedPadState = new GamePadState[4];
		public static GamePadState[] fixedOldPadState = new GamePadState[4];

		//The 4 Player indexes we can choose from so we can assign player inputs
		public static PlayerIndex playerOne,playerTwo,playerThree,playerFour;

		//Booleans for telling if our playerOne & playerTwo are available/already defined
		public static bool playerOneAvailable = false;
		/// <summary>
		/// When both of the first two flags are false, Update skips every per-player and "Any"
		/// block, and those flags keep whatever value they had last.
		/// </summary>
		public static bool playerTwoAvailable = false;
		public static bool playerThreeAvailable = false;
		public static bool playerFourAvailable = false;

		//Controller States
		public static GamePadState pad1State,pad1OldState;
		/// <summary>
		/// pad1State to pad4State always hold the same values as padState[0] to padState[3],
		/// because Update writes both in one chained assignment.
		/// </summary>
		public static GamePadState pad2State,pad2OldState;
		public static GamePadState pad3State,pad3OldState;
		public static GamePadState pad4State,pad4OldState;

		//Checks if a button just hit
		#region ButtonJustPressedBool

		public static bool aJustPressed1 = false,bJustPressed1 = false,xJustPressed1 = false, yJustPressed1 = false;
		/// <summary>
		/// Each JustPressed flag is true for only one Update per press. On the next frame the old
		/// state also shows the button down, so the flag drops back to false while the button stays
		/// held.
		/// </summary>
		public static bool leftJustPressed1 = false,rightJustPressed1 = false,upJustPressed1 = false, downJustPressed1 = false;
		public static bool startJustPressed1 = false; public static bool rightBumperJustPressed1 = false,leftBumperJustPressed1 = false, leftTriggerJustPressed1 = false, rightTriggerJustPressed1 = false;

		public static bool aJustPressed2 = false,bJustPressed2 = false,xJustPressed2 = false, yJustPressed2 = false;
		public static bool leftJustPressed2 = false,rightJustPressed2 = false,upJustPressed2 = false, downJustPressed2 = false;
		public static bool startJustPressed2 = false; public static bool rightBumperJustPressed2 = false,leftBumperJustPressed2 = false, leftTriggerJustPressed2 = false, rightTriggerJustPressed2 = false;

		public static bool aJustPressed3 = false,bJustPressed3 = false,xJustPressed3 = false, yJustPressed3 = false;
		public static bool leftJustPressed3 = false,rightJustPressed3 = false,upJustPressed3 = false, downJustPressed3 = false;
		public static bool startJustPressed3 = false; public static bool rightBumperJustPressed3 = false,leftBumperJustPressed3 = false, leftTriggerJustPressed3 = false, rightTriggerJustPressed3 = false;

		public static bool aJustPressed4 = false,bJustPressed4 = false,xJustPressed4 = false, yJustPressed4 = false;
		public static bool leftJustPressed4 = false,rightJustPressed4 = false,upJustPressed4 = false, downJustPressed4 = false;
		public static bool startJustPressed4 = false; public static bool rightBumperJustPressed4 = false,leftBumperJustPressed4 = false, leftTriggerJustPressed4 = false, rightTriggerJustPressed4 = false;

		/// <summary>
		/// Any flags OR the four per-player flags together, and some of them also add a keyboard
		/// edge of their own.
		/// </summary>
		public static bool aJustPressedAny = false, bJustPressedAny = false, xJustPressedAny = false, yJustPressedAny = false,
						   leftJustPressedAny = false, rightJustPressedAny = false, upJustPressedAny = false, downJustPressedAny = false,
						   startJustPressedAny = false, rightBumperJustPressedAny = false, leftBumperJustPressedAny = false, leftTriggerJustPressedAny = false, rightTriggerJustPressedAny = false;
		#endregion

		//Checks if a button has been pressed
		#region ButtonPressedBool

		public static bool aPressed1 = false, bPressed1 = false, leftPressed1 = false, rightPressed1 = false, upPressed1 = false,
						   downPressed1 = false, xPressed1 = false,yPressed1 = false, startPressed1 = false, rightBumperPressed1 = false,
						   leftBumperPressed1 = false,leftTriggerPressed1 = false, rightTriggerPressed1 = false;

		/// <summary>
		/// Pressed flags are levels rather than edges: they stay true on every Update for as long
		/// as the input is held.
		/// </summary>
		public static bool aPressed2 = false, bPressed2 = false, leftPressed2 = false, rightPressed2 = false, upPressed2 = false,
						   downPressed2 = false, xPressed2 = false, yPressed2 = false, startPressed2 = false, rightBumperPressed2 = false,
						   leftBumperPressed2 = false, leftTriggerPressed2 = false, rightTriggerPressed2 = false;

		public static bool aPressed3 = false, bPressed3 = false, leftPressed3 = false, rightPressed3 = false, upPressed3 = false,
						   downPressed3 = false, xPressed3 = false, yPressed3 = false, startPressed3 = false, rightBumperPressed3 = false,
						   leftBumperPressed3 = false, leftTriggerPressed3 = false, rightTriggerPressed3 = false;

		public static bool aPressed4 = false, bPressed4 = false, leftPressed4 = false, rightPressed4 = false, upPressed4 = false,
						   downPressed4 = false, xPressed4 = false, yPressed4 = false, startPressed4 = false, rightBumperPressed4 = false,
						   leftBumperPressed4 = false, leftTriggerPressed4 = false, rightTriggerPressed4 = false;

		public static bool aPressedAny = false, bPressedAny = false, xPressedAny = false, yPressedAny = false,
						   leftPressedAny = false, rightPressedAny = false, upPressedAny = false, downPressedAny = false,
						   startPressedAny = false, rightBumperPressedAny = false, leftBumperPressedAny = false, leftTriggerPressedAny = false;

		#endregion

		#region KeyAndPadState

		/// <summary>
		/// One keyboard state pair is shared by all players. It is read for playerOne, and the
		/// PlayerIndex helpers below consult it whatever index they are given.
		/// </summary>
		public static KeyboardState keyState;
		public static KeyboardState keyStateOld;

		public static bool playerOneSet = false;
		/// <summary>
		/// Once playerTwoSet is true, ControllerSetupPlayerTwo stops reassigning playerTwo, so that
		/// binding is made only once.
		/// </summary>
		public static bool playerTwoSet = false;
		/// <summary>
		/// While canPushbutton is false, both ControllerSetupPlayerOne and ControllerSetupPlayerTwo
		/// do nothing.
		/// </summary>
		public static bool canPushbutton = true;

		#endregion


		#region Joystick Code
		/// <summary>
		/// Left stick positions are tracked for the first two slots only. Update applies a 0.05
		/// dead zone to them, and the old positions let it detect the stick leaving the centre.
		/// </summary>
		private static Vector2 leftStickPos1, leftStickPos2;
		private static Vector2 leftStickOldPos1, leftStickOldPos2;

		private static Vector2 rightStickPos1, rightStickPos2;
		private static Vector2 rightStickOldPos1, rightStickOldPos2;



		#endregion

		#region Trigger Code
		/// <summary>
		/// Trigger readings lie between 0 and 1. Update snaps values below 0.01 to zero, and the
		/// old values keep the previous frame's reading.
		/// </summary>
		private static float rightTriggerValue1, leftTriggerValue1;
		private static float rightTriggerValue2, leftTriggerValue2;
		private static float rightTriggerValue3, leftTriggerValue3;
		private static float rightTriggerValue4, leftTriggerValue4;

		private static float rightTriggerOldValue1, leftTriggerOldValue1;
		private static float rightTriggerOldValue2, leftTriggerOldValue2;
		private static float rightTriggerOldValue3, leftTriggerOldValue3;
		private static float rightTriggerOldValue4, leftTriggerOldValue4;
		#endregion

		/// <summary>
		/// The Game argument is not used; every member is static.
		/// </summary>
		public ControllerManager(Game game)
		{
		}

		#region Update
		public static void Update(GameTime gameTime)
		{
			//Fill up old states
			//Set the States for every single dude.
			pad1OldState = padOldState[0] = pad1State;
			pad2OldState = padOldState[1] = pad2State;
			pad3OldState = padOldState[2] = pad3State;
			pad4OldState = padOldState[3] = pad4State;

			// Player slots that no setup method has assigned still hold the enum default
			// PlayerIndex.One, so those slots read the first physical pad.
			pad1State = padState[0] = GamePad.GetState(playerOne);
			pad2State = padState[1] = GamePad.GetState(playerTwo);
			pad3State = padState[2] = GamePad.GetState(playerThree);
			pad4State = padState[3] = GamePad.GetState(playerFour);

			// The fixed arrays always follow physical pads One to Four, whatever the player slot
			// assignments are.
			fixedOldPadState[0] = fixedPadState[0];
			fixedOldPadState[1] = fixedPadState[1];
			fixedOldPadState[2] = fixedPadState[2];
			fixedOldPadState[3] = fixedPadState[3];

			fixedPadState[0] = GamePad.GetState(PlayerIndex.One);
			fixedPadState[1] = GamePad.GetState(PlayerIndex.Two);
			fixedPadState[2] = GamePad.GetState(PlayerIndex.Three);
			fixedPadState[3] = GamePad.GetState(PlayerIndex.Four);

			keyStateOld = keyState;
			keyState = Keyboard.GetState(playerOne);

			//Set the old positions (Joysticks).
			leftStickOldPos1 = leftStickPos1;
			leftStickOldPos2 = leftStickPos2;

			#region AnalogLeftRight
			leftStickPos1 = pad1State.ThumbSticks.Left;
			leftStickPos2 = pad2State.ThumbSticks.Left;

			// Components with magnitude under 0.05 become exactly 0, and the "== 0" tests in the
			// stick edge checks rely on that. For example, X = 0.03 becomes 0, while X = -0.3 is
			// kept.
			if (Math.Abs(leftStickPos1.Y) < 0.05f)
			{
				leftStickPos1.Y = 0;
			}
			if (Math.Abs(leftStickPos1.X) < 0.05f)
			{
				leftStickPos1.X = 0;
			}
			if (Math.Abs(leftStickPos2.Y) < 0.05f)
			{
				leftStickPos2.Y = 0;
			}
			if (Math.Abs(leftStickPos2.X) < 0.05f)
			{
				leftStickPos2.X = 0;
			}
			if (Math.Abs(rightStickPos1.Y) < 0.05f)
			{
				rightStickPos1.Y = 0;
			}
			if (Math.Abs(rightStickPos1.X) < 0.05f)
			{
				rightStickPos1.X = 0;
			}

			#endregion

			#region assign to old Values


			// The old trigger values must be saved before the reads below overwrite the current
			// ones.
			leftTriggerOldValue1 = leftTriggerValue1;
			leftTriggerOldValue2 = leftTriggerValue2;
			leftTriggerOldValue3 = leftTriggerValue3;
			leftTriggerOldValue4 = leftTriggerValue4;
			rightTriggerOldValue1 = rightTriggerValue1;
			rightTriggerOldValue2 = rightTriggerValue2;
			rightTriggerOldValue3 = rightTriggerValue3;
			rightTriggerOldValue4 = rightTriggerValue4;
			leftTriggerValue1 = pad1State.Triggers.Left;
			leftTriggerValue2 = pad2State.Triggers.Left;
			leftTriggerValue3 = pad3State.Triggers.Left;
			leftTriggerValue4 = pad4State.Triggers.Left;
			rightTriggerValue1 = pad1State.Triggers.Right;
			rightTriggerValue2 = pad2State.Triggers.Right;
			rightTriggerValue3 = pad3State.Triggers.Right;
			rightTriggerValue4 = pad4State.Triggers.Right;

			// Tiny trigger readings are forced to 0. For example, 0.004 becomes 0, while 0.3 is
			// kept.
			if (Math.Abs(leftTriggerValue1) < 0.01f)
			{
				leftTriggerValue1 = 0;
			}
			if (Math.Abs(leftTriggerValue2) < 0.01f)
			{
				leftTriggerValue2 = 0;
			}
			if (Math.Abs(leftTriggerValue3) < 0.01f)
			{
				leftTriggerValue3 = 0;
			}
			if (Math.Abs(leftTriggerValue4) < 0.01f)
			{
				leftTriggerValue4 = 0;
			}

			if (Math.Abs(rightTriggerValue1) < 0.01f)
			{
				rightTriggerValue1 = 0;
			}
			if (Math.Abs(rightTriggerValue2) < 0.01f)
			{
				rightTriggerValue2 = 0;
			}
			if (Math.Abs(rightTriggerValue3) < 0.01f)
			{
				rightTriggerValue3 = 0;
			}
			if (Math.Abs(rightTriggerValue4) < 0.01f)
			{
				rightTriggerValue4 = 0;
			}
			// Counting as pressed needs a pull past 0.2: for example, 0.15 gives false and 0.25
			// gives true. Only slot one's left trigger is evaluated here.
			if (leftTriggerValue1 > 0.2f)
			{
				leftTriggerPressed1 = true;
			}
			else
			{
				leftTriggerPressed1 = false;
			}
			#endregion

			#region ButtonState
			//If playerOne IS available ->
			//Get the Button Data for Player One's Controller
			//Player 1
			#region PlayerOneControls
			if (playerOneAvailable == true)
			{

				// Either source is enough: a pad edge, or the matching keyboard key going down
				// this frame.
				aJustPressed1 = (pad1State.Buttons.A == ButtonState.Pressed && pad1OldState.Buttons.A != ButtonState.Pressed) || (keyState.IsKeyDown(Keys.A) && keyStateOld.IsKeyUp(Keys.A));
				bJustPressed1 = (pad1State.Buttons.B == ButtonState.Pressed && pad1OldState.Buttons.B != ButtonState.Pressed) || (keyState.IsKeyDown(Keys.B) && keyStateOld.IsKeyUp(Keys.B));
				xJustPressed1 = (pad1State.Buttons.X == ButtonState.Pressed && pad1OldState.Buttons.X != ButtonState.Pressed) || (keyState.IsKeyDown(Keys.X) && keyStateOld.IsKeyUp(Keys.X));
				yJustPressed1 = (pad1State.Buttons.Y == ButtonState.Pressed && pad1OldState.Buttons.Y != ButtonState.Pressed) || (keyState.IsKeyDown(Keys.Y) && keyStateOld.IsKeyUp(Keys.Y));

				// In C#, && binds tighter than ||, so each source forms its own edge test. The
				// stick source fires only when the stick is past 0.05 now and was exactly 0
				// before. For example, old X 0 and new X -0.4 gives true; on the next frame old X
				// is -0.4, so the flag stays false until the stick returns inside the dead zone.
				leftJustPressed1 = (pad1State.DPad.Left == ButtonState.Pressed) && (pad1OldState.DPad.Left != ButtonState.Pressed) || (leftStickPos1.X < -0.05f && leftStickOldPos1.X == 0) || (keyState.IsKeyDown(Keys.Left) && keyStateOld.IsKeyUp(Keys.Left));
				rightJustPressed1 = (pad1State.DPad.Right == ButtonState.Pressed) && (pad1OldState.DPad.Right != ButtonState.Pressed) || (leftStickPos1.X > 0.05f && leftStickOldPos1.X == 0) || (keyState.IsKeyDown(Keys.Right) && keyStateOld.IsKeyUp(Keys.Right));
				upJustPressed1 = (pad1State.DPad.Up == ButtonState.Pressed) && (pad1OldState.DPad.Up != ButtonState.Pressed) || (leftStickPos1.Y > 0.05f && leftStickOldPos1.Y == 0) || (keyState.IsKeyDown(Keys.Up) && keyStateOld.IsKeyUp(Keys.Up));
				downJustPressed1 = (pad1State.DPad.Down == ButtonState.Pressed) && (pad1OldState.DPad.Down != ButtonState.Pressed) || (leftStickPos1.Y < -0.05f && leftStickOldPos1.Y == 0) || (keyState.IsKeyDown(Keys.Down) && keyStateOld.IsKeyUp(Keys.Down));

				// On the keyboard, Enter stands in for Start.
				startJustPressed1 = (pad1State.Buttons.Start == ButtonState.Pressed) && (pad1OldState.Buttons.Start != ButtonState.Pressed) || (keyState.IsKeyDown(Keys.Enter) && keyStateOld.IsKeyUp(Keys.Enter));


			}
			//End of player 1
			#endregion

			//If playerTwo IS available ->
			//Get the Button Data for Player Two's Controller
			#region PlayerTwoControls
			if (playerTwoAvailable == true)
			{
				//Controls For the Second Controller
				aJustPressed2 = ((pad2State.Buttons.A == ButtonState.Pressed) && (pad2OldState.Buttons.A != ButtonState.Pressed));
				bJustPressed2 = ((pad2State.Buttons.B == ButtonState.Pressed) && (pad2OldState.Buttons.B != ButtonState.Pressed));

				// Player two has no keyboard sources. Left and right also accept the stick leaving
				// the centre, while up and down accept only the D-pad.
				leftJustPressed2 = (pad2State.DPad.Left == ButtonState.Pressed) && (pad2OldState.DPad.Left != ButtonState.Pressed) || (leftStickPos2.X < -0.05f && leftStickOldPos2.X == 0);
				rightJustPressed2 = (pad2State.DPad.Right == ButtonState.Pressed) && (pad2OldState.DPad.Right != ButtonState.Pressed) || (leftStickPos2.X > 0.05f && leftStickOldPos2.X == 0);
				upJustPressed2 = ((pad2State.DPad.Up == ButtonState.Pressed) && (pad2OldState.DPad.Up != ButtonState.Pressed));
				downJustPressed2 = ((pad2State.DPad.Down == ButtonState.Pressed) && (pad2OldState.DPad.Down != ButtonState.Pressed));

				startJustPressed2 = ((pad2State.Buttons.Start == ButtonState.Pressed) && (pad2OldState.Buttons.Start != ButtonState.Pressed));
			}


			#endregion
			#region OtherControlStuff
			//---------------------------------------------------
			//BUTTONS THAT ARE ASSIGNED ANY ISJUSTPRESSED THING SHOULD BE BELOW HERE
			//--------------------------------------------------
			rightTriggerJustPressedAny = ButtonJustPressedAny(Buttons.RightTrigger);
			// Trigger edges come from ButtonJustPressedAny over all four player slots. They are
			// not gated by the availability flags and are refreshed on every Update.
			leftTriggerJustPressedAny = ButtonJustPressedAny(Buttons.LeftTrigger);

			// Each Any flag is refreshed only while player one or player two is available. The
			// keyboard edge is ORed in again, so keyboard input still counts when only player two
			// is bound.
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				aJustPressedAny = (aJustPressed1 || aJustPressed2 || aJustPressed3 || aJustPressed4) || keyState.IsKeyDown(Keys.A) && keyStateOld.IsKeyUp(Keys.A);
			}
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				bJustPressedAny = (bJustPressed1 || bJustPressed2 || bJustPressed3 || bJustPressed4) || keyState.IsKeyDown(Keys.B) && keyStateOld.IsKeyUp(Keys.B);
			}
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				xJustPressedAny = (xJustPressed1 || xJustPressed2 || xJustPressed3 || xJustPressed4) || keyState.IsKeyDown(Keys.X) && keyStateOld.IsKeyUp(Keys.X);
			}
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				yJustPressedAny = (yJustPressed1 || yJustPressed2 || yJustPressed3 || yJustPressed4) || keyState.IsKeyDown(Keys.Y) && keyStateOld.IsKeyUp(Keys.Y);
			}

			//Left
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				leftJustPressedAny = (leftJustPressed1 || leftJustPressed2 || leftJustPressed3 || leftJustPressed4) || keyState.IsKeyDown(Keys.Left) && keyStateOld.IsKeyUp(Keys.Left);
			}

			//Right
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				rightJustPressedAny = (rightJustPressed1 || rightJustPressed2 || rightJustPressed3 || rightJustPressed4) || keyState.IsKeyDown(Keys.Right) && keyStateOld.IsKeyUp(Keys.Right);
			}


			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				// Start is tested directly on all four slot states rather than through the
				// per-player flags, and Enter on the keyboard counts as well.
				startJustPressedAny = ((pad1State.Buttons.Start == ButtonState.Pressed) && (pad1OldState.Buttons.Start != ButtonState.Pressed) || (pad2State.Buttons.Start == ButtonState.Pressed) && (pad2OldState.Buttons.Start != ButtonState.Pressed)
				   || (pad3State.Buttons.Start == ButtonState.Pressed) && (pad3OldState.Buttons.Start != ButtonState.Pressed) || (pad4State.Buttons.Start == ButtonState.Pressed) && (pad4OldState.Buttons.Start != ButtonState.Pressed)) || keyState.IsKeyDown(Keys.Enter) && keyStateOld.IsKeyUp(Keys.Enter);
			}
			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				// The keyboard source for Back is Keys.Back, the backspace key.
				backJustPressedAny = (pad1State.Buttons.Back == ButtonState.Pressed) && (pad1OldState.Buttons.Back != ButtonState.Pressed) || (pad2State.Buttons.Back == ButtonState.Pressed) && (pad2OldState.Buttons.Back != ButtonState.Pressed)
					   || (pad3State.Buttons.Back == ButtonState.Pressed) && (pad3OldState.Buttons.Back != ButtonState.Pressed) || (pad4State.Buttons.Back == ButtonState.Pressed) && (pad4OldState.Buttons.Back != ButtonState.Pressed) || keyState.IsKeyDown(Keys.Back) && keyStateOld.IsKeyUp(Keys.Back);
			}


			//------------

			//END OF CODE BUTTON CODE
			//-----------------------------------------------------------------------------------------------
			#endregion
			//Code For Checking if Button is Pressed
			#region IsButtonPressed
			if (playerOneAvailable == true)
			{
				//Code For Controller 1
				aPressed1 = (pad1State.Buttons.A == ButtonState.Pressed) || keyState.IsKeyDown(Keys.A);
				// These are level checks: true on every frame the button or key is down.
				bPressed1 = ((pad1State.Buttons.B == ButtonState.Pressed) || (keyState.IsKeyDown(Keys.B)));
				leftPressed1 = (pad1State.DPad.Left == ButtonState.Pressed) || keyState.IsKeyDown(Keys.Left);
				rightPressed1 = (pad1State.DPad.Right == ButtonState.Pressed) || keyState.IsKeyDown(Keys.Right);
				// Here the D-pad and the keyboard count while held, but the stick counts only on
				// the frame it leaves the centre, because it also needs old Y == 0. For example,
				// with old Y 0 and new Y 0.5, the first frame gives true; if the stick is still at
				// 0.5 on the next frame, the result is false unless the D-pad or Up key is down.
				upPressed1 = ((pad1State.DPad.Up == ButtonState.Pressed) || (leftStickPos1.Y > 0.02f && leftStickOldPos1.Y == 0f) || (keyState.IsKeyDown(Keys.Up)));
				downPressed1 = ((pad1State.DPad.Down == ButtonState.Pressed) || (leftStickPos1.Y < -0.02f && leftStickOldPos1.Y == 0f) || (keyState.IsKeyDown(Keys.Down)));
			}

			//Code For Controller 2
			if (playerTwoAvailable == true)
			{
				// Player two's held flags read the pad only.
				aPressed2 = ((pad2State.Buttons.A == ButtonState.Pressed));
				bPressed2 = ((pad2State.Buttons.B == ButtonState.Pressed));
				leftPressed2 = ((pad2State.DPad.Left == ButtonState.Pressed));
				rightPressed2 = ((pad2State.DPad.Right == ButtonState.Pressed));
				// Unlike slot one, the stick counts here as a level whenever it is past 0.05, with
				// no comparison against the old position.
				upPressed2 = ((pad2State.DPad.Up == ButtonState.Pressed) || (leftStickPos2.Y > 0.05f));
				downPressed2 = ((pad2State.DPad.Down == ButtonState.Pressed) || (leftStickPos2.Y < -0.05f));
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				// Each held Any flag is the OR of the four per-slot flags of the same kind.
				aPressedAny = (aPressed1 || aPressed2 || aPressed3 || aPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				bPressedAny = (bPressed1 || bPressed2 || bPressed3 || bPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				xPressedAny = (xPressed1 || xPressed2 || xPressed3 || xPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				yPressedAny = (yPressed1 || yPressed2 || yPressed3 || yPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				upPressedAny = (upPressed1 || upPressed2 || upPressed3 || upPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				downPressedAny = (downPressed1 || downPressed2 || downPressed3 || downPressed4);
			}

			if (playerOneAvailable == true || playerTwoAvailable == true)
			{
				// Start is read straight from the four slot states, with no keyboard source.
				startPressedAny = (pad1State.Buttons.Start == ButtonState.Pressed) || (pad2State.Buttons.Start == ButtonState.Pressed) || (pad3State.Buttons.Start == ButtonState.Pressed) || (pad4State.Buttons.Start == ButtonState.Pressed);
			}
			#endregion
			#endregion
		}
		#endregion

		/// <summary>
		/// Compares the two keyboard states saved by Update, so calling it several times in one
		/// frame gives the same answer each time.
		/// </summary>
		public static bool KeyJustPressed(Keys _key)
		{
			bool check = false;
			if (keyState.IsKeyDown(_key) && keyStateOld.IsKeyUp(_key))
			{
				check = true;
			}
			return check;
		}

		/// <summary>
		/// True on every frame the key is down, whatever the previous poll showed.
		/// </summary>
		public static bool KeyHeldDown(Keys _key)
		{
			bool check = false;
			if (keyState.IsKeyDown(_key))
			{
				check = true;
			}
			return check;
		}

		/// <summary>
		/// Needs the key down at both of the last two polls, so it is false on the first frame of a
		/// press.
		/// </summary>
		public static bool KeyStillHeld(Keys _key)
		{
			bool check = false;
			if (keyState.IsKeyDown(_key) && keyStateOld.IsKeyDown(_key))
			{
				check = true;
			}
			return check;
		}

		/// <summary>
		/// This overload reads pad1State, which is the pad bound to playerOne, not necessarily
		/// physical pad One.
		/// </summary>
		public static bool ButtonStillHeld(Buttons button)
		{
			bool check = false;
			if (pad1State.IsButtonDown(button) && pad1OldState.IsButtonDown(button))
			{
				check = true;
			}
			return check;
		}

		/// <summary>
		/// Scans all four player slots, so a press on any bound pad makes the result true. Because
		/// unassigned slots read pad One, a press on pad One can be seen through more than one
		/// slot.
		/// </summary>
		public static bool ButtonJustPressedAny(Buttons button)
		{
			bool check = false;
			for (int i = 0; i < padState.Count(); i++)
			{
				if (padState[i].IsButtonDown(button) && padOldState[i].IsButtonUp(button))
				{
					check = true;
				}
			}
			return check;
		}

		//Check if a certain button is being held down
		public static bool ButtonStillHeld(PlayerIndex index, Buttons button)
		{
			bool check = false;

			// The PlayerIndex cast maps One to 0 through Four to 3, matching how Update fills
			// fixedPadState.
			if (fixedPadState[(int)index].IsButtonDown(button) && fixedOldPadState[(int)index].IsButtonDown(button))
			{
				check = true;
			}

			return check;
		}

		/// <summary>
		/// The int index must be between 0 and 3; any other value makes the array access throw
		/// IndexOutOfRangeException.
		/// </summary>
		public static bool ButtonJustPressed(int index, Buttons button)
		{
			bool check = false;

			// Both parts have to hold: the button is down at this poll and was up at the previous
			// one.
			var pressed = fixedPadState[index].IsButtonDown(button);
			var wasUp = fixedOldPadState[index].IsButtonUp(button);

			if (pressed == true)
			{
				if (wasUp == true)
				{
					check = true;
				}
			}

			return check;
		}

		//Check if the button is being pressed
		public static bool ButtonPressed(PlayerIndex index, Buttons button)
		{
			// Reports the level only, so the result is true on every frame the button is held.
			return fixedPadState[(int)index].IsButtonDown(button);
		}
		public static bool ButtonPressed(int index, Buttons button)
		{
			return fixedPadState[index].IsButtonDown(button);
		}

		public static bool ButtonStillPressed(PlayerIndex index, Buttons button)
		{
			// Needs the button down at both of the last two polls on the same physical pad.
			return fixedPadState[(int)index].IsButtonDown(button) && fixedOldPadState[(int)index].IsButtonDown(button);
		}
		public static bool ButtonStillPressed(int index, Buttons button)
		{
			return fixedPadState[index].IsButtonDown(button) && fixedOldPadState[index].IsButtonDown(button);
		}


		/// <summary>
		/// Three sources are ORed: a D-pad edge, the raw left stick crossing 0.1 upward, and the Up
		/// key edge. The stick values here come from the fixed states, which have no dead zone. For
		/// example, old Y 0.05 and new Y 0.3 gives true, but old Y exactly 0.1 does not.
		/// </summary>
		public static bool UpJustPressed(PlayerIndex index)
		{
			bool check = false;
			if (fixedPadState[(int)index].DPad.Up == ButtonState.Pressed && fixedOldPadState[(int)index].DPad.Up != ButtonState.Pressed)
			{
				check = true;
			}
			if (fixedPadState[(int)index].ThumbSticks.Left.Y > 0.1f && fixedOldPadState[(int)index].ThumbSticks.Left.Y < 0.1f)
			{
				check = true;
			}
			// The keyboard source is shared, so Up on the keyboard makes this true for every
			// index.
			if (keyState.IsKeyDown(Keys.Up) && keyStateOld.IsKeyUp(Keys.Up))
			{
				check = true;
			}
			return check;
		}

		public static bool DownJustPressed(PlayerIndex index)
		{
			bool check = false;
			if (fixedPadState[(int)index].DPad.Down == ButtonState.Pressed && fixedOldPadState[(int)index].DPad.Down != ButtonState.Pressed)
			{
				check = true;
			}
			// This is the mirror of the up test: the stick must cross -0.1 going down. For
			// example, old -0.05 and new -0.4 gives true.
			if (fixedPadState[(int)index].ThumbSticks.Left.Y < -0.1f && fixedOldPadState[(int)index].ThumbSticks.Left.Y > -0.1f)
			{
				check = true;
			}
			if (keyState.IsKeyDown(Keys.Down) && keyStateOld.IsKeyUp(Keys.Down))
			{
				check = true;
			}
			return check;
		}

		public static bool LeftJustPressed(PlayerIndex index)
		{
			bool check = false;
			if (fixedPadState[(int)index].DPad.Left == ButtonState.Pressed && fixedOldPadState[(int)index].DPad.Left != ButtonState.Pressed)
			{
				check = true;
			}
			// The stick must move from above -0.1 to below it, so holding it fully left fires only
			// once.
			if (fixedPadState[(int)index].ThumbSticks.Left.X < -0.1f && fixedOldPadState[(int)index].ThumbSticks.Left.X > -0.1f)
			{
				check = true;
			}
			if (keyState.IsKeyDown(Keys.Left) && keyStateOld.IsKeyUp(Keys.Left))
			{
				check = true;
			}
			return check;
		}

		public static bool RightJustPressed(PlayerIndex index)
		{
			bool check = false;
			if (fixedPadState[(int)index].DPad.Right == ButtonState.Pressed && fixedOldPadState[(int)index].DPad.Right != ButtonState.Pressed)
			{
				check = true;
			}
			// The stick must move from below 0.1 to above it, so the crossing fires on a single
			// frame.
			if (fixedPadState[(int)index].ThumbSticks.Left.X > 0.1f && fixedOldPadState[(int)index].ThumbSticks.Left.X < 0.1f)
			{
				check = true;
			}
			if (keyState.IsKeyDown(Keys.Right) && keyStateOld.IsKeyUp(Keys.Right))
			{
				check = true;
			}
			return check;
		}
		//Used In testing environments
		public static void MainControllerSetup(GameTime gameTime)
		{
			//If button playerOneAvailable isn't available ->
			//Check if any player has hit their start button, checking for the first initial connection
			if (playerOneAvailable == false)
			{
				// Pads are checked One to Four in order, and a later match overwrites an earlier
				// one: if pads One and Three both hold Start, playerOne ends up as Three. Pads are
				// read directly from GamePad, while Enter is read from the keyboard state left by
				// the last Update.
				if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed || keyState.IsKeyDown(Keys.Enter))
				{
					//Set playerOne to index -> PlayerOne
					playerOne = PlayerIndex.One;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
				{
					//Set playerOne to index -> PlayerTwo
					playerOne = PlayerIndex.Two;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
				{
					//Set playerOne to index -> PlayerThree
					playerOne = PlayerIndex.Three;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
				{
					//Set playerOne to index -> PlayerFour
					playerOne = PlayerIndex.Four;
					playerOneAvailable = true;
				}
			}
			//Error If Trying To Assign an already available player
			else
			{
				// Once playerOne is bound, any further call throws, so this method can bind player
				// one only once.
				throw new NotImplementedException("Player One is already available");
			}

		}
		//This is the new System where you let a player assign themselves a controller until you pushbutton them entirely
		public static void ControllerSetupPlayerOne(GameTime gameTime)
		{
			// There is no one-time guard here. Each call with Start held reassigns player one, and
			// a later pad overrides an earlier one. The pad held by an available playerTwo is
			// skipped.
			if (canPushbutton == true)
			{
				//Check if any player has hit their start button, checking for the first initial connection
				if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed && (!playerTwoAvailable || playerTwo != PlayerIndex.One))
				{
					//Set playerOne to index -> PlayerOne
					playerOne = PlayerIndex.One;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Two)
				{
					//Set playerOne to index -> PlayerTwo
					playerOne = PlayerIndex.Two;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Three)
				{
					//Set playerOne to index -> PlayerThree
					playerOne = PlayerIndex.Three;
					playerOneAvailable = true;
				}

				if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed && playerTwo != PlayerIndex.Four)
				{
					//Set playerOne to index -> PlayerFour
					playerOne = PlayerIndex.Four;
					playerOneAvailable = true;
				}

			}
		}

		public static void ControllerSetupPlayerTwo(GameTime gameTime)
		{
			// As with player one, a later pad with Start held overrides an earlier one within the
			// same call. The pad bound to playerOne is excluded, and since playerOne defaults to
			// PlayerIndex.One, pad One is excluded even before player one is set.
			if (canPushbutton == true && playerTwoSet == false)
			{
				//Check if any player has hit their start button, checking for the first initial connection
				if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.One)
				{
					//Set playerTwo to index -> PlayerOne
					playerTwo = PlayerIndex.One;
					playerTwoAvailable = true;
					playerTwoSet = true;
				}

				if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Two)
				{
					//Set playerTwo to index -> PlayerTwo
					playerTwo = PlayerIndex.Two;
					playerTwoAvailable = true;
					playerTwoSet = true;
				}

				if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Three)
				{
					//Set playerTwo to index -> PlayerThree
					playerTwo = PlayerIndex.Three;
					playerTwoAvailable = true;
					playerTwoSet = true;
				}

				if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed && playerOne != PlayerIndex.Four)
				{
					//Set playerTwo to index -> PlayerFour
					playerTwo = PlayerIndex.Four;
					playerTwoAvailable = true;
					playerTwoSet = true;
				}
			}
		}

		/// <summary>
		/// ONLY USED IN TESTING ENVIRONMENTS
		/// </summary>
		public static void ForceControllerStateCheck()
		{
			//Fill up old states
			//Set the States for every single dude.
			pad1OldState = pad1State;
			pad2OldState = pad2State;
			pad3OldState = pad3State;
			pad4OldState = pad4State;

			// Refreshes only the per-slot fields and the keyboard. padState, the fixed arrays and
			// every flag keep their old values, so the helpers that read the fixed arrays do not
			// see this poll.
			pad1State = GamePad.GetState(playerOne);
			pad2State = GamePad.GetState(playerTwo);
			pad3State = GamePad.GetState(playerThree);
			pad4State = GamePad.GetState(playerFour);

			keyStateOld = keyState;
			// If this runs after Update in the same frame, the old states become the states Update
			// just read, so edge checks see only input that changed between the two calls.
			keyState = Keyboard.GetState(playerOne);
		}

	}
}
