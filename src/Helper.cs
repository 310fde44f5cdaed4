using System;
using System.Diagnostics;

namespace Mivemex
{
    public static class Helper
    {
        /// <summary>
        /// Opens a web address as it is (www. gets http:// in front); any other text is searched
        /// on Google.
        /// </summary>
        public static void SearchTextOnGoogle(string text)
        {
            string address;

            if (text.StartsWith("http://"))
                address = text;
            else if (text.StartsWith("www."))
                address = "http://" + text;
            else
                address = "https://www.google.com/search?q=" + Uri.EscapeDataString(text);

            // The shell opens the address in the default browser
            ProcessStartInfo startInfo = new ProcessStartInfo(address);
            startInfo.UseShellExecute = true;

            Process.Start(startInfo);
        }
    }
}
