/*
 * Plays an opening sequence at scene start. It moves cam to camPos and places both players on
 * their marker objects. After 4 seconds cam gives way to cam1 and Truck1 appears; after 8 seconds
 * Truck2 appears while cam1 and Truck1 are hidden.
 */
using UnityEngine;
using System.Collections;

public class PlayerPos : MonoBehaviour {
	public GameObject player;
	public GameObject Pos;
	public GameObject player2;
	public GameObject pos2;
	public GameObject camPos;
	public GameObject cam;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject cam1;
	// Use this for initialization
	void Start () {
		cam.transform.position = camPos.transform.position;
		cam.transform.rotation = camPos.transform.rotation;
		cam.SetActive (true);
		// Both coroutines start together, so the 8-second step comes 4 seconds after the first;
		// both use scaled time.
		StartCoroutine (Wait());
		StartCoroutine (WaitPlay());
		player.transform.position = Pos.transform.position;
		player.transform.rotation = Pos.transform.rotation;
		player2.transform.position = pos2.transform.position;
		player2.transform.rotation = pos2.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (4);
		cam.SetActive (false);
		cam1.SetActive (true);
		Truck1.SetActive (true);
	}
	IEnumerator WaitPlay ()
	{
		yield return new WaitForSeconds (8);
		Truck2.SetActive (true);
		cam1.SetActive (false);
		Truck1.SetActive (false);
	}
}
