/*
 * Switches straight to the scene named "game" when this component starts.
 */
using UnityEngine;

public class UI_MainMenu : MonoBehaviour {

	public Texture		BackGround;

	void Start () {
		Application.LoadLevel("game");
	}

	void Update () {
	}
}
