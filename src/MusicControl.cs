using UnityEngine;

public class MusicControl : MonoBehaviour {
	public AudioClip anvatpham;

	// Plays the item-pickup clip.
	public void play_anvatpham () {
		GetComponent<AudioSource>().PlayOneShot(anvatpham);
	}
}
