// Stand-in for the engine types that only the game's Lua wrappers name (navigation, legacy
// particles, physics, player prefs, settings, touches, text anchors, animation play modes):
// empty classes with the engine's base type and enums with the engine's values.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
    }

    public sealed class NavMeshPath
    {
    }

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4,
    }

    public class ParticleAnimator : Component
    {
    }

    public class ParticleEmitter : Component
    {
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
    }

    public static class Physics
    {
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4,
    }

    public static class PlayerPrefs
    {
    }

    public static class QualitySettings
    {
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2,
    }

    public struct RaycastHit
    {
    }

    public static class RenderSettings
    {
    }

    public class Rigidbody : Component
    {
    }

    public enum Space
    {
        World = 0,
        Self = 1,
    }

    public class SphereCollider : Collider
    {
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8,
    }

    public struct Touch
    {
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }
}
