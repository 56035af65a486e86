/*
 * Static dialog text for the game: a prompt for a player who has no weapon, an introduction line,
 * and a set of level-start lines. The fields are public, static and not readonly, so any code can
 * replace them at runtime. Each entry is a whole paragraph rather than pre-split lines.
 */
namespace Allure
{
    public class Dialogs
    {

        public static string purchaseWeaponDialog = "You must be very brave wanting to fight the enemy without weapons, but that ship was too expensive to be a casket! Go visit the shop.";
        public static string introductionDialog = "Welcome to Project Allure.  I will be your guide through the process";
        /// <summary>
        /// Holds nine strings, so valid indexes are 0 through 8; any other index throws
        /// IndexOutOfRangeException. Several entries contain double spaces, and splitting them on a
        /// single space yields empty words, which DialogText would add as extra spaces.
        /// </summary>
        public static string[] levelStartdialogLeft =
        { 
            "Hey, umm yea, what was my line again? Crap I forgot! It was something like fly your ship, or blow stuff up, or maybe learn the controls, or....  I guess you can figure it out.",
            "I think I wanna mess with this player.  Tell him something like you have to ...  Wow how long have you been there?  You didn't hear that did you?",
            "Did that battle blow your mind.  I am sure it did.  This level should keep you on your toes." ,
            "Rawr, Rawr, Rawr!!!  HAHAHAHAA. Scared you didn't I.  You know you were scared.  I think you are in for something worse in the next battle.  Try not to die.",
            "Your still alive, man I thought I would be able to stop talking to you by this point. Would you do me a favor and fly your ship into a black hole or something?",
            "Schrodinger's cat walks into a bar..  And dosen't.  What you don't get it?  Common thats funny.",
            "Not you again.  Leave me alone. I just want to be left alone. I can't stand the pressure anymore.",
            "I was hoping you would have been blown up by now.  I mean... well I was kidding of couse.  Umm yea, good work trooper.",
            "This is the final area you must clear out, then you can head back to base and I will take all the credit...  I mean I will finish up here for you."
        };
    }
}
