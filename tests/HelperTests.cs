/*
 * Each test gets its own temp folder and PATH prefix, which Dispose undoes; Opened clears old
 * output, calls the helper and waits for the script's file.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Mivemex.Tests
{
    /// <summary>
    /// Job 5's hand-off to the browser: a fake xdg-open, first on PATH, records the address that
    /// the shell is asked to open.
    /// </summary>
    public class HelperTests : IDisposable
    {
        readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        readonly string _path = Environment.GetEnvironmentVariable("PATH");

        public HelperTests()
        {
            string opener = Path.Combine(_folder, "xdg-open");
            // The script writes to a .tmp file and then renames it, so the polling loop never
            // reads a half-written .out file.
            File.WriteAllText(opener, "#!/bin/sh\nprintf '%s' \"$1\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.out\"\n");
            File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            Environment.SetEnvironmentVariable("PATH", _folder + ":" + _path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", _path);
            Directory.Delete(_folder, true);
        }

        string Opened(string text)
        {
            string output = Path.Combine(_folder, "xdg-open.out");
            // Stops an earlier call's output from being read as this call's.
            File.Delete(output);

            Helper.SearchTextOnGoogle(text);

            // Polls up to 100 times at 100 ms, about ten seconds; if the file never appears,
            // ReadAllText throws and the test fails.
            for (int i = 0; i < 100 && !File.Exists(output); i++)
                Thread.Sleep(100);

            return File.ReadAllText(output);
        }

        [Fact]
        public void PlainTextIsSearchedOnGoogle()
        {
            // Uri.EscapeDataString turns each space into %20 and the ampersand into %26.
            Assert.Equal("https://www.google.com/search?q=copied%20text%20%26%20more", Opened("copied text & more"));
        }

        [Fact]
        public void WebAddressIsOpenedItself()
        {
            Assert.Equal("http://example.com/a?b=c", Opened("http://example.com/a?b=c"));
            Assert.Equal("http://www.example.com", Opened("www.example.com"));
        }
    }
}
