/*
 * Registers itself with SingletonManager as soon as it is added, and plays each clip on a new
 * object that is destroyed after the clip's length unless looping.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private void Awake()
	{
		SingletonManager.Instance.audioManager = this;
	}

	public void Play(AudioClip clip, Vector3 position, bool loop)
	{
		GameObject audio = new GameObject("Audio: " + clip.name);
		audio.transform.position = position;
		AudioSource source = audio.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loop;
		source.Play();
		if (!loop)
			Destroy(audio, clip.length);
	}
};
