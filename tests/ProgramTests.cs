/*
 * Tests a console program by loading the "Program" assembly, feeding it four input lines (name,
 * extension, size, count) through a redirected console, and invoking its non-public static Main by
 * reflection. Results are checked as files under Desktop/FILES in a temporary HOME, which the
 * constructor creates and Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests : IDisposable
{
    readonly string home = Directory.CreateTempSubdirectory().FullName;
    string Files => Path.Combine(home, "Desktop", "FILES");

    public ProgramTests()
    {
        Directory.CreateDirectory(Path.Combine(home, "Desktop"));
        // The assertions look under this HOME for Desktop/FILES, so it must be set before Run.
        Environment.SetEnvironmentVariable("HOME", home);
    }

    public void Dispose() => Directory.Delete(home, true);

    string Run(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Console.SetOut(output);
        Assembly.Load("Program").GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        return output.ToString();
    }

    /// <summary>
    /// Sorting by path keeps the sizes in file-name order.
    /// </summary>
    long[] Sizes() => Directory.GetFiles(Files).Order().Select(f => new FileInfo(f).Length).ToArray();

    [Fact]
    public void WritesFilesOfRandomBytesIntoFiles()
    {
        var output = Run("test", ".bin", "2kb", "3");

        Assert.Equal(new[] { "test_1.bin", "test_2.bin", "test_3.bin" }, Directory.GetFiles(Files).Select(Path.GetFileName).Order());
        Assert.Equal(new long[] { 2048, 2048, 2048 }, Sizes());
        Assert.Contains("3 Datei(en)", output);
    }

    /// <summary>
    /// The expected counts turn "0" into one file and "15" into ten, and "1KB" into 1024 bytes.
    /// </summary>
    [Theory]
    [InlineData("5", "0", 5, 1)]
    [InlineData("1KB", "15", 1024, 10)]
    [InlineData("1MB", "1", 1048576, 1)]
    public void ReadsSizeAndClampsCount(string size, string count, long bytes, int files)
    {
        Run("a", ".raw", size, count);

        Assert.Equal(Enumerable.Repeat(bytes, files), Sizes());
    }

    [Fact]
    public void SecondRunOverwritesWithSmallerSize()
    {
        Run("a", ".txt", "2KB", "2");
        // Expecting 100-byte files means the second run must replace the 2048-byte files, not
        // append to them.
        Run("a", ".txt", "100", "2");

        Assert.Equal(new long[] { 100, 100 }, Sizes());
    }
}
