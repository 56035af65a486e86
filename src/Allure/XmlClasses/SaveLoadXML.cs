/*
 * Keeps the game's save data in one static SaveData value and moves it between memory and storage
 * as XML. On PC, Load reads playerData.rts from the working directory. A missing file, or one that
 * fails to deserialize, is replaced by five default save files, which are written to disk and
 * loaded. On Xbox, SavePlayerDataXbox and LoadPlayerDataXbox record the wanted action in
 * resultString and ask for a storage device; GetDevice, run as the selector callback or called
 * directly, then passes the device to DoSaveGame or DoLoadGame, which write or read one file in a
 * named container. GetPlayerSaveDataStruct hands out the entry chosen by loadedSaveFile, so
 * callers edit the loaded data directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

using System.IO;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;



namespace Allure.XmlClasses
{
    public class SaveLoadXML
    {
        #region Variables
        /// <summary>
        /// Set once LoadSaveDataPC has put data into saveData, whether that data came from the file
        /// or from defaults.
        /// </summary>
        public static bool settingsLoadedPC = false;
        public static bool settingsLoadedXBox = false;
        /// <summary>
        /// Set by LoadPlayerDataXbox, and cleared by DoLoadGame only after a read that reaches the
        /// end of its inner try.
        /// </summary>
        public static bool gameLoadRequested = false;
        /// <summary>
        /// Chooses what GetDevice does: "SaveXboxPlayerOne" leads to DoSaveGame,
        /// "LoadXboxPlayerOne" leads to DoLoadGame, and any other value leads to nothing.
        /// </summary>
        static string resultString = "";
        public static bool gameSaveRequested = false;
        /// <summary>
        /// File name inside the Xbox storage container; the PC path uses playerData.rts instead.
        /// </summary>
        static string savedFileName = "AllureSaveGame";
        const string storageContainerName = "AllureSave";
        /// <summary>
        /// DoLoadGame sets this to "Pass" after a read that reached its end, or to "Fail" when no
        /// saved file existed or the read did not finish.
        /// </summary>
        public static string loadResult = "";

        /// <summary>
        /// Index into saveData.saveDataStruct of the save file in use; the defaults create indices
        /// 0 to 4.
        /// </summary>
        public static int loadedSaveFile = 0;
                       
        /// <summary>
        /// Cached after the first selection. Once it is set, GetDevice skips EndShowSelector and
        /// SavePlayerDataXbox skips the selector.
        /// </summary>
        static StorageDevice device;
        /// <summary>
        /// Selector result saved by LoadPlayerDataXbox. A save with an already cached device passes
        /// it to GetDevice, which does not read it.
        /// </summary>
        static IAsyncResult result;
        static IAsyncResult containerResult;
        static string loadOrSave;

        /// <summary>
        /// The single in-memory copy of all save files; loads replace it and saves write it out.
        /// </summary>
        public static SaveData saveData;
        
        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each read, so callers may change it without touching later reads:
        /// five scores from 100000 down to 15000.
        /// </summary>
        public static List<int> defaultHighScores
        {
            get
            {
                List<int> newHighScores = new List<int>();
                newHighScores.Add(100000);
                newHighScores.Add(75000);
                newHighScores.Add(50000);
                newHighScores.Add(30000);
                newHighScores.Add(15000);
                return newHighScores;
            }
        }
        #endregion

        /// <summary>
        /// Entry point for the PC path; LoadSaveDataPC already stores into saveData, and this
        /// assignment repeats that with the returned value.
        /// </summary>
        public static void Load()
        {
            saveData = LoadSaveDataPC();
        }
        public static void CreateInitialSave()
        {

        }
        /// <summary>
        /// Needs saveData loaded and loadedSaveFile within range, otherwise the indexing throws.
        /// Because PlayerSaveDataStruct is a class, the returned object is the one inside saveData,
        /// so edits to it are saved with the rest.
        /// </summary>
        public static PlayerSaveDataStruct GetPlayerSaveDataStruct()
        {
            PlayerSaveDataStruct pSaveData = new PlayerSaveDataStruct();

            // Replaces the object created just above with the stored entry.
            pSaveData = saveData.saveDataStruct[loadedSaveFile];

            // Any purchase in the first weapon slot switches the weapon tutorial off as a side
            // effect of reading the entry.
            if (saveData.saveDataStruct[loadedSaveFile].slot[0].purchasedWeapons.Count() > 0)
            {
                Config.weaponTutorialOn = false;
            }

            return pSaveData;
        }
        #region PC

        /// <summary>
        /// Returns the loaded data and also stores it in saveData. Only FileNotFoundException is
        /// caught, which covers a file that vanishes between the existence check and opening; other
        /// I/O errors reach the caller.
        /// </summary>
        public static SaveData LoadSaveDataPC()
        {
            SaveData tmpSaveData = new SaveData();

            string fileName = "playerData.rts";

            if (File.Exists(fileName))
            {
                bool errorLoadingSaveData = false;
                try
                {
                    // The stream is not in a using block; the finally below closes it.
                    Stream stream = File.Open(fileName, FileMode.Open, FileAccess.Read);
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

                    try
                    {
                        tmpSaveData = (SaveData)serializer.Deserialize(stream);
                    }
                    catch (System.Exception)
                    {
                        // Any deserialization error counts as corrupt data.
                        errorLoadingSaveData = true;
                    }
                    finally
                    {
                        stream.Close();

                        if (errorLoadingSaveData)
                        {
                            // The stream is closed first, so the file is no longer held open when
                            // it is deleted. CreateAndLoadDefaultDataFile then writes a fresh file
                            // and fills saveData, which is copied back here.
                            File.Delete(fileName);
                            errorLoadingSaveData = false;
                            CreateAndLoadDefaultDataFile();
                            tmpSaveData = SaveLoadXML.saveData;
                        }
                    }

                    SaveLoadXML.saveData = tmpSaveData;

                    SaveLoadXML.settingsLoadedPC = true;
                }
                catch (FileNotFoundException)
                {

                }
            }
            else
            {
                // When there is no file yet, defaults are built and written, then treated as
                // loaded.
                CreateAndLoadDefaultDataFile();
                tmpSaveData = SaveLoadXML.saveData;
                SaveLoadXML.settingsLoadedPC = true;
            }

            return tmpSaveData;
        }
        /// <summary>
        /// Builds five save files named "Save File 0" to "Save File 4", each with two weapon slots,
        /// then writes them to playerData.rts. The defaults come from PlayerEquipment's static
        /// members: ship skin, starting money, the weapon in each slot and the weapons each slot
        /// may offer.
        /// </summary>
        private static void CreateAndLoadDefaultDataFile()
        {
            PlayerEquipment playerInventory = new PlayerEquipment();

            SaveLoadXML.saveData = new SaveData();
            SaveLoadXML.saveData.tileSafe = 950;
            SaveLoadXML.saveData.saveDataStruct = new List<PlayerSaveDataStruct>(5);

            for (int i = 0; i < 5; i++)
            {
                #region Save File Info

                // The slot array starts with two empty elements whose fields are filled in place
                // below; last level played and level number start at 0.
                SaveLoadXML.saveData.saveDataStruct.Add(new PlayerSaveDataStruct(i, "Save File " + i.ToString(),
                    new GameSetup.WeaponSlotStruct[2], (int)PlayerEquipment.shipSkin, PlayerEquipment.startingMoney, 0, 0));

                SaveLoadXML.saveData.saveDataStruct[i].slot[0].name = "Front Gun";
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].name = "Wing Guns";

                SaveLoadXML.saveData.saveDataStruct[i].slot[0].unlockCost = 500;
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].unlockCost = 2000;

                // Each slot starts with no purchases, holds the default weapon for its position
                // and is marked available.
                for (int s = 0; s < SaveLoadXML.saveData.saveDataStruct[i].slot.Count(); s++)
                {
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].purchasedWeapons = new List<int>();
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].currentWeapon = PlayerEquipment.weaponInSlots[s];
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].slotAvailable = true;

                }
                // Shields are reset here, while armor keeps the initializer values of
                // PlayerSaveDataStruct.
                SaveLoadXML.saveData.saveDataStruct[i].unlockedShields = new int[4] { 1, 0, 0, 0 };

                //Weapons
                SaveLoadXML.saveData.saveDataStruct[i].slot[0].availableWeapons =
                                         new List<int>(PlayerEquipment.slotAvailableWeapons1);
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].availableWeapons =
                                         new List<int>(PlayerEquipment.slotAvailableWeapons2);

                for (int a = 0; a < SaveLoadXML.saveData.saveDataStruct[i].slot.Count(); a++)
                {
                    SaveLoadXML.saveData.saveDataStruct[i].slot[a].weaponCost = new List<int>();

                    // Keeps only the prices of weapons this slot offers, in ascending weapon-index
                    // order. If availableWeapons is {2, 0}, weaponCost becomes [weaponCost[0],
                    // weaponCost[2]], so the two lists line up only when availableWeapons is
                    // sorted. Indices past the end of PlayerEquipment.weaponCost get no price.
                    for (int j = 0; j < PlayerEquipment.weaponCost.Count(); j++)
                    {
                        if (SaveLoadXML.saveData.saveDataStruct[i].slot[a].availableWeapons.Contains(j))
                        {
                            SaveLoadXML.saveData.saveDataStruct[i].slot[a].weaponCost.Add(PlayerEquipment.weaponCost[j]);
                        }
                    }
                }

                #endregion

            }

            string fileName = "playerData.rts";
            try
            {
                // Any old file is deleted before File.Create writes the new one.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                using (Stream stream = File.Create(fileName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

                    serializer.Serialize(stream, SaveLoadXML.saveData);

                    stream.Close();
                }

            }
            catch (FileNotFoundException FNFEx)
            {
                // Only a missing-file error is caught here; it is printed, and the method waits
                // for a console line before returning.
                Console.WriteLine(FNFEx.ToString());
                Console.ReadLine();
            }
        }
        /// <summary>
        /// Builds the same five default save files in memory for the Xbox load path but does not
        /// write them anywhere. It also resets unlocked armor and sets the equipped shield and
        /// armor to 0.
        /// </summary>
        public static void CreateAndLoadDefaultDataFile(PlayerIndex index)
        {
            PlayerEquipment playerInventory = new PlayerEquipment();

            SaveLoadXML.saveData = new SaveData();
            SaveLoadXML.saveData.tileSafe = 950;
            SaveLoadXML.saveData.saveDataStruct = new List<PlayerSaveDataStruct>(5);

            for (int i = 0; i < 5; i++)
            {
                #region Save File Info

                SaveLoadXML.saveData.saveDataStruct.Add(new PlayerSaveDataStruct(i, "Save File " + i.ToString(),
                    new GameSetup.WeaponSlotStruct[2], (int)PlayerEquipment.shipSkin, PlayerEquipment.startingMoney, 0, 0));

                SaveLoadXML.saveData.saveDataStruct[i].slot[0].name = "Front Gun";
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].name = "Wing Guns";

                SaveLoadXML.saveData.saveDataStruct[i].slot[0].unlockCost = 500;
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].unlockCost = 2000;

                for (int s = 0; s < SaveLoadXML.saveData.saveDataStruct[i].slot.Count(); s++)
                {
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].purchasedWeapons = new List<int>();
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].currentWeapon = PlayerEquipment.weaponInSlots[s];
                    SaveLoadXML.saveData.saveDataStruct[i].slot[s].slotAvailable = true;

                }
                //Weapons
                SaveLoadXML.saveData.saveDataStruct[i].slot[0].availableWeapons =
                                         new List<int>(PlayerEquipment.slotAvailableWeapons1);
                SaveLoadXML.saveData.saveDataStruct[i].slot[1].availableWeapons =
                                         new List<int>(PlayerEquipment.slotAvailableWeapons2);

                for (int a = 0; a < SaveLoadXML.saveData.saveDataStruct[i].slot.Count(); a++)
                {
                    SaveLoadXML.saveData.saveDataStruct[i].slot[a].weaponCost = new List<int>();

                    // These per-file resets sit inside the slot loop, so they run once per slot
                    // with the same values.
                    SaveLoadXML.saveData.saveDataStruct[i].unlockedShields = new int[4] { 1, 0, 0, 0 };
                    SaveLoadXML.saveData.saveDataStruct[i].unlockedArmor = new int[4] { 1, 0, 0, 0 };
                    SaveLoadXML.saveData.saveDataStruct[i].equippedArmor = 0;
                    SaveLoadXML.saveData.saveDataStruct[i].equippedShield = 0;

                    for (int j = 0; j < PlayerEquipment.weaponCost.Count(); j++)
                    {
                        if (SaveLoadXML.saveData.saveDataStruct[i].slot[a].availableWeapons.Contains(j))
                        {
                            SaveLoadXML.saveData.saveDataStruct[i].slot[a].weaponCost.Add(PlayerEquipment.weaponCost[j]);
                        }
                    }
                }

                #endregion

            }
        }

        public static void CreateDefaultfile()
        {

        }
        /// <summary>
        /// Overwrites playerData.rts with saveData and returns true only if the write finished. A
        /// FileNotFoundException makes it return false; any other exception goes to the caller.
        /// </summary>
        public static bool SaveDataPC()
        {
            string fileName = "playerData.rts";

            bool success = false;
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                using (Stream stream = File.Create(fileName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

                    serializer.Serialize(stream, SaveLoadXML.saveData);

                    stream.Close();
                }

                success = true;
            }
            catch (FileNotFoundException)
            {

            }

            return success;
        }

        #endregion

        #region XBox
        /// <summary>
        /// Does nothing while the system guide is shown or the game runs as a trial, and every
        /// exception is swallowed. Without a cached device it asks the player to pick one, and
        /// GetDevice runs when the selector finishes; with a cached device it saves at once on the
        /// calling thread.
        /// </summary>
        public static void SavePlayerDataXbox(PlayerIndex index)
        {
            try
            {
                if (!Guide.IsVisible && !Guide.IsTrialMode)
                {
                    if (device == null)
                    {
                        loadOrSave = "Save";

                        // The state object passed to the selector is only the request string;
                        // GetDevice reads resultString instead.
                        object result = "SaveXboxPlayerOne";
                        resultString = result.ToString();
                        gameSaveRequested = true;
                        Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(index, new AsyncCallback(GetDevice), result);
                    }
                    else
                    {
                        try
                        {
                            loadOrSave = "Save";
                            resultString = "SaveXboxPlayerOne";
                            gameSaveRequested = true;
                            // With a cached device GetDevice skips EndShowSelector, so the stored
                            // result is not read.
                            GetDevice(result);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Ends the selector only when no device is cached yet. Without a connected device it does
        /// nothing; otherwise resultString picks between saving and loading.
        /// </summary>
        private static void GetDevice(IAsyncResult result)
        {
            if (device == null)
            {
                device = StorageDevice.EndShowSelector(result);
            }

            if ((device != null) && (device.IsConnected))
            {
                if (resultString == "SaveXboxPlayerOne")
                {
                    DoSaveGame(device);
                }
                else if (resultString == "LoadXboxPlayerOne")
                {
                    DoLoadGame(device);
                }
            }
        }
        /// <summary>
        /// Blocks the calling thread until the container opens. A missing file in trial mode leaves
        /// saveData as it was; otherwise defaults are built in memory and loadResult becomes
        /// "Fail". An existing file is deserialized into saveData, and if that fails the file is
        /// deleted and defaults replace the data.
        /// </summary>
        static void DoLoadGame(StorageDevice device)
        {
            try
            {
                IAsyncResult result = device.BeginOpenContainer(storageContainerName, null, null);
                result.AsyncWaitHandle.WaitOne();

                if (result.IsCompleted)
                {
                    result.AsyncWaitHandle.WaitOne();

                    StorageContainer container = device.EndOpenContainer(result);

                    result.AsyncWaitHandle.WaitOne();

                    if (!container.FileExists(savedFileName))
                    {
                        if (Guide.IsTrialMode)
                        {


                            container.Dispose();
                            return;
                        }
                        else
                        {
                            CreateAndLoadDefaultDataFile(ControllerManager.playerOne);
                            container.Dispose();

                            loadResult = "Fail";
                        }
                    }
                    else
                    {

                        do
                        {
                        }
                        while (result.IsCompleted == false);

                        // Cleared first so the finally below can tell whether this read got to its
                        // end.
                        settingsLoadedXBox = false;
                        try
                        {
                            Stream stream = container.OpenFile(savedFileName, FileMode.Open);
                            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

                            bool errorLoadingSaveData = false;

                            try
                            {
                                saveData = (SaveData)serializer.Deserialize(stream);
                            }
                            catch (System.Exception)
                            {
                                errorLoadingSaveData = true;
                            }
                            finally
                            {
                                stream.Close();

                                if (errorLoadingSaveData)
                                {
                                    // With the unreadable file deleted, a later load finds no file
                                    // and builds defaults, unless a save has written one in
                                    // between.
                                    container.DeleteFile(savedFileName);
                                    errorLoadingSaveData = false;
                                    CreateAndLoadDefaultDataFile(ControllerManager.playerOne);
                                }
                            }

                            container.Dispose();
                            // Also reached after the corrupt-data fallback, so "Pass" then reports
                            // the defaults as loaded.
                            settingsLoadedXBox = true;
                            loadResult = "Pass";
                            gameLoadRequested = false;
                        }
                        catch (System.Exception)
                        {
                            // Errors outside deserialization, such as failing to open the file,
                            // also delete the file and fall back to defaults.
                            container.DeleteFile(savedFileName);
                            CreateAndLoadDefaultDataFile(ControllerManager.playerOne);
                        }
                        finally
                        {
                            // Any path that did not reach the end of the try reports "Fail".
                            if (!settingsLoadedXBox )
                            {
                                loadResult = "Fail";
                            }

                            if (container != null)
                            {
                                container.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the container, replaces the save file with saveData serialized as XML, and closes
        /// both. Serialization errors are swallowed; errors while opening the container or the file
        /// reach the caller.
        /// </summary>
        static void DoSaveGame(StorageDevice device)
        {
            IAsyncResult result = device.BeginOpenContainer(storageContainerName, null, null);
            StorageContainer container = device.EndOpenContainer(result);

            result.AsyncWaitHandle.WaitOne();

            container.FileExists(savedFileName);

            // FileMode.Create overwrites an existing file, so no delete is needed first.
            Stream stream = container.OpenFile(savedFileName, FileMode.Create);

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

                serializer.Serialize(stream, saveData);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();

                if (container != null)
                    container.Dispose();
            }
        }
        /// <summary>
        /// Sets the load request before the guide and trial checks, so those values stay set even
        /// when no selector is shown. Unlike saving, it shows the selector even when a device is
        /// cached; GetDevice then keeps the cached device.
        /// </summary>
        public static void LoadPlayerDataXbox(PlayerIndex index)
        {
            resultString = "LoadXboxPlayerOne";
            gameLoadRequested = true;

            try
            {
                if (!Guide.IsVisible && !Guide.IsTrialMode)
                {
                    loadOrSave = "Load";

                    object result = "LoadXboxPlayerOne";
                    gameLoadRequested = true;
                    // The result is kept in the static field so that a later save with a cached
                    // device can hand it to GetDevice.
                    SaveLoadXML.result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(index, new AsyncCallback(GetDevice), result);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }

    #region Structs
    /// <summary>
    /// A value type: copying saveData copies the list reference, not the save files.
    /// </summary>
    public struct SaveData
    {
        #region Variables

        /// <summary>
        /// Private, so XmlSerializer writes the public tileSafe property instead of this field.
        /// </summary>
        private int TileSafe;
        /// <summary>
        /// One entry per save file; the defaults create five.
        /// </summary>
        public List<PlayerSaveDataStruct> saveDataStruct;
        #endregion

        #region Properties
        public int tileSafe
        {
            get { return TileSafe; }
            set { TileSafe = value; }
        }
        #endregion
    }

    /// <summary>
    /// A class despite its name, so entries are shared by reference. The parameterless constructor
    /// lets XmlSerializer create instances.
    /// </summary>
    public class PlayerSaveDataStruct
    {
        #region Variables
        public int saveSlotNumber;
        public GameSetup.WeaponSlotStruct[] slot;
        public int playerShip;
        public int playerMoney;
        public int lastLevelPlayed;
        public int levelNumber;
        public int equippedShield;
        public int equippedArmor;
        public LevelSaveDataStruct levelSaveData = new LevelSaveDataStruct();
        /// <summary>
        /// Both unlock arrays have four entries; the first starts at 1 and the rest at 0.
        /// </summary>
        public int[] unlockedShields = new int[4] { 1, 0, 0, 0 };
        public int[] unlockedArmor = new int[4] { 1, 0, 0, 0 };

        #endregion

        #region Methods

        public PlayerSaveDataStruct() { }
        public PlayerSaveDataStruct(int _saveSlotNumber, string _name, GameSetup.WeaponSlotStruct[] _slot,
            int _playerShip, int _playerMoney, int _lastLevelPlayed, int _levelNumber)
        {
            saveSlotNumber = _saveSlotNumber;
            slot = _slot;
            playerShip = _playerShip;
            playerMoney = _playerMoney;
            lastLevelPlayed = _lastLevelPlayed;
            levelNumber = _levelNumber;
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Per-level progress stored inside each save file.
    /// </summary>
    public class LevelSaveDataStruct
    {
        public int enemiesInLevel;
        public int enemiesKilledInLevel;
        public int difficulty;
        /// <summary>
        /// These start at -1 rather than 0, so a stored 0 can be told apart from the starting
        /// value.
        /// </summary>
        public int highestDifficultyBeatOnCampaign = -1;
        public int highestDifficultyBeatOnArcade = -1;
        public int highestLevelCompleted;
        public bool completedInCampaign;
        public bool allEnemiesKilledCampaign;
        public int highestScore;
        public bool allEnemiesKilledArcade;
        public bool completedInArcade; 
    }
}
