/*
 * Builds options-menu controls on one root panel for BepInEx config entries and keeps each control
 * in step with its entry by polling. Each public method creates a field and passes Link a getter
 * and a setter. Link seeds the field from the entry and registers a closure in syncs. Changes on
 * either side spread only when Sync runs those closures.
 */
using System;
using System.Collections.Generic;
using BepInEx.Configuration;
using PluginConfig.API;
using PluginConfig.API.Fields;
using UnityEngine;

namespace UKPyrovision {
    class PluginConfigMenu
    {
        readonly PluginConfigurator config;

        // To propagate config changes back to fields
        readonly List<Action> syncs = new List<Action>();

        public PluginConfigMenu(string name, string guid)
        {
            config = PluginConfigurator.Create(name, guid);
        }

        /// <summary>
        /// Runs every linked pair in registration order, so a change on either side stays unseen
        /// until the next call.
        /// </summary>
        public void Sync()
        {
            for (int i=0; i < syncs.Count; i++)
                syncs[i]();
        }

        // Keep a field in sync with a BepInEx config entry:
        // when one changes, update the other, calling setter as needed
        void Link<T>(ConfigEntry<T> entry, Func<T> get, Action<T> set)
        {
            var same = EqualityComparer<T>.Default;

            // Initialize to ConfigEntry's value
            set(entry.Value);
            // These snapshots are taken after seeding, so the first Sync finds nothing to copy
            // unless a side is edited afterwards.
            T lastEntry = entry.Value;
            T lastField = get();

            syncs.Add(() => {
                // The field is checked first, so if both sides changed since the last Sync the
                // field wins: with both snapshots 1.0, field 2.0 and entry 3.0, the entry becomes
                // 2.0.
                if (!same.Equals(get(), lastField))
                    entry.Value = get();
                else if (!same.Equals(entry.Value, lastEntry))
                    set(entry.Value);
                else
                    return;

                // At least one of the fields changed:
                lastEntry = entry.Value;
                // Re-reading both sides keeps the snapshots equal to the values just copied, so
                // the next Sync does not see the copy as a fresh change.
                lastField = get();
            });
        }

        public void Toggle(string label, ConfigEntry<bool> e)
        {
            var f = new BoolField(config.rootPanel, label, e.Definition.Key, (bool)e.DefaultValue);
            Link(e, () => f.value, v => f.value = v);
        }

        public void Slider(string label, ConfigEntry<float> e, float min, float max)
        {
            // Slider and colour fields are keyed by section and key, while the other kinds use the
            // key alone.
            var f = new FloatSliderField(config.rootPanel, label, 
                $"{e.Definition.Section}.{e.Definition.Key}", Tuple.Create(min, max), (float)e.DefaultValue, 2);

            Link(e, () => f.value, v => f.value = v);
        }

        public void ColorPick(string label, ConfigEntry<Color> e)
        {
            var f = new ColorField(config.rootPanel, label,
                $"{e.Definition.Section}.{e.Definition.Key}", (Color)e.DefaultValue);

            Link(e, () => f.value, v => f.value = v);
        }

        public void Choice<T>(string label, ConfigEntry<T> e) where T : struct
        {
            var f = new EnumField<T>(config.rootPanel, label, e.Definition.Key, (T)e.DefaultValue);
            Link(e, () => f.value, v => f.value = v);
        }

        public void Key(string label, ConfigEntry<KeyCode> e)
        {
            var f = new KeyCodeField(config.rootPanel, label, e.Definition.Key, (KeyCode)e.DefaultValue);
            Link(e, () => f.value, v => f.value = v);
        }

        public void Text(string label, ConfigEntry<string> e)
        {
            var f = new StringField(config.rootPanel, label, e.Definition.Key, (string)e.DefaultValue);
            Link(e, () => f.value, v => f.value = v);
        }
    }
}
