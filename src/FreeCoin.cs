using UnityEngine;

public class FreeCoin : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		
		if(control.name=="Bt_back_freecoin"){
			GameObject.Find("Freecoin").GetComponent<dfPanel>().RelativePosition=new Vector3(-4000,0,0);
		}
		
		if(control.name=="Bt_vungle"){
			#if UNITY_ANDROID
			VungleAndroid.playAd(false, "");
			#endif
		}
		
		if(control.name=="Bt_tapjoy"){
			#if UNITY_ANDROID
			TapjoyPlugin.ShowOffers();
			#endif
		}
		
	}
}
