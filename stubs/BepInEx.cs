// Stand-in for BepInEx.Configuration, the mod loader's config API: entries kept in memory.
namespace BepInEx.Configuration {
    public class ConfigFile
    {
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue) =>
            new ConfigEntry<T>(new ConfigDefinition(section, key), defaultValue);
    }

    public record ConfigDefinition(string Section, string Key);

    public class ConfigEntry<T>(ConfigDefinition definition, T defaultValue)
    {
        public ConfigDefinition Definition => definition;
        public object DefaultValue { get; } = defaultValue;
        public T Value { get; set; } = defaultValue;
    }
}
