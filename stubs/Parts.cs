// Stand-in for the Unity engine and TextMeshPro, not the engine: the components the scripts use, as plain data.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    // Its velocity is added to its object's position each frame; no other physics.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A circle round its object's position.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class LineRenderer : Component
    {
        public bool enabled = true, useWorldSpace;
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace TMPro
{
    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
