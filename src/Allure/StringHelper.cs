/*
 * Small static helpers for text the game shows or stores. GetTimeFromSeconds turns a count of
 * seconds into a clock string, using GetFirstPartOfString to drop the fractional part of each
 * number; the int overload goes through the string one. The other methods test for substrings and
 * convert between bool and 0/1 int lists. Each array overload copies to a list and calls the list
 * version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace Allure
{
    class StringHelper
    {
        /// <summary>
        /// Returns the text before the first splitChar, or the whole input when splitChar does not
        /// occur; "12.75" split on '.' gives "12".
        /// </summary>
        public static string GetFirstPartOfString(string input, char splitChar)
        {
            string[] parts;

            parts = input.Split(splitChar);

            return parts[0];
        }

        /// <summary>
        /// Returns the text after the last splitChar, or the whole input if it never occurs; a
        /// trailing splitChar yields an empty result, so "a.b." gives "".
        /// </summary>
        public static string GetLastPartOfString(string input, char splitChar)
        {
            string[] parts;

            parts = input.Split(splitChar);

            return parts[parts.Count() - 1];
        }

        /// <summary>
        /// Formats seconds as MM:SS, or H:MM:SS from one hour up; fractions are cut off, not
        /// rounded.
        /// </summary>
        public static string GetTimeFromSeconds(string timeInSeconds)
        {
            float onlySeconds = 0;

            // Text that Convert.ToDecimal cannot parse leaves onlySeconds at 0, so the result is
            // "00:00".
            try
            {
                onlySeconds = (float)Convert.ToDecimal(timeInSeconds);
            }
            catch (Exception)
            {
                
            }
            
            float minutes = 0;
            float hours = 0;

            string time;

            
            // Under a minute the minutes field is fixed at 00: "7.5" becomes "7", is padded to
            // "07", and gives "00:07".
            if (onlySeconds < 60)
            {
                
                time = GetFirstPartOfString(onlySeconds.ToString(), '.');
                if (time.Count() < 2)
                {
                    time = '0'+time;
                }
                if (time == "")
                {
                    time = "00";
                }

               return "00:" + time;
            }

            // Hours stay fractional; only the whole part is taken off the seconds. For 3725 s:
            // hours = 1.03, seconds drop to 125, minutes = 2.08, seconds drop to 5, giving
            // "1:02:05".
            hours = onlySeconds / 60 / 60;
            if (hours >= 1)
            {
                onlySeconds = onlySeconds - (int)hours * 3600;
            }

            minutes = onlySeconds / 60;
            if (minutes >= 1)
            {
                onlySeconds = onlySeconds - (int)minutes * 60;
            }

            string displayString = "";

            time = onlySeconds.ToString();

            // Only minutes and seconds are padded to two digits; the hour keeps its natural width.
            string hh = GetFirstPartOfString(hours.ToString(),'.');
            string min = GetFirstPartOfString(minutes.ToString(), '.');
            string sec = GetFirstPartOfString(onlySeconds.ToString(), '.');

            if (min.Count() < 2)
            {
                min ='0'+ min;
            }

            if (sec.Count() < 2)
            {
                sec = '0' + sec;
            }

            // The hour part is shown only from one whole hour up, so 90 s gives "01:30".
            if (hours >= 1)
            {
                displayString += hh + ":";
            }
            

            

            if (min == "")
            {
                min = "00";
            }

            displayString += min + ":";
           


            if (onlySeconds > 10 && sec == "")
            {
                sec = "00";
            }
            displayString += sec;
            

            return displayString;
        }

        public static string GetTimeFromSeconds(int timeInSeconds)
        {


            return GetTimeFromSeconds(timeInSeconds.ToString());
        }

        /// <summary>
        /// Copies the list to an array and uses the array version.
        /// </summary>
        public static bool ContainsAny(string input, List<string> checkAgainst)
        {
            return ContainsAny(input, checkAgainst.ToArray());
        }

        /// <summary>
        /// True when any entry occurs in input as a substring, compared ordinally and
        /// case-sensitively. Every entry is checked even after a match, an empty array gives false,
        /// and an empty entry always matches.
        /// </summary>
        public static bool ContainsAny(string input, string[] checkAgainst)
        {
            bool containsAny = false;
            foreach (string str in checkAgainst)
            {
                if (input.Contains(str))
                {
                    containsAny = true;
                }
            }

            return containsAny;
        }

        /// <summary>
        /// Maps true to 1 and false to 0, keeping order and length.
        /// </summary>
        public static List<int> GetIntFromBool(List<bool> input)
        {
            List<int> newList = new List<int>();
            

            foreach (bool b in input)
            {
                if (b)
                {
                    newList.Add(1);
                }
                else
                {
                    newList.Add(0);
                }
            }

            return newList;

        }

        public static List<int> GetIntFromBool(bool[] input)
        {
            return GetIntFromBool(input.ToList());
        }

        /// <summary>
        /// Maps 0 to false and every other value, negatives included, to true, so 5 comes back as 1
        /// after a round trip through GetIntFromBool.
        /// </summary>
        public static List<bool> GetBoolFromInt(List<int> input)
        {
            List<bool> newList = new List<bool>();


            foreach (int i in input)
            {
                if (i == 0)
                {
                    newList.Add(false);
                }
                else
                {
                    newList.Add(true);
                }
            }

            return newList;

        }

        public static List<bool> GetBoolFromInt(int[] input)
        {
            return GetBoolFromInt(input.ToList());
        }
    }
}
