/*
 * Names the level editor tool bars: six enemy bars, then mini-boss, background image and debris
 * bars.
 */
namespace Allure.LevelEditor
{
    public enum ToolBarType
    {
        enemyToolBar1,
        enemyToolBar2,
        enemyToolBar3,
        enemyToolBar4,
        enemyToolBar5,
        enemyToolBar6,
        miniBossToolBar,
        backgroundImageToolBar,
        debrisToolBar,
    }
}
