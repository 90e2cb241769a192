// Stand-in for the COM "Microsoft Scripting Runtime" (scrrun.dll: FileSystemObject, Folder, Folders,
// TextStream), imported by the code as the namespace nce.scripting. The pages only declare fields of
// these types for their markup; here they do the same work over System.IO.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace nce.scripting
{
    public class FileSystemObject
    {
        public bool FolderExists(string path) { return Directory.Exists(path); }

        public bool FileExists(string path) { return File.Exists(path); }

        public Folder GetFolder(string path)
        {
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException(path);
            return new Folder(new DirectoryInfo(path));
        }

        public TextStream OpenTextFile(string path) { return new TextStream(new StreamReader(path)); }
    }

    public class Folder
    {
        readonly DirectoryInfo dir;

        public Folder(DirectoryInfo dir) { this.dir = dir; }

        public string Name { get { return dir.Name; } }

        public string Path { get { return dir.FullName; } }

        /// <summary>Total bytes of the files in the folder and its subfolders.</summary>
        public int Size { get { return (int)dir.GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length); } }

        public Folders SubFolders { get { return new Folders(dir.GetDirectories().Select(d => new Folder(d)).ToList()); } }
    }

    public class Folders : IEnumerable
    {
        readonly List<Folder> items;

        public Folders(List<Folder> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class TextStream
    {
        readonly StreamReader reader;

        public TextStream(StreamReader reader) { this.reader = reader; }

        public bool AtEndOfStream { get { return reader.EndOfStream; } }

        public string ReadLine() { return reader.ReadLine(); }

        public string ReadAll() { return reader.ReadToEnd(); }

        public void Close() { reader.Close(); }
    }
}
