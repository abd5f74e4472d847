using UnityEngine;
using System.Collections;

/// <summary>
/// Play-scene sounds: background music, three effect sources (source 1: 0 win, 1 fail) and the
/// bike's engine loop. The sources and clips are set by the scene.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource BgMusic, Source1, Source2, Source3, BikeSource;
	public AudioClip[] Source1Clips, Source2Clips, Source3Clips, BikeClips;

	void Awake()
	{
		obj = this;
	}

	void Start()
	{
		BgMusic.loop = true;
		BgMusic.Play();
	}

	public void StopBgM()
	{
		BgMusic.Stop();
	}

	// The float of each Play call is the delay in seconds before the clip starts.
	public void PlaySource1Clip(int clip, float delay)
	{
		StartCoroutine(PlayClip(Source1, Source1Clips[clip], delay));
	}

	public void PlaySource2Clip(int clip, float delay)
	{
		StartCoroutine(PlayClip(Source2, Source2Clips[clip], delay));
	}

	public void PlaySource3Clip(int clip, float delay, string charSound)
	{
		Debug.Log(charSound);
		StartCoroutine(PlayClip(Source3, Source3Clips[clip], delay));
	}

	public void playBikeSound(int clip, float delay, bool loop)
	{
		BikeSource.loop = loop;
		StartCoroutine(PlayClip(BikeSource, BikeClips[clip], delay));
	}

	public void stopBikeSound()
	{
		BikeSource.Stop();
	}

	public void playBikeVolume(float volume)
	{
		BikeSource.volume = volume;
	}

	IEnumerator PlayClip(AudioSource source, AudioClip clip, float delay)
	{
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		source.clip = clip;
		source.Play();
	}
}
