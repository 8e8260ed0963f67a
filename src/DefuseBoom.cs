/*
 * Keypad for the bomb puzzle, sharing its state through the static fields of Bomb. Each digit
 * button appends its digit to Bomb.inputString, and the Enter button checks that input against
 * Bomb.randomString. A wrong or overlong entry clears the input and sets Bomb.dead; a correct one
 * sets Bomb.enter and hides the keypad panel.
 */
using UnityEngine;

public class DefuseBoom : MonoBehaviour
{
	public GameObject bombPanel;

	public void OnClick( dfControl control, dfMouseEventArgs mouseEvent )
	{
	    if (control.name == "Button 0") {
	        Bomb.inputString += "0";
	        // Input is capped at six digits; pressing a seventh clears it and sets dead.
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 1") {
	        Bomb.inputString += "1";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 2") {
	        Bomb.inputString += "2";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 3") {
	        Bomb.inputString += "3";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 4") {
	        Bomb.inputString += "4";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 5") {
	        Bomb.inputString += "5";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 6") {
	        Bomb.inputString += "6";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 7") {
	        Bomb.inputString += "7";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 8") {
	        Bomb.inputString += "8";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button 9") {
	        Bomb.inputString += "9";
	        if (Bomb.inputString.Length > 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        }
	    } else if (control.name == "Button Enter") {
	        // The input must equal the first inputString.Length characters of randomString and be
	        // at least six long. With the cap above, that means exactly six matching digits; for
	        // example, the code 482913 entered in full passes, and 4829 fails on length.
	        if (Bomb.randomString.Substring (0, Bomb.inputString.Length) != Bomb.inputString || Bomb.inputString.Length < 6) {
	            Bomb.inputString = "";
	            Bomb.dead = true;
	        } else {
	            Bomb.enter = true;
	            bombPanel.SetActive (false);
	        }
	    }
	}
}
