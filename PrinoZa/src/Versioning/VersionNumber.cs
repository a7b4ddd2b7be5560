/*
 * Holds a major.minor.build version and orders versions part by part: major decides first, then
 * minor, then build. CompareTo is the single source of order; Equals, the equality operators and
 * the four ordering operators all build on it, so they always agree for non-null values.
 * GetHashCode packs the three parts with shifts so that equal versions hash alike.
 * FirmwareFileVersionInfo sorts image files by it through OrderBy, which uses this IComparable
 * implementation.
 */
using System;

namespace PrinoZa.Versioning
{
    /// <summary>
    /// A three part firmware version (major.minor.build). The comparison operators take null on
    /// either side without throwing: an ordering comparison that involves null is false, and
    /// null equals only null.
    /// </summary>
    public class VersionNumber : IComparable<VersionNumber>
    {
        public VersionNumber(int major, int minor, int build)
        {
            Major = major;
            Minor = minor;
            Build = build;
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Build { get; private set; }

        /// <summary>
        /// The version as text, "major.minor.build".
        /// </summary>
        public string AsString
        {
            get { return string.Format("{0}.{1}.{2}", Major, Minor, Build); }
        }

        public override string ToString()
        {
            return AsString;
        }

        /// <summary>
        /// A null other counts as lower, so null sorts first; e.g. 1.3.0 against 1.2.9 is decided
        /// at Minor (3 &gt; 2) and Build is never looked at.
        /// </summary>
        public int CompareTo(VersionNumber other)
        {
            if (other == null)
            {
                return 1;
            }
            if (Major != other.Major)
            {
                return Major.CompareTo(other.Major);
            }
            if (Minor != other.Minor)
            {
                return Minor.CompareTo(other.Minor);
            }
            return Build.CompareTo(other.Build);
        }

        public override bool Equals(object obj)
        {
            // Equality comes from CompareTo, so two separate objects with the same three parts are
            // equal; null or a non-VersionNumber obj gives false.
            VersionNumber other = obj as VersionNumber;
            return (other != null) && (CompareTo(other) == 0);
        }

        public override int GetHashCode()
        {
            // For example, 1.2.6 gives (1 << 20) ^ (2 << 10) ^ 6 = 1048576 ^ 2048 ^ 6 = 1050630;
            // parts of 1024 or more overlap their neighbour's bits, which only adds collisions.
            return (Major << 20) ^ (Minor << 10) ^ Build;
        }

        public static implicit operator string(VersionNumber version)
        {
            return (version == null) ? null : version.AsString;
        }

        public static bool operator ==(VersionNumber a, VersionNumber b)
        {
            // ReferenceEquals is used because writing a == null here would call this operator
            // again and recurse without end.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(VersionNumber a, VersionNumber b)
        {
            return !(a == b);
        }

        public static bool operator <(VersionNumber a, VersionNumber b)
        {
            // Because every ordering operator is false when either side is null, a < b and a >= b
            // can both be false, so !(a < b) is not the same as a >= b.
            return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && (a.CompareTo(b) < 0);
        }

        public static bool operator >(VersionNumber a, VersionNumber b)
        {
            return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && (a.CompareTo(b) > 0);
        }

        public static bool operator <=(VersionNumber a, VersionNumber b)
        {
            return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && (a.CompareTo(b) <= 0);
        }

        public static bool operator >=(VersionNumber a, VersionNumber b)
        {
            return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && (a.CompareTo(b) >= 0);
        }
    }
}
