// Stand-in for the engine types that only the game's Lua wrappers name (Animation, AudioSource,
// Light, KeyCode and the others below): each with its engine base and nothing more; the enums
// with a few of their values.
namespace UnityEngine
{
    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1,
    }

    public enum BlendWeights
    {
        OneBone = 1,
        TwoBones = 2,
        FourBones = 4,
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1,
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323,
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2,
        Area = 3,
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
    }

    public class Animation : Behaviour
    {
    }

    public struct AnimatorClipInfo
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class CanvasGroup : Component
    {
    }

    public class Light : Behaviour
    {
    }

    public class LightmapData
    {
    }

    public static class Input
    {
    }

    public static class LightmapSettings
    {
    }
}
