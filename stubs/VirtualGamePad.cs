// Stand-in for player one's Xbox 360 controller on a machine that has none. It attaches an SDL
// virtual game controller in this process, which MonoGame then reads as GamePad PlayerIndex.One,
// and drives it from numeric keypad keys, which the game itself never reads:
//   8 2 4 6  left stick up, down, left, right     0  A     1  B     7  X     9  Y
//   +  Start     -  Back     /  LB     *  RB     3  LT     5  RT
// It is not a game component (Game1.SelectLevel counts components).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Stubs
{
    public static class VirtualGamePad
    {
        const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        // SDL's game controller button numbers: A 0, B 1, X 2, Y 3, Back 4, Start 6, LB 9, RB 10.
        static readonly Dictionary<Keys, int> buttons = new Dictionary<Keys, int>
        {
            { Keys.NumPad0, 0 }, { Keys.NumPad1, 1 }, { Keys.NumPad7, 2 }, { Keys.NumPad9, 3 },
            { Keys.Subtract, 4 }, { Keys.Add, 6 }, { Keys.Divide, 9 }, { Keys.Multiply, 10 },
        };

        // SDL's game controller axes: left trigger 4, right trigger 5.
        static readonly Dictionary<Keys, int> triggers = new Dictionary<Keys, int>
        {
            { Keys.NumPad3, 4 }, { Keys.NumPad5, 5 },
        };

        static readonly HashSet<Keys> held = new HashSet<Keys>();
        static IntPtr joystick;

        /// <summary>
        /// Call after the Game is constructed (SDL is up) and before Run.
        /// </summary>
        public static void Attach(Game game)
        {
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            game.Window.KeyDown += (sender, e) => Set(e.Key, true);
            game.Window.KeyUp += (sender, e) => Set(e.Key, false);
        }

        static void Set(Keys key, bool down)
        {
            if (down)
                held.Add(key);
            else
                held.Remove(key);

            int button, axis;
            if (buttons.TryGetValue(key, out button))
                SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
            else if (triggers.TryGetValue(key, out axis))
                SDL_JoystickSetVirtualAxis(joystick, axis, down ? short.MaxValue : (short)0);

            // Left stick: SDL's Y axis points down.
            SDL_JoystickSetVirtualAxis(joystick, 0, Stick(Keys.NumPad4, Keys.NumPad6));
            SDL_JoystickSetVirtualAxis(joystick, 1, Stick(Keys.NumPad8, Keys.NumPad2));
        }

        static short Stick(Keys negative, Keys positive)
        {
            return (short)((held.Contains(positive) ? short.MaxValue : 0) - (held.Contains(negative) ? short.MaxValue : 0));
        }
    }
}
