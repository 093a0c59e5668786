// Stand-in for the ZipStorer library (not served by any registry here): only the members the
// program calls (Open, ReadCentralDir, ExtractFile, ZipFileEntry.FilenameInZip, Dispose), handed
// on to System.IO.Compression.ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public class ZipFileEntry
        {
            public string FilenameInZip;
            internal ZipArchiveEntry Entry;
        }

        private ZipArchive archive;

        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            // This stub passes leaveOpen true, so the stream stays open after Dispose; ZipStorer's
            // own Open closes the stream when the storer is closed unless told to leave it open.
            return new ZipStorer { archive = new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, true) };
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            var list = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                list.Add(new ZipFileEntry { FilenameInZip = entry.FullName, Entry = entry });
            }
            return list;
        }

        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            if (entry.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(filename);
                return true;
            }
            string dir = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (Stream input = entry.Entry.Open())
            using (FileStream output = File.Create(filename))
            {
                input.CopyTo(output);
            }
            return true;
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
