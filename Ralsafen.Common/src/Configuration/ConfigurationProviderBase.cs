/*
 * Loads a settings object of type T from a file named after the type, or from a given path, trying
 * the path as given and then under ConfigurationRoot; otherwise it builds a new T with its
 * parameterless constructor. Subclasses supply the extension, the reading and the writing, while
 * the base decides which paths to try and when to write a default. When no file is found, the new
 * default is written to the last path tried, so a later call can read it back instead of creating
 * it again.
 */
using System;
using System.IO;
using Ralsafen.Common.Logging;

namespace Ralsafen.Common.Configuration {
    public abstract class ConfigurationProviderBase {
        public string ConfigurationRoot { get; set; } = "";

        public abstract string ConfigurationExtension { get; set; }

        protected abstract void Serialize<T>(T conf, string fileName);

        protected abstract T ReadConfiguration<T>(string fileName);

        public virtual T GetConfigurationOrDefault<T>(bool createIfNotFound = true) where T : new() {
            string fileName = "";
            try {
                // For a type named AppSettings with extension ".json", "AppSettings.json" is tried
                // in the current directory first, then under ConfigurationRoot, such as
                // "conf/AppSettings.json".
                fileName = typeof(T).Name + ConfigurationExtension;
                if (File.Exists(fileName)) {
                    return ReadConfiguration<T>(fileName);
                }

                if (Directory.Exists(ConfigurationRoot)) {
                    fileName = Path.Combine(ConfigurationRoot, fileName);
                    if (File.Exists(fileName)) {
                        return ReadConfiguration<T>(fileName);
                    }
                }
            }
            catch (Exception ex) {
                // A file that exists but cannot be read falls back to a new default, which is not
                // written over the file.
                createIfNotFound = false;
                Logging.Logging.Exception(ex, "Failed to read " + fileName);
            }

            var conf = default(T);
            try {
                conf = new T();
            }
            catch (Exception ex) {
                Logging.Logging.Exception(ex, "Failed to create '" + typeof(T).Name + "'");
            }

            // fileName is the last path tried: under ConfigurationRoot when that directory exists,
            // otherwise the bare name relative to the current directory.
            if (createIfNotFound) Serialize(conf, fileName);
            return conf;
        }

        public virtual T GetConfigurationOrDefault<T>(string fileName, bool createIfNotFound = true) where T : new() {
            // A null or empty name throws before any file is touched.
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            try {
                if (File.Exists(fileName)) {
                    return ReadConfiguration<T>(fileName);
                }

                if (Directory.Exists(ConfigurationRoot)) {
                    // Only the file name part is kept, so a missing "dir/a.json" is looked for as
                    // ConfigurationRoot plus "a.json", which is also where a default is written.
                    fileName = Path.GetFileName(fileName);
                    fileName = Path.Combine(ConfigurationRoot, fileName);
                    if (File.Exists(fileName)) {
                        return ReadConfiguration<T>(fileName);
                    }
                }
            }
            catch (Exception ex) {
                createIfNotFound = false;
                Logging.Logging.Exception(ex, "Failed to read " + fileName);
            }

            var conf = default(T);
            try {
                conf = new T();
            }
            catch (Exception ex) {
                Logging.Logging.Exception(ex, "Failed to create '" + typeof(T).Name + "'");
            }

            if (createIfNotFound) Serialize(conf, fileName);
            return conf;
        }
    }
}
