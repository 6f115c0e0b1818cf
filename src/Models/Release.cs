/*
 * Reads one release XML element. Name, version and date are required attributes. The download
 * address and the first ReleaseNotes/String text are optional and are null when absent.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Markdig;
using Markdig.Wpf;

namespace MainApp.Models
{
    class Release
    {
        public Release(XElement releaseElement)
        {
            Name = releaseElement.Attribute("Name").Value;
            Version = Models.Version.Parse(releaseElement.Attribute("Version").Value);
            Date = DateTime.Parse(releaseElement.Attribute("Date").Value);
            DownloadUrl = releaseElement.Attribute("DownloadUrl")?.Value;
            // Elements returns an empty sequence rather than null, so a missing notes element ends
            // at FirstOrDefault yielding null.
            Notes = releaseElement.Elements("ReleaseNotes")?.Elements("String")?.FirstOrDefault()?.Value;
        }

        public string Name { get; }

        public Version Version { get; }

        public DateTime Date { get; }

        public string DownloadUrl { get; }

        public string Notes { get; }

        public override string ToString()
        {
            return $"{Name} ({Version})";
        }
    }
}
