using UnityEngine;

public class Level3 : MonoBehaviour {
	public GameObject player1;
	// Use this for initialization
	void Start () {
		// player1 starts hidden when the level begins.
		player1.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
