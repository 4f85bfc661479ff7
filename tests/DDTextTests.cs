/*
 * xUnit tests for DDText, which loads the lines of a folder's local.txt into a shared, growing
 * table that getText reads by ID. Because that table persists across tests, each test probes for
 * the next free ID, writes local.txt into a fresh temporary folder, loads it, and checks IDs
 * relative to that starting point.
 */
using System.IO;
using System.Text;
using Localization;
using Xunit;

namespace Localization.Tests
{
    // DDText's list is static and never cleared: each test loads after whatever is already there.
    public class DDTextTests
    {
        const string Missing = "MISSING TEXT";

        /// <summary>
        /// Counts up from 0 until getText answers the missing marker, which assumes loaded IDs are
        /// contiguous from 0; with three lines loaded, IDs 0 to 2 answer text and 3 is returned.
        /// </summary>
        static int NextId()
        {
            int id = 0;
            while (DDText.getText(id) != Missing)
                id++;
            return id;
        }

        // Writes local.txt into a new folder, loads it and answers the ID its first line got.
        static int Load(string text, Encoding enc)
        {
            // The trailing separator is kept because the file path is built as folder +
            // "local.txt".
            string folder = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
            File.WriteAllText(folder + "local.txt", text, enc);
            // Taken before loading, so it is the ID the file's first line will receive.
            int start = NextId();
            DDText.loadText(folder);
            return start;
        }

        // Latin-1 writes the same bytes as code page 1252 for the letters used here.
        static int Load(string text)
        {
            return Load(text, Encoding.Latin1);
        }

        [Fact]
        public void LoadTextAppendsTheFileLinesInOrder()
        {
            int start = Load("English\nUpdating\n");
            Assert.Equal("English", DDText.getText(start));
            Assert.Equal("Updating", DDText.getText(start + 1));
        }

        [Fact]
        public void GetTextAnswersTheLineOfATextId()
        {
            int start = Load("English\nUpdating\nPlease wait\nVersion\nDownloading\n");
            // TEXT_Downloading serves as an offset from start, so this expects it to select the
            // fifth line.
            Assert.Equal("Downloading", DDText.getText(start + DDText.TEXT_Downloading));
        }

        [Fact]
        public void CodePage1252TextComesBackRight()
        {
            int start = Load("Français\nGrüße, été, ça\n");
            Assert.Equal("Grüße, été, ça", DDText.getText(start + 1));
        }

        [Fact]
        public void FirstLineWithKoReadsTheFileAsUtf8()
        {
            // UTF-8 with no byte-order mark, so nothing in the file's first bytes signals the
            // encoding.
            int start = Load("Korean\n업데이트 중\n", new UTF8Encoding(false));
            Assert.Equal("업데이트 중", DDText.getText(start + 1));
        }

        [Fact]
        public void MissingFileLoadsNothingAndDoesNotThrow()
        {
            int start = NextId();
            DDText.loadText(Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar);
            Assert.Equal(start, NextId());
        }

        [Fact]
        public void IdsOutsideTheLoadedLinesAnswerMissingText()
        {
            int start = Load("English\n");
            Assert.Equal(Missing, DDText.getText(-1));
            Assert.Equal(Missing, DDText.getText(start + 1));
        }

        [Fact]
        public void SecondLoadAppendsAfterTheFirst()
        {
            int first = Load("English\n");
            int second = Load("Français\n");
            // The one-line first load leaves exactly one ID between the two starts.
            Assert.Equal(first + 1, second);
            Assert.Equal("English", DDText.getText(first));
            Assert.Equal("Français", DDText.getText(second));
        }
    }
}
