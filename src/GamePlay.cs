/*
 * When the truck enters a trigger tagged "Stop", control passes from the truck to the player on
 * foot. The vehicle canvas and camera are hidden, and the truck's Rigidbody is made kinematic so
 * physics no longer moves it. The player and its canvas are shown, the first ten stop1 objects are
 * turned off and the first ten stop2 objects are turned on.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	public GameObject RccCanvas;
	public GameObject RccCamera;
	public GameObject Player;
	public GameObject PlayerCanvas;
	public GameObject truck;
	public GameObject[] stop1;
	public GameObject[] stop2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Stop") {
			RccCanvas.SetActive (false);
			RccCamera.SetActive (false);
			truck.GetComponent<Rigidbody> ().isKinematic = true;
			Player.SetActive (true);
			PlayerCanvas.SetActive (true);
			// Both arrays need at least ten entries, or this indexing throws partway through the
			// swap.
			stop1 [0].SetActive (false);
			stop1 [1].SetActive (false);
			stop1 [2].SetActive (false);
			stop1 [3].SetActive (false);
			stop1 [4].SetActive (false);
			stop1 [5].SetActive (false);
			stop1 [6].SetActive (false);
			stop1 [7].SetActive (false);
			stop1 [8].SetActive (false);
			stop1 [9].SetActive (false);
			stop2 [0].SetActive (true);
			stop2 [1].SetActive (true);
			stop2 [2].SetActive (true);
			stop2 [3].SetActive (true);
			stop2 [4].SetActive (true);
			stop2 [5].SetActive (true);
			stop2 [6].SetActive (true);
			stop2 [7].SetActive (true);
			stop2 [8].SetActive (true);
			stop2 [9].SetActive (true);

		}
	}
}
