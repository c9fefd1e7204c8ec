/*
 * Writes a text log named after the processed file. Open starts it with a title and a timestamp,
 * Write and WriteLine append to it, and Close can end it with a second timestamp.
 */
using System;
using System.Globalization;
using System.IO;

namespace EvnoMex
{
    public class Log
    {
        private StreamWriter _sw; // null while no log is open

/***************************
 * Constructor
 ***************************/
        public Log()
        {
            _sw = null;
        }

        // Creates <path>\<fileName without extension>.log, overwriting
        public void Open(string path, string fileName, string title)
        {
            // Closes any log still open, without a timestamp, so a repeated Open never leaves an
            // earlier writer open.
            Close(false);
            _sw = new StreamWriter(Path.Combine(path, Path.GetFileNameWithoutExtension(fileName) + ".log"), false);
            _sw.WriteLine(title);
            _sw.WriteLine(Now());
        }
        public void Write(string text)
        {
            if (_sw != null) _sw.Write(text);
        }
        public void WriteLine(string text)
        {
            if (_sw != null) _sw.WriteLine(text);
        }
        public void Close(bool okTimeStamp)
        {
            // With no log open, Close does nothing, so a second Close or a Close before any Open
            // has no effect.
            if (_sw == null) return;
            if (okTimeStamp) _sw.WriteLine(Now());
            _sw.Close();
            _sw = null;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
