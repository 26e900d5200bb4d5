/*
 * Keeps output preferences in config.xml beside the executable. Construction writes a new file
 * holding the Documents-based default when none exists, otherwise loads the file, then switches an
 * empty or uncreatable OutputDir to the default folder. Save and Load share element names, so
 * saved values round-trip.
 */
using System;
using System.IO;
using System.Xml;

namespace FileToSource
{
    public class Settings
    {
        /// <summary>
        /// Set once in the constructor to the given folder name combined with the user's Documents
        /// path, e.g. "Out" gives Documents\Out.
        /// </summary>
        public string DefaultOutputDir { get; private set; }
        public string OutputDir { get; set; } = "";
        public bool IsMinified { get; set; } = false;
        public bool IsInternal { get; set; } = false;
        public bool IsOverwrite { get; set; } = false;

        /// <summary>
        /// Resolved against the application base directory, not the working directory, by every
        /// read and write.
        /// </summary>
        private string fileName = "config.xml";

        public Settings(string defaultOutputDir)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            DefaultOutputDir = Path.Combine(documentsPath, defaultOutputDir);

            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName)))
            {
                OutputDir = DefaultOutputDir;
                Save();
            }
            else
            {
                Load();
            }

            // Checked after loading, so a file holding an empty OutputDir element falls back to
            // the default folder.
            if (OutputDir == "")
            {
                fallBackToDefaultPath();
                return;
            }
            // Creation failures such as a bad or inaccessible path also fall back to the default
            // folder.
            if (!Directory.Exists(OutputDir))
            {
                try
                {
                    Directory.CreateDirectory(OutputDir);
                }
                catch
                {
                    fallBackToDefaultPath();
                }
            }
        }

        private void fallBackToDefaultPath()
        {
            // Any error is swallowed, leaving OutputDir unchanged when the default folder cannot
            // be created.
            try
            {
                if (!File.Exists(DefaultOutputDir))
                {
                    Directory.CreateDirectory(DefaultOutputDir);
                }
                OutputDir = DefaultOutputDir;
            }
            catch { }
        }

        public void Load()
        {
            using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName)))
            {

                while (reader.Read())
                {

                    // Elements are matched by name, so order is irrelevant; the root and unknown
                    // elements are skipped and missing ones keep their initial values.
                    if (reader.IsStartElement())
                    {
                        switch (reader.Name)
                        {
                            case "OutputDir":
                                OutputDir = reader.ReadString();
                                break;

                            case "IsMinified":
                                // bool.Parse throws on anything other than true or false, ignoring
                                // case, so an edited file can make loading fail.
                                IsMinified = bool.Parse(reader.ReadString());
                                break;

                            case "IsInternal":
                                IsInternal = bool.Parse(reader.ReadString());
                                break;

                            case "IsOverwrite":
                                IsOverwrite = bool.Parse(reader.ReadString());
                                break;

                        }
                    }
                }
            }
        }

        public void Save()
        {

            XmlWriter xmlWriter = XmlWriter.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("configs");

            xmlWriter.WriteStartElement("OutputDir");
            xmlWriter.WriteString(OutputDir);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("IsMinified");
            // bool.ToString writes "True" or "False", which Load's bool.Parse reads back.
            xmlWriter.WriteString(IsMinified.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("IsInternal");
            xmlWriter.WriteString(IsInternal.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("IsOverwrite");
            xmlWriter.WriteString(IsOverwrite.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
        }

    }
}
