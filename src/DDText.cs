/*
 * Loads a table of localized strings from a text file, one entry per line, into a static list, and
 * returns entries by index. Each line's position is the ID that the TEXT_ constants name. loadText
 * must run before getText can return real text; until then every lookup yields the placeholder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Localization
{
    public class DDText
    {
        /// <summary>
        /// Each constant is the zero-based line index of its string in the file; for example,
        /// TEXT_Downloading = 4 reads the fifth line.
        /// </summary>
        public const int TEXT_Language = 0;
        public const int TEXT_UpdatingName = 1;
        public const int TEXT_Updating = 2;
        public const int TEXT_UpdaterVersion = 3;
        public const int TEXT_Downloading = 4;
        public const int TEXT_Seconds = 5;
        public const int TEXT_AlreadyRunning = 6;
        public const int TEXT_StrongholdKingdomsUpdater = 7;
        public const int TEXT_NewUpdater1 = 8;
        public const int TEXT_NewUpdater2 = 9;
        public const int TEXT_NewUpdater3 = 10;
        public const int TEXT_NewUpdater4 = 11;
        public const int TEXT_UpdateFailed = 12;
        public const int TEXT_UpdateFailedHeader = 13;
        public const int TEXT_FailedToConnect = 14;
        public const int TEXT_ConnectionProblems = 15;
        public const int TEXT_FailedToComplete = 16;
        public const int TEXT_UpdateCancelled = 17;
        public const int TEXT_UnexpectedError = 18;
        public const int TEXT_CheckingForUpdates = 19;
        public const int TEXT_PreparingForDownload = 20;
        public const int TEXT_UpdatingFiles = 21;
        public const int TEXT_ErrorOccured = 22;
        public const int TEXT_STEAM = 23;
        public const int TEXT_WinStoreDX = 24;
        public const int TEXT_WinStoreDX2 = 25;
        public const int TEXT_WinStoreDXHeader = 26;

        /// <summary>
        /// Shared by all callers. loadText appends without clearing, so a second call adds the new
        /// lines after the old ones and the IDs still point at the first load.
        /// </summary>
        static List<string> strings = new List<string>();


        public static void loadText(String path)
        {
            try
            {

                // The name is appended to path directly, so path must already end with a directory
                // separator.
                string Filename = "local.txt";

                // On .NET Core, code page 1252 is only available through GetEncoding after this
                // provider is registered.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                Encoding enc = Encoding.GetEncoding(1252);

                string[] lines = File.ReadAllLines(path + Filename, enc);
                if (lines.Length > 0)
                {

                    // The first line, decoded as 1252, picks the encoding: if it contains "sc",
                    // "tc" or "ko" in any case, the whole file is read again as UTF-8.
                    if (lines[0].ToLowerInvariant().Contains("sc") || lines[0].ToLowerInvariant().Contains("tc") || lines[0].ToLowerInvariant().Contains("ko"))
                    {
                        enc = Encoding.UTF8;

                        lines = File.ReadAllLines(path + Filename, enc);

                        if (lines.Length <= 0)
                            return;
                    }

                    foreach (string line in lines)
                    {
                        strings.Add(line);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static string getText(int stringID)
        {
            // IDs that are negative or past the loaded count fall through to the placeholder.
            if (strings != null && stringID >= 0 && stringID < strings.Count)
                return strings[stringID];

            return "MISSING TEXT";
        }
    }
}
