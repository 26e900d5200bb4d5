/*
 * Exercises ClassBuilder end to end on real files in a fresh temp folder: each test writes input
 * bytes, registers them with AddFile under a field name, calls Generate and searches the written
 * source. The tests pin the exact output text for each mix of the two constructor flags.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FileToSource.Tests
{
    public class ClassBuilderTests
    {
        /// <summary>
        /// A random folder name gives each test its own inputs and output, so tests never read each
        /// other's files.
        /// </summary>
        private static string TempFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void Generate_IndentedPublic_WritesOneArrayPerFile()
        {
            var dir = TempFolder();
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), new byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(dir, "b.bin"), new byte[0]);
            var output = Path.Combine(dir, "Res.cs");

            // The third argument false keeps public and the fourth false keeps indentation, so
            // newlines and four-space indents appear; the zero-byte file gives empty braces.
            var builder = new ClassBuilder("Demo", "Res", output, false, false);
            Assert.True(builder.AddFile(Path.Combine(dir, "a.bin"), "first"));
            Assert.True(builder.AddFile(Path.Combine(dir, "b.bin"), "empty"));
            Assert.True(builder.Generate());

            var text = File.ReadAllText(output);
            Assert.Contains("namespace Demo\n{\n    public static class Res\n    {\n", text);
            Assert.Contains("public static readonly byte[] first={1,2,3};\n", text);
            Assert.Contains("public static readonly byte[] empty={};\n", text);
        }

        [Fact]
        public void Generate_MinifiedInternal_WritesOneLine()
        {
            var dir = TempFolder();
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), new byte[] { 7, 255 });
            var output = Path.Combine(dir, "Res.cs");

            // With both flags true, the class and field both become internal and all whitespace is
            // dropped, leaving one line; the byte 255 is written as decimal 255.
            var builder = new ClassBuilder("N", "C", output, true, true);
            builder.AddFile(Path.Combine(dir, "a.bin"), "a");
            builder.Generate();

            Assert.Contains("namespace N{internal static class C{internal static readonly byte[] a={7,255};}}", File.ReadAllText(output));
        }

        [Fact]
        public void AddFile_RefusesMissingFileAndNullName_AndReportsFullProgress()
        {
            var dir = TempFolder();
            var input = Path.Combine(dir, "a.bin");
            File.WriteAllBytes(input, new byte[] { 1, 2, 3 });
            var output = Path.Combine(dir, "Res.cs");
            var progress = new List<float>();

            // Internal false with minified true gives a public class on a single line, as the last
            // check shows.
            var builder = new ClassBuilder("N", "C", output, false, true);
            builder.OnProgress += progress.Add;
            Assert.False(builder.AddFile(Path.Combine(dir, "missing.bin"), "missing"));
            Assert.False(builder.AddFile(input, null));
            // Refused inputs raise no progress events.
            Assert.Empty(progress);
            Assert.True(builder.AddFile(input, "a"));
            builder.Generate();

            // Only the final 100 is checked; earlier progress values may vary.
            Assert.Contains(100f, progress);
            var text = File.ReadAllText(output);
            // The refused file left no field behind.
            Assert.DoesNotContain("missing", text);
            Assert.Contains("public static class C{public static readonly byte[] a={1,2,3};}}", text);
        }
    }
}
