using System;
using System.IO;
using Platform;
using Xunit;

// The tests share SystemDef's static settings and the stand-in's file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Platform.Tests
{
    /// <summary>
    /// Gives each test its own storage and log file, and a board file with nothing on it.
    /// </summary>
    public abstract class PlatformTestBase : IDisposable
    {
        protected readonly String Folder = Directory.CreateTempSubdirectory("platform").FullName;

        /// <summary>The stand-in driver keeps the board in this file in the working directory.</summary>
        protected static readonly String DevFile = Path.Combine(Environment.CurrentDirectory, "CFPGADrv.dev");

        protected PlatformTestBase()
        {
            SystemDef.STORAGE_FILE_PATH = Path.Combine(Folder, "storage.dat");
            SystemDef.LOG_FILE_PATH = Path.Combine(Folder, "platform.log");
            File.Delete(DevFile);
        }

        protected static clsPlatform Start(bool isUsedPlatform)
        {
            clsPlatform platform = new clsPlatform(isUsedPlatform);
            Assert.True(platform.init());
            return platform;
        }

        protected static String LogText()
        {
            return File.Exists(SystemDef.LOG_FILE_PATH) ? File.ReadAllText(SystemDef.LOG_FILE_PATH) : "";
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
