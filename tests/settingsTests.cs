/*
 * Checks settings persistence: a repeat save keeps the prior file as .bak, a failing save leaves
 * the file unchanged, a missing file is written on load, and a damaged one loads as defaults.
 */
using System;
using System.IO;
using Xunit;

namespace CopyPolice
{
    public class settingsTests
    {
        [Fact]
        public void SaveCreatesLocationDirAndKeepsEarlierFileAsBak()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var file = Path.Combine(dir, "s.xml");
            // Uses the shared instance, so the fields changed here stay changed after this test.
            var s = Sett.getSettings;
            s.locationDir = dir;
            s.targetPattern = "*.txt";
            s.Save(file);
            s.targetPattern = "*.log";
            s.Save(file);
            Assert.Equal("*.log", s.Load(file).targetPattern);
            Assert.Equal("*.txt", s.Load(file + ".bak").targetPattern);
            s.targetPattern = "*\u0001";
            // The control character makes Save throw, and the next assert shows the existing file
            // still holds *.log.
            Assert.Throws<InvalidOperationException>(() => s.Save(file));
            Assert.Equal("*.log", s.Load(file).targetPattern);
        }

        [Fact]
        public void LoadWritesMissingFileAndGivesDefaultsForDamagedOne()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var s = new settings { log_limit = 7 };
            Assert.Equal(7, s.Load(file).log_limit);
            Assert.True(File.Exists(file));
            File.WriteAllText(file, "<damaged");
            Assert.Equal(100 * 1024, s.Load(file).log_limit);
        }
    }
}
