using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public GameObject player;
    public GameObject player2;
    public GameObject playerPanel, WaterPanel;
    public GameObject[] stop2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider col)
    {

        if(col.gameObject.tag == "StopPlayer")
        {
            // Reaching a StopPlayer trigger ends the walk: the walking panel and player are
            // hidden, and the water panel and the player at the hose are shown.
            playerPanel.SetActive(false);
            WaterPanel.SetActive(true);
            player2.SetActive(true);
            player.SetActive(false);
            // stop2 must hold at least ten entries; only indices 0 to 9 are hidden.
            stop2[0].SetActive(false);
            stop2[1].SetActive(false);
            stop2[2].SetActive(false);
            stop2[3].SetActive(false);
            stop2[4].SetActive(false);
            stop2[5].SetActive(false);
            stop2[6].SetActive(false);
            stop2[7].SetActive(false);
            stop2[8].SetActive(false);
            stop2[9].SetActive(false);
        }
    }

    IEnumerator WaitforComplete()
    {
        yield return new WaitForSeconds(10);

    }
}
