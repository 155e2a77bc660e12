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
        private readonly string _text;

        public SemanticVersion(string text)
        {
            _text = text;
            // A pre-release tag ("-beta") is not part of the numeric version.
            int tag = text.IndexOf('-');
            Version = new Version(tag < 0 ? text : text.Substring(0, tag));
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
            return _text;
        }
    }

    /// <summary>One line of a RELEASES file: "SHA1 file-name size", the name being "&lt;app&gt;-&lt;version&gt;-full.nupkg" or "-delta.nupkg".</summary>
    public class ReleaseEntry
    {
        private static readonly Regex LinePattern = new Regex(@"^\s*([0-9a-fA-F]{40})\s+(\S+)\s+(\d+)\s*$");
        private static readonly Regex NamePattern = new Regex(@"^.+?-(\d+(?:\.\d+)*(?:-[0-9A-Za-z.]+)?)-(full|delta)\.nupkg$", RegexOptions.IgnoreCase);

        private ReleaseEntry(string sha1, string filename, long filesize, SemanticVersion version, bool isDelta)
        {
            SHA1 = sha1;
            Filename = filename;
            Filesize = filesize;
            Version = version;
            IsDelta = isDelta;
        }

        public SemanticVersion Version { get; }

        public bool IsDelta { get; }

        public long Filesize { get; }

        internal string SHA1 { get; }

        internal string Filename { get; }

        /// <summary>Reads the entries of a RELEASES file; blank lines and lines starting with '#' are skipped.</summary>
        internal static List<ReleaseEntry> ParseReleaseFile(string content)
        {
            var entries = new List<ReleaseEntry>();
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                Match match = LinePattern.Match(line);
                Match name = match.Success ? NamePattern.Match(Uri.UnescapeDataString(match.Groups[2].Value)) : Match.Empty;
                if (!name.Success)
                {
                    throw new FormatException("Invalid release entry: " + line);
                }
                entries.Add(new ReleaseEntry(match.Groups[1].Value.ToUpperInvariant(), match.Groups[2].Value,
                    long.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture), new SemanticVersion(name.Groups[1].Value),
                    name.Groups[2].Value.Equals("delta", StringComparison.OrdinalIgnoreCase)));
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
