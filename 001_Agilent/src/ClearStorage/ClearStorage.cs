/*
 * Empties a folder, given as a plain path or with a volume alias that FileSystem.EvalPath
 * resolves, while keeping any subfolders named in an optional comma-separated list. Main resolves
 * the path and has ListFiles gather every file and subfolder below it, with each folder's contents
 * placed before the folder itself. It then deletes the list in that order, sending status text and
 * a 0 to 100 progress value to the splash screen through DPrint's socket. FileSystem.InitPaths
 * must run before any EvalPath or UIPath call, because both read the alias table it builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.FieldFox.Utility;
using System.IO;

namespace ClearStorage
{
    class ClearStorage
    {
        static void Main(string[] args)
        {
            string root;
            string[] omitDirs = null;
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: <rootFolder> {omitFolder1,omitFolde2}");
                return;
            }
            root = args[0];
            // The keep list is read only when there are exactly two arguments. Names are split on
            // commas with no trimming, so any spaces become part of a name.
            if (args.Length == 2)
            {
                omitDirs = args[1].Split(',');
            }
            // hint: set your FX ip address here
            DPrint.EnableSocket(null, 13100);
            // InitPaths builds the alias table that EvalPath and UIPath read, so it has to come
            // before the first EvalPath call below.
            FileSystem.InitPaths();
            if (!Directory.Exists(FileSystem.EvalPath(args[0])))
            {
                Console.WriteLine("Error: No such folder");
                return;
            }
            List<string> listarray = new List<string>();
            SplashScreen.StatusMsg = "Collecting Files List of Storage: " + FileSystem.UIPath(FileSystem.EvalPath(root));
            ListFiles(FileSystem.EvalPath(root), listarray, omitDirs);
            int max = listarray.Count;
            int i = 0;
            if (max > 0)
            {
                SplashScreen.StatusMsg = "Delete all file from Storage: " + FileSystem.UIPath(FileSystem.EvalPath(root));
                SplashScreen.ProgressBarValue = 0;
                foreach (string filename in listarray)
                {
                    // Directory.Delete without recursion removes only an empty folder. That works
                    // here because ListFiles put the folder's files and subfolders earlier in the
                    // list.
                    if (System.IO.Directory.Exists(filename))
                    {
                        SplashScreen.StatusMsg = "Deleting Directory " + FileSystem.UIPath(filename);
                        System.IO.Directory.Delete(filename);
                    }
                    if (System.IO.File.Exists(filename))
                    {
                        SplashScreen.StatusMsg = "Deleting File " + FileSystem.UIPath(filename);
                        FileInfo Finfo = new FileInfo(filename);
                        // Resetting the attributes to Normal clears read-only, which would
                        // otherwise make FileInfo.Delete fail.
                        Finfo.Attributes = FileAttributes.Normal;
                        Finfo.Delete();
                    }
                    i++;
                    // Integer percent of entries handled: with 3 entries the bar goes 33, 66, 100.
                    SplashScreen.ProgressBarValue = i * 100 / max;
                }
            }
            SplashScreen.ProgressBarOff();
            SplashScreen.StatusMsg = "Storage: " + FileSystem.UIPath(FileSystem.EvalPath(root)) + " Cleared";
            // The two-second pause leaves the cleared message showing before the empty status
            // replaces it and the socket closes.
            System.Threading.Thread.Sleep(2000);
            SplashScreen.StatusMsg = "";
            DPrint.CloseSocket();
        }

        /// <summary>
        /// Appends to listarray, depth-first, every subfolder and file under dir. Each subfolder is
        /// added only after its own contents, and dir's files come after its subfolders. A
        /// subfolder is skipped, with all it holds, when its path ends with a name or relative path
        /// from omitDirs, compared as an exact, case-sensitive string. This check runs at every
        /// level, so "Keep" spares "A\Keep" as well as "Keep", and "A\Keep" spares "A\Keep". A
        /// subfolder that holds a kept folder is not added, so it stays. Files are never skipped.
        /// Returns true when a folder under dir was kept.
        /// </summary>
        private static bool ListFiles(string dir, List<string> listarray, string[] omitDirs)
        {
            bool kept = false;

            string[] subDirs = Directory.GetDirectories(dir);
            if (subDirs.Length > 0)
            {
                foreach (string subDir in subDirs)
                {
                    bool omit = false;
                    if(omitDirs != null) 
                    {
                        foreach (string sub in omitDirs)
                        {
                            string oDir = Path.DirectorySeparatorChar + sub;
                            if (subDir.EndsWith(oDir, StringComparison.Ordinal))
                            {
                                omit = true;
                                break;
                            }
                        }
                    }
                    if(!omit)
                    {
                        if (ListFiles(subDir, listarray, omitDirs))
                            omit = true;
                        else
                            listarray.Add(subDir);
                    }
                    kept |= omit;
                }
            }
            {
                string[] files = Directory.GetFiles(dir);
                if (files != null && files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        listarray.Add(file);
                    }
                }
            }
            return kept;
        }
    }
}
