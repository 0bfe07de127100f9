// Stand-in for UnityEngine, the game engine: only the colour and key types that config entries hold.
namespace UnityEngine {
    public record struct Color(float r, float g, float b, float a = 1);

    public enum KeyCode { None, Space, F1 }
}
