/*
 * Checks that Settings keeps its output folder and three flags in config.xml beside the test
 * assembly and creates that folder as needed. The constructor argument serves as the default
 * folder only when no usable value is stored.
 */
using System;
using System.IO;
using Xunit;

namespace FileToSource.Tests
{
    // One class: every test shares config.xml beside the test assembly.
    public class SettingsTests
    {
        private static readonly string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");

        private static string TempPath() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        [Fact]
        public void FirstStart_WritesConfigAndCreatesDefaultFolder()
        {
            // Deleting config.xml first makes each test a first run, whatever an earlier test
            // saved.
            File.Delete(config);
            var dir = TempPath();

            var settings = new Settings(dir);

            Assert.True(File.Exists(config));
            Assert.True(Directory.Exists(dir));
            Assert.Equal(dir, settings.OutputDir);
            // The config now holds dir, so a second Settings ignores its own new default and reads
            // dir back.
            Assert.Equal(dir, new Settings(TempPath()).OutputDir);
        }

        [Fact]
        public void SavedValues_ComeBackInNewSettings()
        {
            File.Delete(config);
            var chosen = TempPath();
            var settings = new Settings(TempPath());
            settings.OutputDir = chosen;
            settings.IsMinified = true;
            settings.IsInternal = true;
            settings.IsOverwrite = true;
            settings.Save();

            var read = new Settings(TempPath());

            Assert.Equal(chosen, read.OutputDir);
            Assert.True(Directory.Exists(chosen));
            Assert.True(read.IsMinified);
            Assert.True(read.IsInternal);
            Assert.True(read.IsOverwrite);
        }

        [Fact]
        public void EmptyOutputDir_FallsBackToDefault()
        {
            File.Delete(config);
            var settings = new Settings(TempPath());
            // An empty saved folder counts as unset, so the next Settings falls back to its own
            // default and creates that folder.
            settings.OutputDir = "";
            settings.Save();
            var dir = TempPath();

            var read = new Settings(dir);

            Assert.Equal(dir, read.OutputDir);
            Assert.True(Directory.Exists(dir));
        }
    }
}
