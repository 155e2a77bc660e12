// Stand-in for Squirrel's ReleaseEntry, SemanticVersion, UpdateInfo and ShortcutLocation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Squirrel
{
    /// <summary>A version as written in a package name, e.g. "4.7.1" or "4.7.1.0".</summary>
    public class SemanticVersion
    {
        public SemanticVersion(string text)
        {
            Version = new Version(text);
        }

        public Version Version { get; }

        /// <summary>The version with missing parts as 0, so "4.7" and "4.7.0.0" compare equal.</summary>
        internal Version Normalized
        {
            get { return Normalize(Version); }
        }

        internal static Version Normalize(Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }

        public override string ToString()
        {
            return Version.ToString();
        }
    }

    /// <summary>One line of a RELEASES file: "SHA1 file-name size", the name being "&lt;app&gt;-&lt;version&gt;-full.nupkg".</summary>
    public class ReleaseEntry
    {
        private static readonly Regex LinePattern = new Regex(@"^\s*\S+\s+(\S+?-(\d+(?:\.\d+)*)-full\.nupkg)\s+(\d+)\s*$", RegexOptions.IgnoreCase);

        private ReleaseEntry(string filename, long filesize, SemanticVersion version)
        {
            Filename = filename;
            Filesize = filesize;
            Version = version;
        }

        public SemanticVersion Version { get; }

        /// <summary>Always false: only full packages are read from RELEASES.</summary>
        public bool IsDelta
        {
            get { return false; }
        }

        public long Filesize { get; }

        internal string Filename { get; }

        /// <summary>Reads the full-package entries of a RELEASES file; other lines are skipped.</summary>
        internal static List<ReleaseEntry> ParseReleaseFile(string content)
        {
            var entries = new List<ReleaseEntry>();
            foreach (string line in content.Split('\n'))
            {
                Match match = LinePattern.Match(line);
                if (match.Success)
                {
                    entries.Add(new ReleaseEntry(match.Groups[1].Value, long.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture),
                        new SemanticVersion(match.Groups[2].Value)));
                }
            }
            return entries;
        }
    }

    /// <summary>What CheckForUpdate found: the newest release at the update address and the releases to install to reach it.</summary>
    public class UpdateInfo
    {
        internal UpdateInfo(ReleaseEntry futureReleaseEntry, List<ReleaseEntry> releasesToApply)
        {
            FutureReleaseEntry = futureReleaseEntry;
            ReleasesToApply = releasesToApply;
        }

        public ReleaseEntry FutureReleaseEntry { get; }

        public List<ReleaseEntry> ReleasesToApply { get; }
    }

    [Flags]
    public enum ShortcutLocation
    {
        StartMenu = 1,
        Desktop = 2
    }
}
