namespace Allure
{
    /// <summary>
    /// Only the type of Game1's unused FPScounter field.
    /// </summary>
    class FrameRateCounter
    { }
}
