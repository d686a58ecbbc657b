using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bricks4Pocket
{
    /// <summary>
    /// Singleton class.
    /// </summary>
    public class InputBuffer
    {
        /// <summary>
        /// Keep track of the singleton unique instance
        /// </summary>
        private static InputBuffer instance;
        /// <summary>
        /// Observers that may need to respond to input from the user.
        /// </summary>
        public List<IInputObserver> observers = new List<IInputObserver>();
        /// <summary>
        /// Keeps track of all input from the user into a stack to be processed every turn/tick.
        /// </summary>
        private Stack<int> stack = new Stack<int>();

        /// <summary>
        /// Handle input events for the game.
        /// </summary>
        private Input input = new Input();
        /// <summary>
        /// Used to compare the interval in milliseconds with the time
        /// that the screen is dormant.
        /// </summary>
        private Core.StopWatch sw = new Core.StopWatch();
        /// <summary>
        /// Number of milliseconds waited after each processed key
        /// as a simple repeat delay.
        /// </summary>
        private int keyDelay = 80;

        /// <summary>
        /// Constructor.
        /// </summary>
        private InputBuffer()
        {
            input = new Input();
        }
        /// <summary>
        /// Adds a key to the stack if it is one of the keys the game handles.
        /// </summary>
        /// <param name="key">The key pressed by the user to be added to the stack.</param>
        public void Push(int key)
        {
            // Only the four arrow keys are stored; ProcessBuffer maps them to left, up, right and
            // down, and every other value is dropped.
            switch (key)
            {
                case (int)Keys.Left:
                case (int)Keys.Right:
                case (int)Keys.Down:
                case (int)Keys.Up:
                    stack.Push(key);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Takes the last key from the stack.
        /// </summary>
        /// <returns>The key pressed where the user is moving the bricks.</returns>
        public int Pop()
        {
            // Stack.Pop throws InvalidOperationException when the stack is empty.
            return stack.Pop();
        }
        /// <summary>
        /// Based on the key pressed by the user brings about a new action
        /// supported by the game to be handled by the presenter.
        /// </summary>
        public void ProcessBuffer()
        {
            // Drains the stack last-in first-out, so the most recent key is handled first; an
            // empty stack returns at once.
            while (stack.Count > 0)
            {
                int key = stack.Pop();

                if (key == (int)Keys.Left)
                {
                    // Every registered observer gets the call, and an observer added twice is
                    // called twice.
                    foreach (IInputObserver observer in observers)
                    {
                        observer.MoveLeft();
                    }
                }
                if (key == (int)Keys.Right)
                {
                    foreach (IInputObserver observer in observers)
                    {
                        observer.MoveRight();
                    }
                }
                if (key == (int)Keys.Up)
                {
                    foreach (IInputObserver observer in observers)
                    {
                        observer.MoveUp();
                    }
                }
                if (key == (int)Keys.Down)
                {
                    foreach (IInputObserver observer in observers)
                    {
                        observer.MoveDown();
                    }
                }

                // simple character repeat delay
                Int64 start = sw.CurrentTick();
                {
                    // Busy-waits keyDelay (80 ms) after each key, so five pending keys hold the
                    // caller for about 400 ms.
                    Int64 delta = sw.DeltaTime_ms(sw.CurrentTick(), start);
                    while (delta < keyDelay)
                    {
                        delta = sw.DeltaTime_ms(sw.CurrentTick(), start);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a new observer for the game associated with this singleton.
        /// </summary>
        /// <param name="observer">Observer object to be added. i.e. Windows forms like frmColorBricks</param>
        public void AddObserver(IInputObserver observer)
        {
            observers.Add(observer);
        }
        /// <summary>
        /// Read-only property to retrieve the instance of this singleton.
        /// </summary>
        public static InputBuffer Instance
        {
            get
            {
                // Created on first access; because the constructor is private, this property is
                // the only way to get an instance.
                if (instance == null)
                    instance = new InputBuffer();
                return instance;
            }
        }
        /// <summary>
        /// Read-only property to retrieve how many input 'pushes' are
        /// pending to be processed in the queue (the stack, really).
        /// </summary>
        public int Length
        {
            get
            {
                return stack.Count;
            }
        }
    }
}
