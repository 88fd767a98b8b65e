 /*
  * Compresses files into zip archives and extracts them, streaming through SharpZipLib's
  * ZipInputStream and ZipOutputStream. Extraction either writes only the first file entry to one
  * path or recreates every entry beneath a destination folder, and both copy entry data through a
  * shared 4096-byte buffer helper. Compression reads each source whole and stamps its entry with
  * CRC-32, size and last-write time before writing it. The single-file variant wraps its path in a
  * one-item list.
  */
 using System;
 using System.Collections.Generic;
 using System.IO;
 using ICSharpCode.SharpZipLib.Checksum;
 using ICSharpCode.SharpZipLib.Zip;
 
 //zip压缩解压缩类
 //该类依赖库ICSharpCode.SharpZipLib.dll
 namespace SelbeDor
 {
     public class Zip
     {
         private const int BufferSize = 4096;

        public static void UnZipFile(string zipFileName, string destFileName)
        {
            // The first file of the archive becomes destFileName.
            using (var zip = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry entry;
                // Directory entries are skipped; when the archive holds no file entry, the loop
                // ends with entry null and nothing is created.
                while ((entry = zip.GetNextEntry()) != null && !entry.IsFile)
                {
                }
                if (entry == null)
                    return;
                using (var file = File.Create(destFileName))
                    Copy(zip, file);
            }
        }
        public static void UpZipFiles(string zipFileName, string destPath)
        {
            // Every file of the archive, under destPath by its name in the archive.
            using (var zip = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    string path = Path.Combine(destPath, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    // Parent folders are created first, because a file entry can arrive before its
                    // directory entry or without one.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var file = File.Create(path))
                        Copy(zip, file);
                }
            }
        }
        public static void ZipFile(string srcFileName, string zipFileName)
        {
            ZipFiles(new List<string> { srcFileName }, zipFileName);
        }
        public static void ZipFiles(List<string> srcFileGroup, string zipFileName)
        {
            // Each file is kept by its own name, with its CRC.
            using (var zip = new ZipOutputStream(File.Create(zipFileName)))
            {
                foreach (string fileName in srcFileGroup)
                {
                    byte[] content = File.ReadAllBytes(fileName);
                    var crc = new Crc32();
                    crc.Update(content);
                    // Size and Crc are set before the data is written, from the whole content held
                    // in memory.
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(fileName)) { DateTime = File.GetLastWriteTime(fileName), Size = content.Length, Crc = crc.Value });
                    zip.Write(content, 0, content.Length);
                }
                // Finish writes the archive's central directory before the stream is disposed.
                zip.Finish();
            }
        }

        private static void Copy(Stream from, Stream to)
        {
            byte[] buffer = new byte[BufferSize];
            int read;
            // Read returns 0 at the end of the current entry, which ends the copy.
            while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                to.Write(buffer, 0, read);
        }
    }
}
