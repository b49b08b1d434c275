// Stand-in for UnityEngine.AudioSource: plays nothing; Play prints the clip it would play.
namespace UnityEngine;

public class AudioSource : Component
{
	public bool mute;
	public float pitch = 1f;
	public AudioClip clip;

	public void Play() => Debug.Log("AudioSource.Play " + clip?.name + " pitch " + pitch.ToString("F2") + (mute ? " muted" : ""));
}
