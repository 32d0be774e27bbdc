/*
 * Holds a file reference as three parts (directory, name without extension, and extension) and
 * rebuilds the full path from them on demand. Setting FullPathAndName splits a path into those
 * parts and raises both change events. The setters for the single parts raise no events. Only the
 * three parts are XML attributes; the combined forms are ignored by the serializer, so a
 * deserialized object is rebuilt from the parts.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Shared.File
{
    public class Filename
    {
        private string path;
        private string filename;
        private string extension;

        public event EventHandler FullPathAndNameChanged;
        public event EventHandler FilenameWithExtensionChanged;

        public Filename()
        {}

        public Filename(string fullPathAndName)
        {
            FullPathAndName = fullPathAndName;
        }

        [XmlIgnore()]
        public string FullPathAndName
        {
            get
            {
                // Join adds a separator only between non-empty parts, so an empty path yields just
                // the file name, e.g. "a" + ".xml" gives "a.xml".
                return System.IO.Path.Join(path, FilenameWithExtension);
            }
            set
            {
                extension = System.IO.Path.GetExtension(value);
                filename = System.IO.Path.GetFileNameWithoutExtension(value);
                path = System.IO.Path.GetDirectoryName(value);
                if (FullPathAndNameChanged != null) FullPathAndNameChanged(this, EventArgs.Empty);
                if (FilenameWithExtensionChanged != null) FilenameWithExtensionChanged(this, EventArgs.Empty);
            }
        }

        [XmlAttribute("Path")]
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                // An empty path stays empty rather than being resolved against the current
                // directory; any other value is made absolute.
                path = value.Length == 0 ? value : System.IO.Path.GetFullPath(value);
            }
        }

        [XmlAttribute("Filename")]
        public string FilenameWithoutExtension
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        [XmlIgnore()]
        public string FilenameWithExtension
        {
            get
            {
                return filename + extension;
            }
            set
            {
                filename = System.IO.Path.GetFileNameWithoutExtension(value);
                extension = System.IO.Path.GetExtension(value);
            }
        }

        [XmlAttribute("Extension")]
        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }
    }
}
