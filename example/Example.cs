/*
 * Binds six config entries and shows each in one menu, then prints the entries and fields. It then
 * edits the slider as a user would and changes the mode entry from code, and after Sync prints
 * both sides again.
 */
#:project ../PluginConfigMenu.csproj
using BepInEx.Configuration;
using PluginConfig.API;
using PluginConfig.API.Fields;
using UnityEngine;

var file = new ConfigFile();
var on = file.Bind("General", "Enabled", true);
var size = file.Bind("General", "Size", 0.5f);
var tint = file.Bind("Look", "Tint", new Color(1, 0.5f, 0));
var mode = file.Bind("Look", "Mode", Mode.Heat);
var key = file.Bind("Keys", "Toggle", KeyCode.F1);
var name = file.Bind("General", "Name", "player");

var menu = new PluginConfigMenu("Example", "example.menu");
menu.Toggle("Enabled", on);
menu.Slider("Size", size, 0, 1);
menu.ColorPick("Tint", tint);
menu.Choice("Mode", mode);
menu.Key("Toggle key", key);
menu.Text("Name", name);
Print();

// A user drags the slider, and code changes the mode
((FloatSliderField)PluginConfigurator.all[0].rootPanel.fields[1]).value = 0.8f;
mode.Value = Mode.Outline;
// Sync copies the slider's 0.8 into size and Outline from the mode entry into its field, so the
// second print shows both changes on both sides.
menu.Sync();
Print();

void Print()
{
    Console.WriteLine($"entries: {on.Value}, {size.Value}, {tint.Value}, {mode.Value}, {key.Value}, {name.Value}");
    foreach (var c in PluginConfigurator.all)
    {
        Console.WriteLine($"{c.displayName} ({c.guid})");
        foreach (var f in c.rootPanel.fields)
            Console.WriteLine($"  {f}");
    }
}

enum Mode { Heat, Outline }
