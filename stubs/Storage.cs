// Stand-in for Microsoft.Xna.Framework.Storage (the Xbox storage device), which MonoGame lacks.
// A container is a real folder on this machine: under $GAME_SAVE_ROOT when that is set, else
// under the user's local application data folder.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected { get { return true; } }

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("GAME_SAVE_ROOT");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MelsaRo");
                return root;
            }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            string path = Path.Combine(Root, titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path) { Path = path; }

        public string Path { get; private set; }

        public void Dispose() { }
    }
}
