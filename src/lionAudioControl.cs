using UnityEngine;

/// <summary>
/// The bear's sounds, which LionControll plays: 1 the attack, 2 the jump attack, 3 the looping run.
/// </summary>
public class lionAudioControl : MonoBehaviour {

	public AudioSource lionAudioSource;
	public AudioClip lionSound_1;
	public AudioClip lionSound_2;
	public AudioClip lionSound_3;
}
