/*
 * Plays an intro video loaded through the content manager and times it by adding up game time.
 * Once the timer passes the video length minus the crop, it stops the video and switches to the
 * press-start screen. Update must run every frame for the clock to advance, and Draw paints the
 * current video frame at 1280x720.
 */
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Allure;


namespace GameSetup
{
    public class IntroVideoManager
    {
        private Video introVideo;
        VideoPlayer videoPlayer;

        double introTimer;
        double Crop;

        public IntroVideoManager(ContentManager content, string videoLocation, double crop)
        {
            introVideo = content.Load<Video>(videoLocation);
            videoPlayer = new VideoPlayer();
            Crop = crop;
        }
        public void Update(GameTime gameTime)
        {
            introTimer += gameTime.ElapsedGameTime.TotalSeconds;
            // Play is called whenever the player is not in the Playing state, including when it is
            // paused. Otherwise Resume is called.
            if (videoPlayer.State != MediaState.Playing)
            {
                videoPlayer.Play(introVideo);

            }
            else
            {
                videoPlayer.Resume();
            }

            // A 30-second video with crop 2 ends once the timer exceeds 28 seconds. The timer
            // counts from the first Update, not from when playback actually starts.
            if (introTimer > introVideo.Duration.TotalSeconds - Crop)
            {
                videoPlayer.Stop();
                StateManager.ChangeState(GameState.PressStartScreen);
            }
        }
        public void Draw(GameTime gameTime, CustomSpriteBatch spriteBatch)
        {
            spriteBatch.Draw(videoPlayer.GetTexture(), new Rectangle(0, 0, 1280, 720), Color.White);
        }
    }
}
