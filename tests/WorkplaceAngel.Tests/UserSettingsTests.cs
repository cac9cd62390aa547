/*
 * Tests UserSettings against the shared Settings.Default store, with each test class deriving from
 * FreshSettings. Values saved through one instance are visible to another. Setters raise
 * PropertyChanged and set IsChanged only when the value differs. FullWorkTime and PositionX don't
 * make a new instance report a change. Sound settings resolve to existing absolute files, while a
 * chosen absolute path is kept unchanged. Each Default-prefixed property equals its setting in a
 * fresh store, with AppDir prefixed for sounds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using WorkplaceAngel.Properties;
using Xunit;

namespace WorkplaceAngel.Tests
{
    public class UserSettingsTests : FreshSettings
    {
        [Fact]
        public void TwoInstancesSeeOneStore()
        {
            UserSettings page = new UserSettings();
            UserSettings baseWindow = new UserSettings();

            page.MicropauseInterval = 600;
            // The page saves when it unloads, before the settings window checks for a change.
            page.Save();

            Assert.Equal(600, baseWindow.MicropauseInterval);
            Assert.True(baseWindow.IsChanged);
        }

        [Fact]
        public void SetNotifiesAndMarksChangeAndTheValueSurvivesAReload()
        {
            UserSettings settings = new UserSettings();
            List<string> changed = new List<string>();
            settings.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Assigning the current value must not count as a change.
            settings.PauseLength = settings.PauseLength;
            Assert.False(settings.IsChanged);

            settings.PauseLength = 120;
            Assert.Contains("PauseLength", changed);
            Assert.True(settings.IsChanged);

            settings.Save();
            // Reload drops in-memory values, so the next read comes from what Save wrote.
            Settings.Default.Reload();
            Assert.Equal(120, new UserSettings().PauseLength);
        }

        [Fact]
        public void TheValuesBaseKeepsForItselfMarkNoChange()
        {
            UserSettings baseWindow = new UserSettings();

            baseWindow.FullWorkTime = 5;
            baseWindow.PositionX = 40;

            Assert.False(new UserSettings().IsChanged);
        }

        [Fact]
        public void EverySoundIsAnAbsolutePathToAShippedFile()
        {
            UserSettings settings = new UserSettings();
            List<PropertyInfo> sounds = SoundProperties().ToList();

            // The count excludes the Default-prefixed sound properties, so adding or removing a
            // sound setting changes this number.
            Assert.Equal(8, sounds.Count);
            foreach (PropertyInfo sound in sounds)
            {
                string path = (string)sound.GetValue(settings);
                Assert.True(Path.IsPathRooted(path), sound.Name + ": " + path);
                Assert.True(File.Exists(path), sound.Name + ": " + path);
            }
        }

        [Fact]
        public void AChosenAbsoluteSoundPathIsKeptAsItIs()
        {
            UserSettings settings = new UserSettings();
            string chosen = Path.Combine(Path.GetTempPath(), "chosen.wav");

            settings.PauseSound = chosen;

            Assert.Equal(chosen, new UserSettings().PauseSound);
        }

        [Fact]
        public void EveryDefaultIsTheValueAFreshStoreHolds()
        {
            UserSettings settings = new UserSettings();
            IEnumerable<PropertyInfo> defaults = typeof(UserSettings).GetProperties().Where(p => p.Name.StartsWith("Default"));

            Assert.NotEmpty(defaults);
            foreach (PropertyInfo defaultValue in defaults)
            {
                object expected = defaultValue.GetValue(settings);
                // Stripping the seven-character prefix maps "DefaultPauseSound" to "PauseSound". A
                // Default property with no matching setting gives null here and throws on the next
                // line.
                PropertyInfo setting = typeof(UserSettings).GetProperty(defaultValue.Name.Substring("Default".Length));
                // Sound defaults are compared after plain string concatenation with AppDir, with
                // no separator inserted.
                if (setting.Name.EndsWith("Sound")) expected = settings.AppDir + expected;
                Assert.Equal(expected, setting.GetValue(settings));
            }
        }

        private static IEnumerable<PropertyInfo> SoundProperties()
        {
            // Leaving out Default-prefixed names keeps only the settings themselves, not their
            // defaults.
            return typeof(UserSettings).GetProperties().Where(p => p.Name.EndsWith("Sound") && !p.Name.StartsWith("Default"));
        }
    }
}
