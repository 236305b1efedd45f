// Stand-in for the Unity engine (UnityEngine): renderers, materials, particles and gizmos; they hold state and draw nothing.
namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
    }

    /// <summary>The legacy particle emitter.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float maxSize = 0.1f;
        public Vector3 worldVelocity;
    }

    /// <summary>A legacy particle; only held as a field by the scripts.</summary>
    public struct Particle
    {
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
