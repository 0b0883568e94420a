/*
 * Puts out fires on a timer and ends the level once a group of fires is out. A trigger contact
 * with an object tagged Fire1 to Fire18 starts the matching Waiting coroutine, which waits 5
 * seconds for Fire1 to Fire3 or 4 seconds for the rest, hides that fire object, and then calls
 * Complete. Complete reads the active flags of the fire objects and, for each group that is fully
 * inactive, starts WaitForComplete, which calls GameManager.instance.LevelComplete after 3 more
 * seconds. The only state shared between these steps is the active flag of each fire object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StopFire : MonoBehaviour
{
    /// <summary>
    /// Set on the component in the scene. Complete reads activeSelf on all eighteen of them, so
    /// each one needs a value, even in a level that uses only a few fires.
    /// </summary>
    public GameObject Fire1,Fire2,Fire3,Fire4,Fire5,Fire6,Fire7,Fire8,Fire9,Fire10,Fire11,Fire12,Fire13,Fire14,Fire15,Fire16, Fire17, Fire18;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The colliding object's tag picks one Waiting coroutine. For example, tag "Fire7" starts
    /// Waiting7, and 4 seconds later Fire7 is hidden. Every contact starts a new coroutine, so
    /// touching the same fire twice runs two timers for it.
    /// </summary>
    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Fire1")
        {
            StartCoroutine(Waiting1());
        }

        if (col.gameObject.tag == "Fire2")
        {
            StartCoroutine(Waiting2());
        }

        if (col.gameObject.tag == "Fire3")
        {
            StartCoroutine(Waiting3());
        }
        if (col.gameObject.tag == "Fire4")
        {
            StartCoroutine(Waiting4());
        }
        if (col.gameObject.tag == "Fire5")
        {
            StartCoroutine(Waiting5());
        }
        if (col.gameObject.tag == "Fire6")
        {
            StartCoroutine(Waiting6());
        }
        if (col.gameObject.tag == "Fire7")
        {
            StartCoroutine(Waiting7());
        }
        if (col.gameObject.tag == "Fire8")
        {
            StartCoroutine(Waiting8());
        }
        if (col.gameObject.tag == "Fire9")
        {
            StartCoroutine(Waiting9());
        }
        if (col.gameObject.tag == "Fire10")
        {
            StartCoroutine(Waiting10());
        }
        if (col.gameObject.tag == "Fire11")
        {
            StartCoroutine(Waiting11());
        }
        if (col.gameObject.tag == "Fire12")
        {
            StartCoroutine(Waiting12());
        }
        if (col.gameObject.tag == "Fire13")
        {
            StartCoroutine(Waiting13());
        }
        if (col.gameObject.tag == "Fire14")
        {
            StartCoroutine(Waiting14());
        }
        if (col.gameObject.tag == "Fire15")
        {
            StartCoroutine(Waiting15());
        }
        if (col.gameObject.tag == "Fire16")
        {
            StartCoroutine(Waiting16());
        }
        if (col.gameObject.tag == "Fire17")
        {
            StartCoroutine(Waiting17());
        }
        if (col.gameObject.tag == "Fire18")
        {
            StartCoroutine(Waiting18());
        }
    }

    /// <summary>
    /// Fire1 to Fire5 each count alone. The others count as groups: 6 to 8, 9 to 10, 11 to 13, 14
    /// to 15 and 16 to 18. Each group whose fires are all inactive starts its own WaitForComplete.
    /// A group that is already out starts another one on every later call, so LevelComplete can run
    /// more than once.
    /// </summary>
    public void Complete()
    {
        if (Fire1.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire2.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire3.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire4.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire5.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire6.activeSelf == false && Fire7.activeSelf == false && Fire8.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        // Example: once Fire9 is out, this check stays false until Fire10 is also hidden. The
        // Complete call made by Waiting10 then starts the level-complete timer.
        if (Fire9.activeSelf == false && Fire10.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire11.activeSelf == false && Fire12.activeSelf == false && Fire13.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire14.activeSelf == false && Fire15.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
        if (Fire16.activeSelf == false && Fire17.activeSelf == false && Fire18.activeSelf == false)
        {
            StartCoroutine(WaitForComplete());
        }
    }


    /// <summary>
    /// The first three fires take 5 seconds to put out, one second longer than the others.
    /// </summary>
    IEnumerator Waiting1()
        {
        yield return new WaitForSeconds(5);
        // Hiding the fire before calling Complete lets the check below see this fire as already
        // out.
        Fire1.SetActive(false);
        Complete();
        }
    IEnumerator Waiting2()
    {
        yield return new WaitForSeconds(5);
        Fire2.SetActive(false);
        Complete();
    }
    IEnumerator Waiting3()
    {
        yield return new WaitForSeconds(5);
        Fire3.SetActive(false);
        Complete();
    }
    IEnumerator Waiting4()
    {
        // From Fire4 onward, the delay is 4 seconds.
        yield return new WaitForSeconds(4);
        Fire4.SetActive(false);
        Complete();
    }
    IEnumerator Waiting5()
    {
        yield return new WaitForSeconds(4);
        Fire5.SetActive(false);
        Complete();
    }
    IEnumerator Waiting6()
    {
        yield return new WaitForSeconds(4);
        Fire6.SetActive(false);
        Complete();
    }
    IEnumerator Waiting7()
    {
        yield return new WaitForSeconds(4);
        Fire7.SetActive(false);
        Complete();
    }
    IEnumerator Waiting8()
    {
        yield return new WaitForSeconds(4);
        Fire8.SetActive(false);
        Complete();
    }
    IEnumerator Waiting9()
    {
        yield return new WaitForSeconds(4);
        Fire9.SetActive(false);
        Complete();
    }
    IEnumerator Waiting10()
    {
        yield return new WaitForSeconds(4);
        Fire10.SetActive(false);
        Complete();
    }
    IEnumerator Waiting11()
    {
        yield return new WaitForSeconds(4);
        Fire11.SetActive(false);
        Complete();
    }
    IEnumerator Waiting12()
    {
        yield return new WaitForSeconds(4);
        Fire12.SetActive(false);
        Complete();
    }
    IEnumerator Waiting13()
    {
        yield return new WaitForSeconds(4);
        Fire13.SetActive(false);
        Complete();
    }
    IEnumerator Waiting14()
    {
        yield return new WaitForSeconds(4);
        Fire14.SetActive(false);
        Complete();
    }
    IEnumerator Waiting15()
    {
        yield return new WaitForSeconds(4);
        Fire15.SetActive(false);
        Complete();
    }
    IEnumerator Waiting16()
    {
        yield return new WaitForSeconds(4);
        Fire16.SetActive(false);
        Complete();
    }
    IEnumerator Waiting17()
    {
        yield return new WaitForSeconds(4);
        Fire17.SetActive(false);
        Complete();
    }
    IEnumerator Waiting18()
    {
        yield return new WaitForSeconds(4);
        Fire18.SetActive(false);
        Complete();
    }
    /// <summary>
    /// Adds 3 seconds after the last fire of a group goes out, so level completion comes at least 7
    /// seconds after the contact that started it.
    /// </summary>
    IEnumerator WaitForComplete()
    {
        yield return new WaitForSeconds(3);
        // Reaches the game manager through its static instance field, so a GameManager must
        // already exist in the scene when this runs.
        GameManager.instance.LevelComplete();
    }
}
