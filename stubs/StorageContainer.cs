// Replacement for XNA's Microsoft.Xna.Framework.Storage.StorageContainer, which MonoGame does not have:
// the container is one folder on disk, and its file names are paths inside that folder.
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageContainer
    {
        private string Folder;

        public StorageContainer(string Folder)
        {
            this.Folder = Folder;
            Directory.CreateDirectory(Folder);
        }

        public void CreateDirectory(string Dir)
        {
            Directory.CreateDirectory(Path.Combine(Folder, Dir));
        }

        public bool FileExists(string File)
        {
            return System.IO.File.Exists(Path.Combine(Folder, File));
        }

        public Stream CreateFile(string File)
        {
            return System.IO.File.Create(Path.Combine(Folder, File));
        }

        public Stream OpenFile(string File, FileMode Mode, FileAccess Access)
        {
            return System.IO.File.Open(Path.Combine(Folder, File), Mode, Access);
        }
    }
}
