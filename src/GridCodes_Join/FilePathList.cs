using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoMex
{
    public class FilePathList
    {
        public int maxWidth; // widest entry in pixels

        private List<string> _paths; // folders used in this run, newest first

/***************************
 * Constructor
 ***************************/
        public FilePathList()
        {
            maxWidth = 0;
            _paths = new List<string>();
        }

        // Puts path first (no repeats) and returns the list, newest first
        public string[] updatePathList(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Matching ignores case, so "C:\Data" and "c:\data" are kept once, with the newest
                // spelling.
                _paths.RemoveAll(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
                _paths.Insert(0, path);
            }

            // Recomputed on every call, even when path is empty. An empty list gives 0.
            maxWidth = 0;
            foreach (string p in _paths)
            {
                // Measured with the default system font, not the font of any control.
                int width = TextRenderer.MeasureText(p, SystemFonts.DefaultFont).Width;
                if (width > maxWidth) maxWidth = width;
            }
            return _paths.ToArray();
        }
    }
}
