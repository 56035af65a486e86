/*
 * Pairs a static save-file name, shared by all code that uses the class, with static Read and
 * Write methods that take a file name, plus per-instance stream reader and writer fields.
 */
using System.IO;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Allure
{
    class SavedGame
    {
        private StreamReader streamReader;
        private StreamWriter streamWriter;

        public static string saveFile;

        public static void Read(string _saveFile)
        {
        }

        public static void Write(string _saveFile)
        { 
        }
    }
}
