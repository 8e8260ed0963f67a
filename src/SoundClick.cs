using UnityEngine;

public class SoundClick : MonoBehaviour {

	// Plays the click sound set as this object's AudioSource clip.
	public void play () {
		GetComponent<AudioSource>().Play();
	}
}
