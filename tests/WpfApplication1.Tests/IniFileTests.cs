/*
 * Runs IniFile against real files in a fresh temporary folder that each test makes the current
 * directory, so the bare names run.ini and config.bin resolve to it. xUnit creates a new instance
 * for every test, so each test starts with an empty folder.
 */
using System;
using System.IO;
using WpfApplication1;
using Xunit;

namespace WpfApplication1.Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "inifile_" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Directory.GetCurrentDirectory();

        public IniFileTests()
        {
            Directory.CreateDirectory(dir);
            // The current directory is process-wide; it is what lets IniFile's relative paths land
            // in this folder.
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            // The old directory is restored first, so the folder is no longer current when it and
            // its files are deleted.
            Directory.SetCurrentDirectory(oldDir);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RunIni_RoundTrip_OfTheStartValues()
        {
            IniFile manager = new IniFile("run.ini");
            // Before the first Write the file does not exist, and Read gives "".
            Assert.Equal("", manager.Read("RUN", "START"));

            manager.Write("NAME", "UMP3", "START");
            manager.Write("ID", "9", "START");
            manager.Write("RUN", "1", "START");
            manager.Write("LANGUAGE", "Englisch", "START");
            // Writing ID again replaces "ID=9" in place instead of adding a second line, which the
            // count of "ID=" lines checks.
            manager.Write("ID", "10", "START");

            Assert.True(File.Exists(Path.Combine(dir, "run.ini")));
            IniFile app = new IniFile("run.ini");
            Assert.Equal("1", app.Read("RUN", "START"));
            Assert.Equal("10", app.Read("ID", "START"));
            Assert.Equal("UMP3", app.Read("NAME", "START"));
            Assert.Equal("Englisch", app.Read("LANGUAGE", "START"));
            Assert.Single(Array.FindAll(File.ReadAllLines("run.ini"), l => l.StartsWith("ID=")));
        }

        [Fact]
        public void ReadDefault_FallsBack_WhenFileSectionOrKeyIsMissing()
        {
            IniFile ini = new IniFile("config.bin");
            Assert.Equal("0", ini.ReadDefault("SMODE", "START", "0"));
            ini.Write("RUN", "0", "START");
            Assert.Equal("x", ini.ReadDefault("SMODE", "START", "x"));
            Assert.Equal("y", ini.ReadDefault("RUN", "OTHER", "y"));
            // An existing value wins over the default; only a missing section or key falls back.
            Assert.Equal("0", ini.ReadDefault("RUN", "START", "y"));
        }

        [Fact]
        public void DeleteSection_ThenRewrite_KeepsOnlyTheNewEntriesAndOtherSections()
        {
            File.WriteAllLines("run.ini", new[] { "[START]", "RUN=0", "", "[PCONST]", "TK00=a", "TK01=b", "TK02=c", "", "[END]", "X=1" });
            IniFile ini = new IniFile("run.ini");

            ini.DeleteSection("PCONST");
            Assert.Equal("", ini.Read("TK01", "PCONST"));
            // The section no longer exists, so Write appends a new "[PCONST]" with only TK00,
            // after "[END]".
            ini.Write("TK00", "z", "PCONST");

            Assert.Equal("z", ini.Read("TK00", "PCONST"));
            Assert.Equal("", ini.Read("TK02", "PCONST"));
            Assert.Equal("0", ini.Read("RUN", "START"));
            Assert.Equal("1", ini.Read("X", "END"));
        }

        [Fact]
        public void SectionAndKeyNames_MatchWithoutCase_AndWriteKeepsOtherLines()
        {
            File.WriteAllLines("run.ini", new[] { "; comment", "[Start]", "Language = Deutsch", "ID=2", "[B]", "K=v" });
            IniFile ini = new IniFile("run.ini");

            Assert.Equal("Deutsch", ini.Read("LANGUAGE", "START"));
            ini.Write("language", "Englisch", "START");
            ini.Write("SMODE", "1", "start");

            // The rewritten line takes the new key's spelling without spaces, "[Start]" keeps its
            // case, and SMODE goes after ID=2, before "[B]".
            Assert.Equal(new[] { "; comment", "[Start]", "language=Englisch", "ID=2", "SMODE=1", "[B]", "K=v" }, File.ReadAllLines("run.ini"));
        }
    }
}
