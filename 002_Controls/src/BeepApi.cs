/*
 * Imports the kernel32 Beep function so managed code can sound a tone.
 */
namespace SyleTo.WebControls
{
    using System.Runtime.InteropServices;

    internal class BeepApi
    {
        [DllImport("kernel32.dll")]
        public static extern bool Beep(int frequency, int duration);
    }
}
