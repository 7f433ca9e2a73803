using System;
using System.IO;
using Xunit;

// The classes under test keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArchiveBook.Tests
{
    /// <summary>
    /// Points the program at a temporary folder instead of the user's data folder. It is one folder for
    /// the whole run, because SqLiteDb fixes its database path when it is first used; each test empties it.
    /// </summary>
    internal static class TestFolder
    {
        internal static readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ArchiveBookTests-" + Guid.NewGuid().ToString("N"));

        internal static void Reset()
        {
            AppConfigSettings.appDataFolder = Path;
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }
}
