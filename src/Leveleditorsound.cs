/*
 * Plays clips from Sounds on this object's AudioSource: Checksound starts a clip once only if
 * nothing is playing and stops the source half a second later, while Checksoundloop loops the clip
 * until Stopsound runs.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour {
	public AudioClip[] Sounds;
	
	void Start () {
	}
	
	void Checksound(int Number)
	{
		GetComponent<AudioSource>().clip = Sounds[Number];
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().PlayOneShot(Sounds[Number]);
		}
		GetComponent<AudioSource>().loop = false;
		Invoke("Stopsound",0.5f);
	}
	
	void Checksoundloop(int Number)
	{
		GetComponent<AudioSource>().clip = Sounds[Number];
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
		GetComponent<AudioSource>().loop = true;
	}
	
	void Stopsound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
