using WorkplaceAngel.Properties;
using Xunit;

// The settings store is one per process, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorkplaceAngel.Tests
{
    /// <summary>
    /// xunit makes a new instance for every test, so every test starts from fresh settings.
    /// </summary>
    public abstract class FreshSettings
    {
        protected FreshSettings()
        {
            Settings.Default.Reset();
            new UserSettings().Save();
            new UserSettings().IsChanged = false;
        }
    }
}
