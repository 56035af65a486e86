using System;
using Microsoft.Xna.Framework;

namespace Allure
{
    /// <summary>
    /// Class that handles clock timing using game time
    /// </summary>
    public class Timer : IDisposable
    {

        public delegate void TimerExpiredHandler(Timer timer);           //Creates the requirements for this class to handle the timerExpired event

        public event TimerExpiredHandler ExpiredEvent;                  //Custom Event that triggers when the time in time is zertor or less

        /// <summary>
        /// Seconds remaining; it can go below zero by up to one frame's time.
        /// </summary>
        public float timer;
        private Boolean Done = false;
        public Boolean running = false;
        public Boolean done { get{ return Done; }}

        #region Public VAriables
        public bool readyToStart = true;

        #endregion
        public Timer(float time)
        {
            timer = time;
        }

        public virtual void Update(GameTime gameTime)
        {
            if (running)
            {
                readyToStart = false;
                // Expiry is detected on the update after the timer reaches zero, so the event
                // fires one frame late.
                if (timer > 0)
                {

                    // Uses the Milliseconds component of the frame time, which ignores whole
                    // seconds in very long frames.
                    timer -= ((float)gameTime.ElapsedGameTime.Milliseconds / 1000);
                }

                //If the timer has run out
                else
                {
                    Done = true;                                                        //Done is true 

                    // Running is cleared before the handler runs, so a handler that calls
                    // ResetTimer starts the timer again.
                    running = false;
                    if (ExpiredEvent != null)                                          //If the event in not null
                        ExpiredEvent(this);                                            //Invoke the ExpiredEvent
                }

            }
        }

        public void Dispose()
        {
        }

        public virtual void ResetTimer(float time)
        {
            timer = time;
            Done = false;
            readyToStart = true;
            StartTimer();                   //Auto starts the timer
        }

        public virtual void StartTimer()
        {
            running = true;
        }
    }
}
