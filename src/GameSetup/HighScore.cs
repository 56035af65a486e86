using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;

namespace GameSetup
{
    /// <summary>
    /// Write removes the map file and then creates it again as an empty file. Read parses it in
    /// four-line records.
    /// </summary>
    class HighScore
    {
        StreamReader streamReader;
        StreamWriter streamWriter;

        public void Write()
        {
            // The argument is ignored. ClearFile always deletes this fixed path.
            ClearFile("Content//LevelEditorItems//Maps//MapFile.amf");
            // Opening in append mode after the delete leaves an empty file.
            streamWriter = new StreamWriter(File.Open("Content//LevelEditorItems//Maps//MapFile.amf", FileMode.Append));
            streamWriter.Close();
        }

        public void Read()
        {
            // FileMode.Open throws if the file is missing.
            streamReader = new StreamReader(File.Open("Content//LevelEditorItems//Maps//MapFile.amf", FileMode.Open));
            string line = "";
            int x = 0;
            int y = 0;
            Vector3 lastPos = Vector3.Zero;
            // Each record holds a header line whose second word is an int, a name line, a line of
            // "x y z" ints, and a line with an int type. If a record is cut short, a later
            // ReadLine returns null and Split throws; the file is closed all the same.
            try
            {
                while (streamReader.EndOfStream != true)
                {
                    line = streamReader.ReadLine();
                    string[] headerWords = line.Split(' ');
                    int indexNum = Convert.ToInt32(headerWords[1]);

                    line = streamReader.ReadLine();

                    string indexName = line;
                    line = streamReader.ReadLine();
                    string[] positionWords = line.Split(' ');
                    // A position line with fewer than three words is logged by name and skipped, and
                    // lastPos keeps its previous value.
                    if (positionWords.Length > 2)
                    {
                        x = Convert.ToInt32(positionWords[0]);
                        y = Convert.ToInt32(positionWords[1]);
                        lastPos = new Vector3(x, y, Convert.ToInt32(positionWords[2]));
                    }
                    else
                    {
                        System.Console.WriteLine("read fail: " + indexName);
                    }
                    line = streamReader.ReadLine();
                    int indexType = Convert.ToInt32(line);
                }
            }
            finally
            {
                streamReader.Close();
            }
        }

        private void ClearFile(String file)
        {
            File.Delete("Content//LevelEditorItems//Maps//MapFile.amf");
        }
    }
}
