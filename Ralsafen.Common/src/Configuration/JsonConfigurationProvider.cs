/*
 * Stores configuration objects as indented JSON through Newtonsoft.Json, with ".json" as the
 * default extension the base class appends to type names.
 */
using System;
using System.IO;
using Ralsafen.Common.Logging;
using Ralsafen.Interfaces.ApplicationSettings;
using Newtonsoft.Json;

namespace Ralsafen.Common.Configuration {
    public class JsonConfigurationProvider : ConfigurationProviderBase, IConfigurationProvider {

        protected override void Serialize<T>(T conf, string fileName) {
            try {
                var json = JsonConvert.SerializeObject(conf, new JsonSerializerSettings { Formatting = Formatting.Indented });
                File.WriteAllText(fileName, json);
            }
            catch (Exception ex) {
                // Write failures are logged and not rethrown, so GetConfigurationOrDefault still
                // returns the default it built.
                Common.Logging.Logging.Exception(ex, "Failed to create configuration '" + fileName + "'");
            }
        }

        protected override T ReadConfiguration<T>(string fileName) {
            var content = File.ReadAllText(fileName);
            var conf = JsonConvert.DeserializeObject<T>(content);
            // A null result, for example from a file holding only the JSON literal null, is raised
            // as an error, so the base class logs it and falls back to a default without
            // overwriting the file.
            if (conf == null) throw new FileFormatException("File deserialization error");
            return conf;
        }

        public override string ConfigurationExtension { get; set; } = ".json";
    }
}
