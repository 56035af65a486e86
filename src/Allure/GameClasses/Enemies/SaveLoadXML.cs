/*
 * Declares SaveLoadXML in the enemies namespace as an empty internal class with no members.
 */
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using System.Xml.Schema;
using Allure.GameClasses.Enemies;
using Allure.LevelEditor;

namespace Allure.GameClasses.Enemies
{
    class SaveLoadXML
    {
    }

}
