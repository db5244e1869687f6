/*
 * Moves a single file to the recycle bin through the shell's SHFileOperation delete, with undo
 * allowed and all dialogs suppressed. The call counts as a success only when it returns zero, the
 * operation was not aborted and the file no longer exists. A path that does not exist is treated
 * as already removed.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Resources;

namespace App.Flyout
{
    /// <summary>Shell helpers used to move files to the recycle bin</summary>
    internal static class ShellFileDeleter
    {
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref ShellFileOpInfo operation);

        /// <summary>
        /// The fields follow the native SHFILEOPSTRUCTW order with Unicode strings, and Flags is a
        /// 16-bit value to match the native WORD.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ShellFileOpInfo
        {
            public IntPtr Hwnd;
            public uint Function;
            public string From;
            public string To;
            public ushort Flags;
            public bool Aborted;
            public IntPtr NameMappings;
            public string ProgressTitle;
        }

        /// <summary>Moves a path to the recycle bin; returns false if it could not be removed</summary>
        public static bool MoveFileToRecycleBin(string path)
        {
            // A missing file returns true without calling the shell.
            if (!File.Exists(path)) return true;

            var operation = new ShellFileOpInfo
            {
                Function = 3 /*FO_DELETE*/,
                From = Path.GetFullPath(path) + LazyStringTable.fe(),
                Flags = 0x4 | 0x10 | 0x40 | 0x400 | 0x4000 /*FOF_SILENT | NOCONFIRMATION | ALLOWUNDO | NOERRORUI | WANTNUKEWARNING*/
            };
            var result = SHFileOperation(ref operation);
            if (result != 0 || operation.Aborted)
            {
                Logger.LogError(LazyStringTable.fF() + result + LazyStringTable.GetString105());
            }
            // The final File.Exists check also reports failure when the shell returns zero but
            // leaves the file in place.
            return result == 0 && !operation.Aborted && !File.Exists(path);
        }
    }
}
