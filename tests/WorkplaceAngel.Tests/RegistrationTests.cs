/*
 * Checks the trial and registration against settings reset by FreshSettings: a fresh store starts
 * the trial and records today's date, a start date sixteen days back leaves less than one day, and
 * refused numbers are not kept.
 */
using System;
using System.Globalization;
using WorkplaceAngel.Properties;
using Xunit;

namespace WorkplaceAngel.Tests
{
    public class RegistrationTests : FreshSettings
    {
        [Fact]
        public void AFreshStoreIsInTrialWithFifteenDaysLeft()
        {
            Registration registration = new Registration();

            Assert.False(registration.IsRegistered);
            Assert.Equal(15, registration.DaysLeft);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), Settings.Default.FirstStartDate);
        }

        [Fact]
        public void TheTrialEndsAfterFifteenWholeDays()
        {
            // Sixteen days back gives 15 - 16 = -1 days left.
            Settings.Default.FirstStartDate = DateTime.Today.AddDays(-16).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            Assert.True(new Registration().DaysLeft < 1);
        }

        [Fact]
        public void AMadeUpOrEmptyNumberIsRefusedAndNotKept()
        {
            Registration registration = new Registration();
            string madeUp = Convert.ToBase64String(new byte[256]);

            foreach (string key in new[] { "", "not a number", madeUp })
            {
                Assert.False(registration.Register(key), key);
            }
            Assert.False(registration.IsRegistered);
            // Register writes the store only after Verify passes, so none of the refusals replaces
            // the reset value.
            Assert.Equal("", Settings.Default.RegistrationNumber);
        }
    }
}
