/*
 * Copies a stream into another stream or a file in fixed-size chunks. Every overload leads to the
 * stream-to-stream Save, which reads from the source's current position until Read returns 0, and
 * then disposes both streams.
 */
using System.IO;

namespace lanleRa.PelroTec.Wcf.Library.IO
{
    public static class StreamExtensions
    {
        public static void Save(this Stream source, Stream target)
        {
            Save(source, target, 0);
        }

        public static void Save(this Stream source, string path)
        {
            Save(source, path, 0);
        }

        public static void Save(this Stream source, string path, int bufferSize)
        {
            // FileMode.Create overwrites an existing file, and the Save call below closes the
            // file.
            Save(source, new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite), bufferSize);
        }

        public static void Save(this Stream source, Stream target, int bufferSize)
        {
            // Zero or negative sizes, including the 0 the shorter overloads pass, fall back to
            // 4096 bytes.
            if (bufferSize < 1) bufferSize = 4096;

            using (var readableSource = source)
            using (var writableTarget = target)
            {
                var buffer = new byte[bufferSize];
                var read = 0;

                while ((read = readableSource.Read(buffer, 0, bufferSize)) > 0)
                    writableTarget.Write(buffer, 0, read);
            }
        }
    }
}
