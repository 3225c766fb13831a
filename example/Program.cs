/*
 * Command-line demo that reads the lines of one file and runs them through the utility classes. It
 * writes the lines into a memory-mapped file and prints them back, then compresses and
 * decompresses them and reports whether they match. Last, it counts words without regard to case
 * and prints every integer it finds.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Jalmevio.SWEdit.Utils.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- FILE");
                // Exit code 2 marks wrong usage, and 0 is returned after a full run.
                return 2;
            }

            var lines = StreamHelper.ReadAllLines(File.OpenRead(args[0]));

            // Room for the size header, the lines and the end marker.
            var mapSize = Encoding.UTF8.GetByteCount(string.Join(Environment.NewLine, lines)) + 64;
            // For the lines "ab" and "c" with a one-byte newline, the joined text "ab\nc" is 4
            // bytes, so the map gets 68 bytes.
            using (var map = MemoryMappedFile.CreateNew(null, mapSize))
            {
                using (var view = map.CreateViewStream())
                    StreamHelper.MMFWriteAllLines(view, lines, mapSize);

                // A fresh view starts again at offset 0, so reading begins where writing began,
                // after the writing view has been disposed.
                using (var view = map.CreateViewStream())
                {
                    Console.WriteLine("Lines read back from the memory-mapped file:");
                    foreach (var line in StreamHelper.MMFReadAllLines(view))
                    {
                        Console.WriteLine("  " + line);
                    }
                }
            }

            var gzip = CompressionHelper.Compress(lines);
            // The decompressed bytes are parsed back into lines with the same reader used for the
            // input file.
            var unzipped = StreamHelper.ReadAllLines(new MemoryStream(CompressionHelper.Decompress(gzip)));
            Console.WriteLine($"Gzip size: {gzip.Length} bytes; lines came back equal: {unzipped.SequenceEqual(lines)}");

            var words = new CaseInsensitiveStringDictionary<int>();
            foreach (Match match in lines.SelectMany(line => Regex.Matches(line, RegexExpressions.Word)))
            {
                // Remove comes before Add because Add rejects a key that is already present in any
                // casing. The stored key then takes the casing of the word's latest match.
                words.TryGetValue(match.Value, out var count);
                words.Remove(match.Value);
                words.Add(match.Value, count + 1);
            }

            Console.WriteLine("Word counts:");
            foreach (var word in words)
            {
                Console.WriteLine($"  {word.Key}: {word.Value}");
            }

            var integers = lines.SelectMany(line => Regex.Matches(line, RegexExpressions.Integer)).Select(match => match.Value);
            Console.WriteLine("Integers: " + string.Join(", ", integers));
            return 0;
        }
    }
}
