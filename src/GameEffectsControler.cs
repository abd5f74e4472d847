using UnityEngine;

/// <summary>
/// The level-complete effects: particleSystems[1] is switched on, particleSystems[0] and the
/// EndParticleEffects are cloned at the finish.
/// </summary>
public class GameEffectsControler : MonoBehaviour
{
	public static GameEffectsControler instance;
	public GameObject[] particleSystems;
	public GameObject[] EndParticleEffects;

	void Awake()
	{
		instance = this;
	}
}
