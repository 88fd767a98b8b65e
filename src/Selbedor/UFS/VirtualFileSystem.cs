using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SelbeDor.Security;

namespace SelbeDor.UFS
{
    /// <summary>
    /// Named entries kept together in one file, encrypted under a key.
    /// </summary>
    public class VirtualFileSystem : IDisposable
    {
        private readonly string _key;
        private readonly List<VirtualFileEntry> _entries = new List<VirtualFileEntry>();

        public VirtualFileSystem(string key)
        {
            _key = key;
        }

        public IList<VirtualFileEntry> Entries
        {
            get { return _entries; }
        }

        public void Add(string name, string content)
        {
            _entries.Add(new VirtualFileEntry(name, Encoding.UTF8.GetBytes(content)));
        }

        /// <summary>
        /// Layout inside the encrypted block: an Int32 entry count, then per entry a
        /// length-prefixed UTF-8 name, an Int32 content length and the content bytes. Save must
        /// write exactly this order.
        /// </summary>
        public static VirtualFileSystem Load(Stream stream, string key)
        {
            // The stream is read to its end and decrypted in one piece. It is not closed here.
            var data = new MemoryStream();
            stream.CopyTo(data);
            var vfs = new VirtualFileSystem(key);
            using (var reader = new BinaryReader(new MemoryStream(SecurityManager.DecryptByteArray(data.ToArray(), key)), Encoding.UTF8))
            {
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    string name = reader.ReadString();
                    vfs._entries.Add(new VirtualFileEntry(name, reader.ReadBytes(reader.ReadInt32())));
                }
            }
            return vfs;
        }

        public void Save(string path)
        {
            // Creates any missing folders of the path before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var data = new MemoryStream();
            // ToArray still works after the writer has closed the memory stream.
            using (var writer = new BinaryWriter(data, Encoding.UTF8))
            {
                // Entries keep their order; duplicate names are kept as separate entries.
                writer.Write(_entries.Count);
                foreach (var entry in _entries)
                {
                    writer.Write(entry.Name);
                    writer.Write(entry.Content.Length);
                    writer.Write(entry.Content);
                }
            }
            File.WriteAllBytes(path, SecurityManager.EncryptByteArray(data.ToArray(), _key));
        }

        public void Dispose()
        {
            // Only empties the entries; nothing else is released.
            _entries.Clear();
        }
    }

    public class VirtualFileEntry
    {
        public VirtualFileEntry(string name, byte[] content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; private set; }

        public byte[] Content { get; private set; }

        public string GetContentString()
        {
            return Encoding.UTF8.GetString(Content);
        }
    }
}
