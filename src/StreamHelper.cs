/*
 * Reads and writes text streams line by line, and also handles a framed variant whose first line
 * carries a map size and whose last line is a fixed terminator. MMFReadAllLines strips the header
 * and terminator that MMFWriteAllLines emits.
 */
using System.Collections.Generic;
using System.IO;

namespace Jalmevio.SWEdit.Utils
{
    public static class StreamHelper
    {
        public static string[] ReadAllLines(Stream stream)
        {
            var contents = new List<string>();
            // Disposing the reader also closes the caller's stream, and ReadLine splits on \r, \n
            // or \r\n.
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    contents.Add(line);
                }
            }

            return contents.ToArray();
        }

        public static void WriteAllLines(Stream stream, IEnumerable<string> contents)
        {
            using (var writer = new StreamWriter(stream))
            {
                foreach(var line in contents)
                {
                    writer.WriteLine(line);
                }
                writer.Flush();
            }
        }

        public static string[] MMFReadAllLines(Stream stream)
        {
            var contents = new List<string>();
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines after the terminator are ignored, and the terminator itself is not
                    // kept.
                    if (line == "endofswatmmf;")
                        break;
                    contents.Add(line);
                }
            }
            // Drops the map-size header without parsing it, so "64","a","b",terminator yields
            // ["a","b"]; a stream with no lines throws ArgumentOutOfRangeException here.
            contents.RemoveAt(0);
            return contents.ToArray();
        }

        public static void MMFWriteAllLines(Stream stream, IEnumerable<string> contents, int mapSize)
        {
            using (var writer = new StreamWriter(stream))
            {
                writer.WriteLine(mapSize.ToString());
                foreach (var line in contents)
                {
                    writer.WriteLine(line);
                }
                writer.WriteLine("endofswatmmf;");
                writer.Flush();
            }
        }
    }
}
