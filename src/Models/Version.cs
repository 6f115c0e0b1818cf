using System;

namespace MainApp.Models
{
    /// <summary>
    /// A dotted numeric version of two to four parts, as Windows Installer and the catalog write it.
    /// Parts compare numerically (1.10 is newer than 1.9) and a missing part counts as 0, so 2.0 and
    /// 2.0.0 are the same version.
    /// </summary>
    class Version : IComparable<Version>
    {
        private readonly string _text;

        private readonly System.Version _value;

        private Version(string text, System.Version value)
        {
            _text = text;
            _value = new System.Version(value.Major, value.Minor, Math.Max(value.Build, 0), Math.Max(value.Revision, 0));
        }

        public static Version Parse(string text)
        {
            return new Version(text, System.Version.Parse(text));
        }

        public int CompareTo(Version other)
        {
            return _value.CompareTo(other?._value);
        }

        public static bool operator <(Version left, Version right) => left.CompareTo(right) < 0;

        public static bool operator >(Version left, Version right) => left.CompareTo(right) > 0;

        public static bool operator <=(Version left, Version right) => left.CompareTo(right) <= 0;

        public static bool operator >=(Version left, Version right) => left.CompareTo(right) >= 0;

        public override bool Equals(object obj)
        {
            return obj is Version other && _value.Equals(other._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        /// <summary>
        /// The version as it was written.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
    }
}
