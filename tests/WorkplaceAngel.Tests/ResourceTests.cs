/*
 * Checks that the application's embedded resources load and agree with each other. The three tray
 * icons must come back as Icon objects. The exercises XML is parsed from a string resource, and
 * each exercise must have a region, a description, a positive interval and at least one image
 * frame. Every frame must also exist in the compiled WPF resource bundle, whose entry names
 * WpfResourceNames collects for lookup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Xunit;
using Resources = WorkplaceAngel.Properties.Resources;

namespace WorkplaceAngel.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void TheTrayIconsLoad()
        {
            Assert.IsType<Icon>(Resources.ICON_NORMAL_STATE);
            Assert.IsType<Icon>(Resources.ICON_DISABLED_STATE);
            Assert.IsType<Icon>(Resources.ICON_WARNING_STATE);
        }

        /// <summary>
        /// What the Exercises page needs of its data: regions that make valid filter button names,
        /// and for every exercise a description, an interval and frames that ship.
        /// </summary>
        [Fact]
        public void EveryExerciseHasItsTextTimingAndShippedFrames()
        {
            XElement[] exercises = XDocument.Parse(Resources.exercises).Element("exercises").Elements("exercise").ToArray();
            HashSet<string> wpfResources = WpfResourceNames();

            // Distinct collapses repeated regions, so this fails when every exercise shares one
            // region.
            Assert.True(exercises.Select(e => (string)e.Element("region")).Distinct().Count() >= 2);
            foreach (XElement exercise in exercises)
            {
                // Only ASCII letters and digits pass, so a region such as "Upper body" fails on
                // its space.
                Assert.Matches("^[A-Za-z0-9]+$", (string)exercise.Element("region"));
                Assert.False(string.IsNullOrWhiteSpace((string)exercise.Element("description")));
                // The int conversion throws on an absent or non-numeric interval, which also fails
                // the test.
                Assert.True((int)exercise.Element("animation").Element("interval") > 0);
                string[] frames = exercise.Element("animation").Element("images").Elements("image").Select(i => (string)i).ToArray();
                Assert.NotEmpty(frames);
                foreach (string frame in frames)
                {
                    // The frame is lowercased before lookup, so a frame "Neck1.PNG" must appear as
                    // "resources/exercices/neck1.png".
                    Assert.Contains("resources/exercices/" + frame.ToLowerInvariant(), wpfResources);
                }
            }
        }

        private static HashSet<string> WpfResourceNames()
        {
            // The UserSettings type only locates the application assembly; the using block
            // disposes the reader once the keys are copied into the set.
            using (ResourceReader reader = new ResourceReader(typeof(UserSettings).Assembly.GetManifestResourceStream("WorkplaceAngel.g.resources")))
            {
                return new HashSet<string>(reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }
        }
    }
}
