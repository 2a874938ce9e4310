/*
 * Builds and serves a storage layout: folder paths with defaults under a root that registry values
 * can override, plus an alias table mapping names such as [SDCARD]: or %TEMP% to those paths.
 * InitPaths fills all the static fields and creates several of the folders. It must run before the
 * path properties or alias methods are used, since until then they hold null. EvalPath and
 * EvalPathAll expand aliases into real paths, UIPath turns a real path back into a bracket alias
 * for display, and GetVolumePath finds the volume a path sits on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Agilent.FieldFox.Utility
{
    public class FileSystem
    {
        /// <summary>
        /// The instrument's paths are written with '\'; on a host whose separator differs they
        /// take its separator.
        /// </summary>
        private static String Native(String path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static String EXEPath
        {
            get
            {
                // Uses the first module of the assembly that holds this class, which can be a
                // library rather than the program's executable.
                String fullPath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
                return Path.GetDirectoryName(fullPath);
            }
        }

        private static String s_TempPath;

        private static String s_SystemPath;
        private static String s_System2Path;

        private static String s_UserDataPath;
        private static String s_OldUserDataVol;
        private static String s_FactoryDataPath;

        private static String s_SDCardPath;
        private static String s_InternalSDCardPath;

        private static String s_USBHardDiskPath;
        private static String s_CDROMDiskPath;

        private static String s_CablesPath;
        private static String s_AntennaFilesPath;
        
        private static String s_ExePath;

        private static String s_KeywordsPath;
        private static String s_KeywordsFile;

        private static String s_LicensesPath;


        private static String s_CurrentExePath;

        private static String[] s_FontPaths;

        private static Dictionary<String, String> s_PathDictionary;

        
        /// <summary>
        /// The root that the default paths are built under; InitPaths replaces it with the root it
        /// is given.
        /// </summary>
        private static String s_Root = Native(@"\");

        /// <summary>
        /// Set only at the end of a full InitPaths run. If anything throws earlier it stays false,
        /// and the next call rebuilds everything.
        /// </summary>
        private static bool s_Initialized = false;

        public static void InitPaths()
        {
            InitPaths(s_Root);
        }

        public static void InitPaths(String root)
        {
            if (root == null)
            {
                root = s_Root;
            }
            root = Native(root);
            // A repeat call with the root already in use returns at once; a different root
            // rebuilds every path and the alias table.
            if(root == s_Root && s_Initialized)
            {
                return;
            }

            s_Root = root;

            s_TempPath = Path.Combine(root, "Temp");

            s_SystemPath = Path.Combine(root, "Agilent");
            s_System2Path = Path.Combine(root, Native("UserData\\Agilent"));

            s_UserDataPath = Path.Combine(root, "UserData");
            s_OldUserDataVol = Path.Combine(root, "UserData");
            s_FactoryDataPath = Path.Combine(root, "FactoryData");

            s_SDCardPath = Path.Combine(root, "Storage Card");
            s_InternalSDCardPath = Path.Combine(root, "Storage Card");

            s_USBHardDiskPath = Path.Combine(root, "Hard Disk");
            s_CDROMDiskPath = Path.Combine(root, "CDROM");

            s_CurrentExePath = EXEPath;

            // Try opening the registry primary keys
            RegistryKey PrimaryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\FieldFox\Folders\Primary");
            // When the key exists, its values replace the defaults for the system, user, factory
            // and both SD card paths. An empty or absent internal SD value falls back to the
            // external one. System2 is rebuilt from root, so it stays under root even when System
            // moves.
            if (PrimaryKey != null)
            {
                s_SystemPath = (string)PrimaryKey.GetValue("System");
                s_UserDataPath = (string)PrimaryKey.GetValue("User");
                s_FactoryDataPath = (string)PrimaryKey.GetValue("Factory");
                s_SDCardPath = (string)PrimaryKey.GetValue("ExternalSDCard");
                s_InternalSDCardPath = (string)PrimaryKey.GetValue("InternalSDCard");
                if(s_InternalSDCardPath == null || s_InternalSDCardPath == "")
                {
                    s_InternalSDCardPath = s_SDCardPath;
                }                
                s_System2Path = Path.Combine(Path.Combine(root, "UserData"), "Agilent");
                PrimaryKey.Close();
            }

            RegistryKey USBHDProfileKey = Registry.LocalMachine.OpenSubKey(@"System\StorageManager\Profiles\USBHDProfile");
            if (USBHDProfileKey != null)
            {
                // The USB folders are joined to the device root "\" rather than to root, so a
                // custom root does not move them.
                s_USBHardDiskPath = Path.Combine(@"\", (string)USBHDProfileKey.GetValue("Folder"));
                USBHDProfileKey.Close();
            }

            RegistryKey USBCDProfileKey = Registry.LocalMachine.OpenSubKey(@"System\StorageManager\Profiles\USBCDProfile");
            if (USBCDProfileKey != null)
            {
                s_CDROMDiskPath = Path.Combine(@"\", (string)USBCDProfileKey.GetValue("Folder"));
                USBCDProfileKey.Close();
            }

            // Set Executable Base Directory
            String fullPath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            s_ExePath = Path.GetDirectoryName(fullPath);


            s_CablesPath = Path.Combine(s_SystemPath, Native(@"Magellan\Cables\"));
            s_AntennaFilesPath = Path.Combine(s_SystemPath, Native(@"Magellan\Antenna\"));
            s_KeywordsPath = Path.Combine(s_UserDataPath, "Keywords");

            // Up to four font folders, SD card first and System last. With no Primary key and root
            // "\", both SD paths are "\Storage Card", so the internal entry is skipped. System2
            // differs from System, so the list becomes the SD card's Fonts, System2's Fonts and
            // System's Fonts, with the fourth slot set to "".
            s_FontPaths = new String[4];

            int fpIndex = 0;
            s_FontPaths[fpIndex++] = Path.Combine(s_SDCardPath, "Fonts");
            if (s_InternalSDCardPath != s_SDCardPath)
            {
                s_FontPaths[fpIndex++] = Path.Combine(Path.Combine(s_InternalSDCardPath, "Agilent"), "Fonts");
            }
            if (s_System2Path != s_SystemPath)
            {
                s_FontPaths[fpIndex++] = Path.Combine(s_System2Path, "Fonts");
            }
            s_FontPaths[fpIndex++] = Path.Combine(s_SystemPath, "Fonts");
            // Only slot 3 is filled with "" when fewer than four were set, so with just two
            // entries slot 2 stays null.
            if (s_FontPaths.Length != fpIndex)
            {
                s_FontPaths[3] = "";
            }

            // A new dictionary on each rebuild keeps the Add calls below from colliding with keys
            // left from an earlier root; Add throws on a duplicate key.
            s_PathDictionary = new Dictionary<string, string>();

            // header style
            s_PathDictionary.Add("[INTERNAL]:", s_UserDataPath);
            // Bracket keys, with their trailing colon, are the only ones UIPath and GetVolumePath
            // map back to. [INTERNAL]: and [DEFAULT]: share a path, as do [USBDISK]: and
            // [USBDISK1]:. [USBDISK2]: is the USB folder with "2" appended.
            s_PathDictionary.Add("[SDCARD]:", s_SDCardPath);
            s_PathDictionary.Add("[USBDISK2]:", s_USBHardDiskPath + '2');
            s_PathDictionary.Add("[USBDISK]:", s_USBHardDiskPath);
            s_PathDictionary.Add("[USBDISK1]:", s_USBHardDiskPath);
            s_PathDictionary.Add("[CDROM]:", s_CDROMDiskPath);
            s_PathDictionary.Add("[DEFAULT]:", s_UserDataPath);

            // bat-file style
            s_PathDictionary.Add("%SYSROOT%", s_SystemPath);
            s_PathDictionary.Add("%SYSROOT2%", s_System2Path);
            s_PathDictionary.Add("%INTERNAL%", s_UserDataPath);
            s_PathDictionary.Add("%USERDATAVOL%", s_OldUserDataVol);
            s_PathDictionary.Add("%USERDATA%", s_UserDataPath);
            s_PathDictionary.Add("%FACTORYDATA%", s_FactoryDataPath);
            s_PathDictionary.Add("%SDCARD%", s_SDCardPath);
            s_PathDictionary.Add("%USBDRIVE2%", s_USBHardDiskPath + '2');
            s_PathDictionary.Add("%USBDRIVE%", s_USBHardDiskPath);
            s_PathDictionary.Add("%USBDRIVE1%", s_USBHardDiskPath);
            s_PathDictionary.Add("%CDROM%", s_CDROMDiskPath);
            s_PathDictionary.Add("%TEMP%", s_TempPath);
            s_PathDictionary.Add("%ROOT%", s_Root);

            // Creates the temp, system, factory, user and keywords folders when absent; the SD
            // card, USB and CD-ROM paths are not created.
            if (!System.IO.Directory.Exists(TempPath))
            {
                System.IO.Directory.CreateDirectory(TempPath);
            }
            if (!System.IO.Directory.Exists(SystemPath))
            {
                System.IO.Directory.CreateDirectory(SystemPath);
            }
            if (!System.IO.Directory.Exists(FactoryStoragePath))
            {
                System.IO.Directory.CreateDirectory(FactoryStoragePath);
            }
            if (!System.IO.Directory.Exists(UserStoragePath))
            {
                System.IO.Directory.CreateDirectory(UserStoragePath);
            }
            if (!System.IO.Directory.Exists(KeywordsPath))
            {
                System.IO.Directory.CreateDirectory(KeywordsPath);
            }
  
            s_KeywordsFile = Path.Combine(s_KeywordsPath, "myKeyWords.XML");

            s_LicensesPath = Path.Combine(s_FactoryDataPath, Native(@"Licenses\System\Licensing\Store"));

            s_Initialized = true;
        }

        public static String CablesPath
        {
            get { return s_CablesPath; }
        }

        public static String AntennaFilesPath
        {
            get { return s_AntennaFilesPath; }
        }

        public static String KeywordsPath
        {
            get { return s_KeywordsPath; }
        }

        public static String KeywordFile
        {
            get { return s_KeywordsFile; }
        }
        public static String LicensesPath
        {
            get { return s_LicensesPath; }
        }

        public static void InitFTPAccess()
        {
        }

        public static String[] FontPaths
        {
            get { return s_FontPaths; }
        }

        /// <summary>
        /// Expands only a leading alias, matched without regard to case: with the defaults,
        /// "[SDCARD]:\data" becomes "\Storage Card\data". The first matching key in enumeration
        /// order wins, and only that leading alias is replaced. A path with no leading alias comes
        /// back unchanged.
        /// </summary>
        public static String EvalPath(String path)
        {
            foreach (String s in s_PathDictionary.Keys)
            {
                if(path.StartsWith(s, System.StringComparison.OrdinalIgnoreCase))
                {
                    return Native(s_PathDictionary[s] + path.Substring(s.Length));
                }
            }
            return path;
        }

        /// <summary>
        /// Substitutes every key wherever it occurs, case-sensitively, one key after another. Text
        /// produced by one substitution can therefore be matched by a later key.
        /// </summary>
        public static String EvalPathAll(String path)
        {
            String s = path;
            foreach (String r in s_PathDictionary.Keys)
            {
                 s = s.Replace(r, s_PathDictionary[r]);
            }
            return s == path ? s : Native(s);
        }

        /// <summary>
        /// Reverses EvalPath for display. It finds the first bracket key whose path starts the
        /// given path, ignoring case, and replaces that path text with the key. So "\UserData\x"
        /// becomes "[INTERNAL]:\x" or "[DEFAULT]:\x", depending on which key is met first. Where
        /// one path is a prefix of another, as "\Hard Disk" is of "\Hard Disk2" by default, the key
        /// met first also wins.
        /// </summary>
        public static String UIPath(String path)
        {
            foreach (String s in s_PathDictionary.Keys)
            {
                if (!s.StartsWith("%"))
                {
                    if (path.StartsWith(s_PathDictionary[s], System.StringComparison.OrdinalIgnoreCase))
                    {
                        return s + path.Substring(s_PathDictionary[s].Length);
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Returns the absolute (not relative) path to the volume where the specified path resides
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static String GetVolumePath(String path)
        {
            // Returned for a path that lies under no bracket alias.
            String ret = @"\";

            foreach (String s in s_PathDictionary.Keys)
            {
                // Only bracket keys count here, and this prefix test is case-sensitive.
                if (s.StartsWith("[") && path.StartsWith(s_PathDictionary[s]))
                {
                    String rv = s_PathDictionary[s];
                    // Keeps the path up to its second backslash. "\Storage Card" has no backslash
                    // after the first character, so it is returned whole, while a value like
                    // "\Flash\User" gives "\Flash".
                    int i = rv.IndexOf('\\', 1);
                    if (i == -1)
                    {
                        return rv;
                    }
                    return rv.Substring(0, i);
                }
            }

            return ret;
        }
        public static String RootPath
        {
            get { return s_Root; }
        }

        public static String TempPath
        {
            get { return s_TempPath; }
        }

        public static String UserStoragePath
        {
            get { return s_UserDataPath; }
        }

        public static String OldUserVolume
        {
            get { return s_OldUserDataVol; }
        }

        public static String SystemPath
        {
            get { return s_SystemPath; }
        }
        public static String System2Path
        {
            get { return s_System2Path; }
        }
        public static String FactoryStoragePath
        {
            get { return s_FactoryDataPath; }
        }

        public static String SDCardStoragePath
        {
            get { return s_SDCardPath; }
        }

        public static String USBStoragePath
        {
            get { return s_USBHardDiskPath; }
        }

        public static String CDROMStoragePath
        {
            get { return s_CDROMDiskPath; }
        }

        public static String CurrentExePath
        {
            get { return s_CurrentExePath; }
        }

        public static Dictionary<String, String> PathDictionary
        {
            get { return s_PathDictionary; }
        }
    }
}
