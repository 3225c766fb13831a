/*
 * xUnit tests that check each utility on small fixed inputs. They cover case-insensitive
 * dictionary keys, compression round trips from lines, bytes and streams, the integer pattern, and
 * line round trips through plain and memory-mapped streams.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Jalmevio.SWEdit.Utils.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// The empty middle line checks that blank lines survive each round trip.
        /// </summary>
        private static readonly string[] Lines = { "first line", "", "third 3" };

        [Fact]
        public void DictionaryFoldsKeyCase()
        {
            var dictionary = new CaseInsensitiveStringDictionary<int>();
            dictionary.Add("Key", 1);

            Assert.True(dictionary.ContainsKey("KEY"));
            Assert.Equal(1, dictionary["kEY"]);
            Assert.True(dictionary.TryGetValue("key", out var value));
            Assert.Equal(1, value);
            // Adding a key that differs only in case is rejected like an exact duplicate.
            Assert.Throws<ArgumentException>(() => dictionary.Add("KEY", 2));

            dictionary.Remove("kEy");
            Assert.False(dictionary.ContainsKey("Key"));
        }

        [Fact]
        public void CompressedDataDecompressesWhole()
        {
            // The expected bytes put a newline after every line, including the last, so
            // compressing lines must write that same text.
            var text = string.Concat(Array.ConvertAll(Lines, line => line + Environment.NewLine));
            var bytes = Encoding.UTF8.GetBytes(text);

            Assert.Equal(bytes, CompressionHelper.Decompress(CompressionHelper.Compress(Lines)));
            Assert.Equal(bytes, CompressionHelper.Decompress(CompressionHelper.Compress(bytes)));
            using (var source = new MemoryStream(bytes))
            {
                Assert.Equal(bytes, CompressionHelper.Decompress(CompressionHelper.Compress(source)));
            }

            // Plain uncompressed bytes are not valid input, and decompressing them throws rather
            // than returning data.
            Assert.Throws<InvalidDataException>(() => CompressionHelper.Decompress(bytes));
        }

        [Fact]
        public void IntegerMatchesSignedWholeNumbersOnly()
        {
            // The anchors force a match of the whole string, so "4.2" fails instead of matching
            // just "4".
            var integer = new Regex("^" + RegexExpressions.Integer + "$");

            Assert.Matches(integer, "-42");
            Assert.Matches(integer, "+7");
            Assert.DoesNotMatch(integer, "4.2");
        }

        [Fact]
        public void LinesWrittenAreReadBack()
        {
            var stream = new MemoryStream();
            StreamHelper.WriteAllLines(stream, Lines);

            Assert.Equal(Lines, StreamHelper.ReadAllLines(new MemoryStream(stream.ToArray())));
        }

        [Fact]
        public void MemoryMappedLinesAreReadBack()
        {
            const int mapSize = 4096;
            using (var map = MemoryMappedFile.CreateNew(null, mapSize))
            {
                using (var view = map.CreateViewStream())
                {
                    StreamHelper.MMFWriteAllLines(view, Lines, mapSize);
                }

                using (var view = map.CreateViewStream())
                {
                    Assert.Equal(Lines, StreamHelper.MMFReadAllLines(view));
                }
            }

            // Reading from an empty stream throws, because no size header can be read from it.
            Assert.Throws<ArgumentOutOfRangeException>(() => StreamHelper.MMFReadAllLines(new MemoryStream()));
        }
    }
}
