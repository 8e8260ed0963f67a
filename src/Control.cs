using UnityEngine;

public class Control : MonoBehaviour {
	public GameObject text_prefab;

	// Shows a floating text at position, made from the text prefab.
	public void creat_text (Vector3 position, string text) {
		GameObject obj = (GameObject)Instantiate(text_prefab, position, text_prefab.transform.rotation);
		obj.GetComponent<TextMesh>().text = text;
	}
}
