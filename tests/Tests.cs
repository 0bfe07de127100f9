/*
 * Checks that each PluginConfigMenu method adds one field of the expected type to the root panel,
 * starting from the entry's current value, and that Sync moves edits between entries and fields.
 * xUnit builds a new Tests for each test, so each test gets a fresh menu and configurator.
 */
using BepInEx.Configuration;
using PluginConfig.API;
using PluginConfig.API.Fields;
using UnityEngine;
using Xunit;

public class Tests
{
    readonly ConfigFile file = new ConfigFile();
    readonly PluginConfigMenu menu = new PluginConfigMenu("Menu", "tests.menu");
    /// <summary>
    /// The menu initializer must stay above this one: initializers run in order, and config takes
    /// the configurator that the menu's construction has just appended to the shared static list.
    /// </summary>
    readonly PluginConfigurator config = PluginConfigurator.all[^1];

    F Built<F, T>(Action<ConfigEntry<T>> build, T defaultValue, T value, string guid) where F : ValueField<T>
    {
        var e = file.Bind("Sec", "Key", defaultValue);
        // The value differs from the default, so the assert below shows the field starts from the
        // entry's current value.
        e.Value = value;
        build(e);
        var f = Assert.IsType<F>(Assert.Single(config.rootPanel.fields));
        Assert.Equal(("L", guid, value), (f.label, f.guid, f.value));
        return f;
    }

    [Fact]
    public void MenuIsRegistered() => Assert.Equal(("Menu", "tests.menu"), (config.displayName, config.guid));

    [Fact]
    public void Toggle() => Built<BoolField, bool>(e => menu.Toggle("L", e), false, true, "Key");

    [Fact]
    public void Slider()
    {
        // Slider and ColorPick give the field the guid "Sec.Key", while the other builders use the
        // key alone.
        var f = Built<FloatSliderField, float>(e => menu.Slider("L", e, 0, 5), 1, 2, "Sec.Key");
        Assert.Equal((Tuple.Create(0f, 5f), 2), (f.bounds, f.decimals));
    }

    [Fact]
    public void ColorPick() => Built<ColorField, Color>(e => menu.ColorPick("L", e), new Color(1, 0, 0), new Color(0, 1, 0), "Sec.Key");

    [Fact]
    public void Choice() => Built<EnumField<KeyCode>, KeyCode>(e => menu.Choice("L", e), KeyCode.F1, KeyCode.Space, "Key");

    [Fact]
    public void Key() => Built<KeyCodeField, KeyCode>(e => menu.Key("L", e), KeyCode.F1, KeyCode.Space, "Key");

    [Fact]
    public void Text() => Built<StringField, string>(e => menu.Text("L", e), "a", "b", "Key");

    [Fact]
    public void SyncCarriesEditsBothWaysAndTheFieldWins()
    {
        var e = file.Bind("Sec", "Key", 1f);
        menu.Slider("L", e, 0, 9);
        var f = (FloatSliderField)config.rootPanel.fields[0];
        f.value = 2;
        menu.Sync();
        Assert.Equal(2f, e.Value);
        e.Value = 3;
        menu.Sync();
        Assert.Equal(3f, f.value);
        // That copy is no field edit
        e.Value = 4;
        menu.Sync();
        Assert.Equal(4f, f.value);
        // When both sides change before one Sync, the field's 5 wins and is written to the entry.
        // A second Sync then leaves both at 5.
        f.value = 5;
        e.Value = 6;
        menu.Sync();
        Assert.Equal((5f, 5f), (e.Value, f.value));
        menu.Sync();
        Assert.Equal((5f, 5f), (e.Value, f.value));
    }
}
