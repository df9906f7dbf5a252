/*
 * Holds the program's settings as public fields and stores them in an XML file using
 * XmlSerializer. Load reads a file into a new instance, first writing this instance's values there
 * if the file is missing. Save keeps a backup of the old file and replaces it through a temporary
 * copy.
 */
using System.IO;
using System.Xml.Serialization;

namespace CopyPolice
{
    public class settings
    {
        /// <summary>
        /// XmlSerializer writes and reads these public fields, and their initial values are the
        /// defaults that Load falls back to.
        /// </summary>
        public string sorceDir = Directory.GetCurrentDirectory();
        public string locationDir = Directory.GetCurrentDirectory();
        public string targetPattern = "*.*";
        public string intervalValue = "00:00:00";
        public decimal daysOldValue = 1;
        public decimal liveTimeValue = 1;
        public int log_limit = 100 * 1024;

        public void Save(string file)
        {
            // This creates the directory named by Sett.getSettings.locationDir, not the directory
            // of file, so file's own folder must already exist unless it is that directory.
            if (!Directory.Exists(Sett.getSettings.locationDir))
            {
                Directory.CreateDirectory(Sett.getSettings.locationDir);
            }
            if (File.Exists(file))
            {
                // The previous file is kept as file.bak, replacing any older backup.
                File.Copy(file, file + ".bak", true);
            }

            var xs = new XmlSerializer(typeof(settings));
            // Written beside the file and moved over it only when complete, so a failed save
            // leaves the file as it was and throws to the caller.
            using (var filestream = new FileStream(file + ".tmp",
                                            FileMode.Create,
                                            FileAccess.Write,
                                            FileShare.Read | FileShare.Write | FileShare.Delete))
            {
                try
                {
                    xs.Serialize(filestream, this);
                    filestream.Flush();
                }
                catch
                {
                    File.Delete(file + ".tmp");
                    throw;
                }
            }
            File.Move(file + ".tmp", file, true);
        }

        public settings Load(string file)
        {
            if (!File.Exists(file))
            {
                // A missing file is first created from this instance's current values, so the read
                // below returns a copy of them.
                Save(file);
            }
            var xs = new XmlSerializer(typeof(settings));
            var newSettings = new settings();

            using (var filestream = new FileStream(file,
                                                FileMode.Open,
                                                FileAccess.Read,
                                                FileShare.Read | FileShare.Write | FileShare.Delete))
            {
                try
                {
                    // Any read or parse failure is ignored and the defaults from new settings()
                    // are returned. This instance itself is never changed.
                    newSettings = (settings)xs.Deserialize(filestream);
                }
                catch
                {}
            }
            return newSettings;
        }
    }
}
