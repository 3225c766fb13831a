/*
 * Turns a stream, a byte array or a sequence of text lines into GZip bytes, and turns GZip bytes
 * back into raw bytes, buffering everything in in-memory streams.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Jalmevio.SWEdit.Utils
{
    public static class CompressionHelper
    {
        public static byte[] Compress(Stream source)
        {
            using (var stream = new MemoryStream())
            {
                // leaveOpen keeps the MemoryStream usable after the GZipStream is disposed, and
                // that disposal writes the final compressed block, so ToArray must come after it.
                using (var zip = new GZipStream(stream, CompressionMode.Compress, true))
                    source.CopyTo(zip);

                return stream.ToArray();
            }
        } 

        public static byte[] Compress(IEnumerable<string> contents)
        {
            return Compress(LinesToBytes(contents));
        }
        
        /// <summary>
        /// Writes each line with a trailing newline in StreamWriter's default UTF-8 encoding, so
        /// ["a","b"] becomes "a", newline, "b", newline before compression.
        /// </summary>
        private static byte[] LinesToBytes(IEnumerable<string> contents)
        {
            using (var writer = new StreamWriter(new MemoryStream()))
            {
                foreach (var line in contents)
                {
                    writer.WriteLine(line);
                }

                // Flush pushes the buffered text into the MemoryStream, and ToArray runs before
                // the writer's disposal closes that stream.
                writer.Flush();
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }
        
        public static byte[] Compress(byte[] bytes)
        {
            using (var stream = new MemoryStream())
            {
                using (var zip = new GZipStream(stream, CompressionMode.Compress, true))
                    zip.Write(bytes, 0, bytes.Length);

                return stream.ToArray();
            }
        }
        
        public static byte[] Decompress(byte[] bytes)
        {
            using (var source = new MemoryStream(bytes))
            {
                using (var target = new MemoryStream())
                {
                    using (var gzip = new GZipStream(source, CompressionMode.Decompress, true))
                        gzip.CopyTo(target);

                    return target.ToArray();
                }
            }
        }
    }
}
