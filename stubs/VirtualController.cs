// Stand-in for the Xbox controller, which this machine does not have. It attaches an SDL virtual
// game controller inside the game's own process, which MonoGame then reports as PlayerIndex.One,
// and sets its buttons, sticks and triggers. The game does not use it; tests and drivers do.
// Create it after the Game's constructor, which starts SDL.
using System;
using System.Runtime.InteropServices;

namespace Stubs
{
    public class VirtualController
    {
        const string SDL = "libSDL2-2.0.so.0";

        [DllImport(SDL)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);

        [DllImport(SDL)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(SDL)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(SDL)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        // SDL's button and axis numbers for a game controller
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Guide = 5, Start = 6;
        public const int LeftShoulder = 9, RightShoulder = 10;
        const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, LeftTriggerAxis = 4, RightTriggerAxis = 5;

        IntPtr joystick;

        public VirtualController()
        {
            int index = SDL_JoystickAttachVirtual(1, 6, 15, 1);
            if (index < 0)
                throw new InvalidOperationException("SDL could not attach a virtual controller");
            joystick = SDL_JoystickOpen(index);
            Release();
        }

        public void Press(int button)
        {
            SDL_JoystickSetVirtualButton(joystick, button, 1);
        }

        public void Release(int button)
        {
            SDL_JoystickSetVirtualButton(joystick, button, 0);
        }

        /// <summary>
        /// Lets go of every button, stick and trigger.
        /// </summary>
        public void Release()
        {
            for (int button = 0; button < 15; button++)
                Release(button);
            LeftStick(0, 0);
            RightStick(0, 0);
            LeftTrigger(0);
            RightTrigger(0);
        }

        /// <summary>
        /// x and y from -1 to 1, with y positive when the stick is pushed up, as XNA reads it.
        /// </summary>
        public void LeftStick(float x, float y)
        {
            SetAxis(LeftX, x);
            SetAxis(LeftY, -y);
        }

        public void RightStick(float x, float y)
        {
            SetAxis(RightX, x);
            SetAxis(RightY, -y);
        }

        /// <summary>
        /// value from 0 (released) to 1 (pulled all the way).
        /// </summary>
        public void LeftTrigger(float value)
        {
            SetAxis(LeftTriggerAxis, value * 2 - 1);
        }

        public void RightTrigger(float value)
        {
            SetAxis(RightTriggerAxis, value * 2 - 1);
        }

        void SetAxis(int axis, float value)
        {
            SDL_JoystickSetVirtualAxis(joystick, axis, (short)Math.Round(Math.Clamp(value, -1f, 1f) * 32767));
        }
    }
}
