using System;
using System.IO;

namespace Platform
{
    /// <summary>
    /// Settings shared by every platform instance.
    /// </summary>
    public static class SystemDef
    {
        /// <summary>
        /// 1 when the board is used, 0 when it is not; set by the clsPlatform constructor.
        /// </summary>
        public static int MACHINE_TYPE = 0;

        /// <summary>
        /// The storage file that holds the settings and the game data.
        /// </summary>
        public static String STORAGE_FILE_PATH = Path.Combine(Environment.CurrentDirectory, "Platform.dat");

        /// <summary>
        /// The file MyLog appends to.
        /// </summary>
        public static String LOG_FILE_PATH = Path.Combine(Environment.CurrentDirectory, "Platform.log");
    }
}
