// Stand-in for PluginConfig.API, the in-game options-menu library: menus and fields kept in memory, nothing drawn.
using PluginConfig.API.Fields;
using UnityEngine;

namespace PluginConfig.API {
    public class PluginConfigurator
    {
        // Every created configurator, as the game's options menu lists them
        public static readonly List<PluginConfigurator> all = new List<PluginConfigurator>();
        public string displayName, guid;
        public readonly ConfigPanel rootPanel = new ConfigPanel();

        public static PluginConfigurator Create(string displayName, string guid)
        {
            all.Add(new PluginConfigurator { displayName = displayName, guid = guid });
            return all[^1];
        }
    }

    public class ConfigPanel
    {
        public readonly List<object> fields = new List<object>();
    }
}

namespace PluginConfig.API.Fields {
    public class ValueField<T>
    {
        public readonly string label, guid;
        public T value;

        public ValueField(ConfigPanel parent, string label, string guid, T value)
        {
            (this.label, this.guid, this.value) = (label, guid, value);
            parent.fields.Add(this);
        }

        public override string ToString() => $"{label} [{guid}] = {value}";
    }

    public class BoolField(ConfigPanel parent, string label, string guid, bool value) : ValueField<bool>(parent, label, guid, value);

    public class FloatSliderField(ConfigPanel parent, string label, string guid, Tuple<float, float> bounds, float value, int decimals)
        : ValueField<float>(parent, label, guid, value)
    {
        public readonly Tuple<float, float> bounds = bounds;
        public readonly int decimals = decimals;
    }

    public class ColorField(ConfigPanel parent, string label, string guid, Color value) : ValueField<Color>(parent, label, guid, value);

    public class EnumField<T>(ConfigPanel parent, string label, string guid, T value) : ValueField<T>(parent, label, guid, value) where T : struct;

    public class KeyCodeField(ConfigPanel parent, string label, string guid, KeyCode value) : ValueField<KeyCode>(parent, label, guid, value);

    public class StringField(ConfigPanel parent, string label, string guid, string value) : ValueField<string>(parent, label, guid, value);
}
