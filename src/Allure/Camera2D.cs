/*
 * Fits a fixed design resolution into the real screen at one uniform scale, centring the result so
 * the unused margin is split evenly on both sides. SetProjection stores the design size, screen
 * size and safe-area fraction. ChangeProjection recomputes from those stored sizes with a new
 * fraction, so it must come after SetProjection. The transform methods then map design-space
 * positions and rectangles to screen space using the resulting scale and offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Allure
{
    public class Camera2D
    {
        private float scaleComponent = 1f;
        private Vector2 offsetComponent = Vector2.Zero;

        public Rectangle scaledScreenRectangle;
        public Vector2 scales;
        public Vector2 safeSize;
        public Vector2 originalScreenSize;
        public Vector2 actualScreenSize;
        public Vector2 scaledScreenSize;
        public float safeAreaPercent;

        public float ScaleComponent
        {
            get { return scaleComponent; }
        }

        public Vector2 OffsetComponent
        {
            get { return offsetComponent; }
        }

        public Camera2D()
        {
        }

        public void SetProjection(Vector2 defaultSize, Vector2 screenSize, float safeAreaPercent)
        {
            originalScreenSize = defaultSize;
            actualScreenSize = screenSize;
            this.safeAreaPercent = safeAreaPercent;

            scales = ((screenSize * this.safeAreaPercent) / defaultSize);
            // Taking the smaller axis scale keeps the aspect ratio: a 1280x720 design on a
            // 1920x1200 screen at 1.0 gives scales (1.5, 1.67), so 1.5 is used, safeSize is
            // 1920x1080 and the offset is (0, 60).
            scaleComponent = Math.Min(scales.X, scales.Y);

            safeSize = (defaultSize * scaleComponent);

            offsetComponent = ((screenSize - safeSize) / 2);

            // The centred scaled area: offset by offsetComponent, sized safeSize.
            scaledScreenRectangle = new Rectangle((int)offsetComponent.X, (int)offsetComponent.Y, (int)safeSize.X, (int)safeSize.Y);
        }

        public void ChangeProjection(float safeAreaPercent)
        {
            this.safeAreaPercent = safeAreaPercent;
            scales = ((actualScreenSize * this.safeAreaPercent) / originalScreenSize);
            scaleComponent = Math.Min(scales.X, scales.Y);

            safeSize = (originalScreenSize * scaleComponent);

            offsetComponent = ((actualScreenSize - safeSize) / 2);

            scaledScreenRectangle = new Rectangle((int)offsetComponent.X, (int)offsetComponent.Y, (int)safeSize.X, (int)safeSize.Y);

        }

        public Vector2 TransformPosition(Vector2 position)
        {
            return position * scaleComponent + offsetComponent;
        }

        public Rectangle TransformDestinationRectangle(Rectangle rectangle)
        {
            // Position is scaled and then offset, while size is only scaled; each value is
            // truncated toward zero by the int casts.
            return new Rectangle((int)(rectangle.X * scaleComponent + OffsetComponent.X), (int)(rectangle.Y * scaleComponent + OffsetComponent.Y), (int)(rectangle.Width * scaleComponent), (int)(rectangle.Height * scaleComponent));
        }
    }
}
