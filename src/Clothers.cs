/*
 * Applies the outfit chosen by RamboState.state_clothes. It sets the rambo material's texture from
 * clothes, picks a health bonus for that outfit, and grants saveme_free to outfits 5, 6, 7 and 11.
 */
using UnityEngine;

public class Clothers : MonoBehaviour
{	
	public Material mt_rambo;
	public Texture[] clothes;
	public float max_hprambo;
	public float min_hprambo;
	// Use this for initialization
	void Start ()
	{
		// Cleared first so that outfits with no free save wipe any earlier value.
		RamboState.saveme_free = 0;
	    mt_rambo.SetTexture (0, clothes [RamboState.state_clothes]);
		switch (RamboState.state_clothes) {
		case 0: min_hprambo = 3;
				break;
		case 1: min_hprambo = 4;
				break;
		case 2: min_hprambo = 3;
				break;
		case 3: min_hprambo = 5;
				break;
		case 4: min_hprambo = 5;
				break;
		case 5: min_hprambo = 10;
			RamboState.saveme_free = 1;
				break;
		case 6: min_hprambo = 10;
			RamboState.saveme_free = 2;
				break;
		case 7: min_hprambo = 10;
			RamboState.saveme_free = 3;
				break;
		case 8: min_hprambo = 5;
				break;
		case 9: min_hprambo = 5;
		break;
		case 10: min_hprambo = 15;
				break;
		case 11: min_hprambo = 15;
			RamboState.saveme_free = 4;
				break;
		case 12: min_hprambo = 8;
				break;
		// An unknown outfit keeps whatever min_hprambo held before.
		default: 
				break;
		}
		// Health is the outfit bonus plus the base HP_RAMBO; for example, outfit 10 with HP_RAMBO
		// 20 gives 35, which is also stored as the maximum.
		RamboState.hp_rambo = min_hprambo + RamboState.HP_RAMBO;
		max_hprambo = RamboState.hp_rambo;
	}
	// Update is called once per frame
	void Update ()
	{

	}
}
