/*
 * Builds the level editor's nine toolbars from the ContentLoader sprite sheets, all at one
 * position and each given 8 as its last argument. Each toolbar is stored in static state twice: in
 * an ordered list, and in a dictionary keyed by the name passed to its constructor.
 * InitializeToolBars must run only once. A second call appends nine more entries to the list, then
 * throws ArgumentException at the first duplicate dictionary key.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Allure.LevelEditor
{
    class ToolBars
    {
        public static Dictionary<string, ToolBar> toolBarDictionary = new Dictionary<string,ToolBar>();
        public static List<ToolBar> toolBarList = new List<ToolBar>();

        private static ToolBar enemyToolBar1;
        private static ToolBar enemyToolBar2;
        private static ToolBar enemyToolBar3;
        private static ToolBar enemyToolBar4;
        private static ToolBar enemyToolBar5;
        private static ToolBar enemyToolBar6;
        private static ToolBar enemyToolBar7;
        private static ToolBar enemyToolBar8;
        private static ToolBar backgroundImageToolBar;
        private static ToolBar debrisToolBar;

        public static void InitializeToolBars(Vector2 position)
        {

            enemyToolBar1 = new ToolBar(ContentLoader.MapEditorEnemySheet1, "Enemy1", position,8);
            enemyToolBar2 = new ToolBar(ContentLoader.MapEditorEnemySheet2, "Enemy2", position,8);
            enemyToolBar3 = new ToolBar(ContentLoader.MapEditorEnemySheet3, "Enemy3", position,8);
            enemyToolBar4 = new ToolBar(ContentLoader.MapEditorEnemySheet4, "Enemy4", position,8);
            enemyToolBar5 = new ToolBar(ContentLoader.MapEditorEnemySheet5, "Enemy5", position,8);
            enemyToolBar6 = new ToolBar(ContentLoader.MapEditorEnemySheet6, "Enemy6", position,8);
            enemyToolBar7 = new ToolBar(ContentLoader.MapEditorEnemySheet7, "Enemy7", position,8);
            // The eighth enemy sheet is named and keyed "Turrets", not "Enemy8".
            enemyToolBar8 = new ToolBar(ContentLoader.MapEditorEnemySheet8, "Turrets", position,8);
            debrisToolBar = new ToolBar(ContentLoader.MapEditorDebrisSheet, "Debris",position,8);

            // The list keeps insertion order: Enemy1 to Enemy7, then Turrets, then Debris.
            toolBarList.Add(enemyToolBar1);
            toolBarList.Add(enemyToolBar2);
            toolBarList.Add(enemyToolBar3);
            toolBarList.Add(enemyToolBar4);
            toolBarList.Add(enemyToolBar5); 
            toolBarList.Add(enemyToolBar6);
            toolBarList.Add(enemyToolBar7);
            toolBarList.Add(enemyToolBar8);
            toolBarList.Add(debrisToolBar);

            // The keys match the names given to the constructors, so a toolbar can be found by its
            // own name.
            toolBarDictionary.Add("Enemy1", enemyToolBar1);
            toolBarDictionary.Add("Enemy2", enemyToolBar2);
            toolBarDictionary.Add("Enemy3", enemyToolBar3);
            toolBarDictionary.Add("Enemy4", enemyToolBar4);
            toolBarDictionary.Add("Enemy5", enemyToolBar5);
            toolBarDictionary.Add("Enemy6", enemyToolBar6); 
            toolBarDictionary.Add("Enemy7", enemyToolBar7);
            toolBarDictionary.Add("Turrets", enemyToolBar8);
            toolBarDictionary.Add("Debris", debrisToolBar);
        }

    }
}
