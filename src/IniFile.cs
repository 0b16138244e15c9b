using System;
using System.Collections.Generic;
using System.IO;

namespace WpfApplication1
{
    /// <summary>
    /// INI profile file ([section] and key=value lines) as run.ini, config.bin and the *.dat files
    /// use it. Section and key names match without regard to case; a path without a folder is
    /// relative to the current directory.
    /// </summary>
    public class IniFile
    {
        private readonly string Path;

        public IniFile(string IniPath)
        {
            Path = System.IO.Path.GetFullPath(IniPath);
        }

        /// <summary>
        /// Returns "" when the file, the section or the key is missing.
        /// </summary>
        public string Read(string Key, string Section)
        {
            return ReadDefault(Key, Section, "");
        }

        public string ReadDefault(string Key, string Section, string Default)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, Section);
            if (start < 0)
                return Default;
            int line = FindKey(lines, start, Key);
            if (line < 0)
                return Default;
            return lines[line].Substring(lines[line].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Creates the file, the section or the key as needed; an existing value is replaced and
        /// all other lines stay.
        /// </summary>
        public void Write(string Key, string Value, string Section)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, Section);
            if (start < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int line = FindKey(lines, start, Key);
                if (line >= 0)
                    lines[line] = Key + "=" + Value;
                else
                    lines.Insert(SectionEnd(lines, start), Key + "=" + Value);
            }
            File.WriteAllLines(Path, lines);
        }

        /// <summary>
        /// Removes the section together with its keys.
        /// </summary>
        public void DeleteSection(string Section)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, Section);
            if (start < 0)
                return;
            lines.RemoveRange(start, SectionEnd(lines, start) - start);
            File.WriteAllLines(Path, lines);
        }

        private List<string> ReadLines()
        {
            return File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
        }

        // Index of the "[Section]" line, or -1
        private static int FindSection(List<string> lines, string Section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string l = lines[i].Trim();
                if (l.StartsWith("[") && l.EndsWith("]") &&
                    string.Equals(l.Substring(1, l.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        // Index after the last key line of the section that starts at "start"
        private static int SectionEnd(List<string> lines, int start)
        {
            int end = start + 1;
            for (int i = start + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                if (lines[i].Trim() != "")
                    end = i + 1;
            }
            return end;
        }

        private static int FindKey(List<string> lines, int start, string Key)
        {
            int end = SectionEnd(lines, start);
            for (int i = start + 1; i < end; i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
