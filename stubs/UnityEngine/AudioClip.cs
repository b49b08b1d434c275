// Stand-in for UnityEngine.AudioClip: a sound by name only.
namespace UnityEngine;

public class AudioClip : Object
{
}
