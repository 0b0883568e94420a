/*
 * Sets up the scene for the mission chosen in the inspector. Mission3 dims the directional light
 * and swaps in a night skybox and black ambient light; the other cases only log.
 */
using UnityEngine;

public class MissionAI : MonoBehaviour {
	public Mission mission;

	[Header ("Only for Mission 3")]
	public Light dirLight;
	public Material nightMode;

	public static MissionAI instance;


	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {

		switch (mission) {
		case Mission.Mission1:
			print ("Mission 1 Start");
			break;
		case Mission.Mission3:
			// dirLight and nightMode must be assigned when the mission is Mission3.
			dirLight.intensity = 0.1f;
			RenderSettings.skybox = nightMode;
			RenderSettings.ambientSkyColor = Color.black;

			break;

		}
		print ("******* Level NO : " + Preferences.Instance.Level);
	}

	public void MissionDone ()
	{
		switch (mission) {
		case Mission.Mission1:
			print ("Mission 1 Done");

			break;

		case Mission.Mission2:
			print ("Mission 2 Done");
			break;
		}
	}

}
