/*
 * Acts as a one-shot pickup. The first collider to enter adds 10 seconds to timer.timeLeft, turns
 * on the sound, attaches timeP to the entering object for two seconds, removes time_P_old and
 * disables the BoxCollider so the trigger cannot fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wind_trigger : MonoBehaviour {
    
    public GameObject timeP;
    public GameObject time_P_old;

    void Update()
    {
        GameObject stop = GameObject.Find("Boom");
        // On every frame this looks up Boom by name and stops the particle system on its second
        // child.
        stop.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
    }

    int i;

    void OnTriggerEnter (Collider player)
    {
        sumit();
        GetComponent<AudioSource>().enabled = true;
        timeP.SetActive(true);
        timeP.transform.parent = player.gameObject.transform;
        Destroy(timeP, 2f);
        Destroy(time_P_old);
        GetComponent<BoxCollider>().enabled = false;
    }

    IEnumerator enemy()
    {
        GameObject ob = GameObject.Find("Power");
        yield return new WaitForSeconds(0.01f);
        Destroy(ob);
    }
    void sumit()
    {       
        if (i == 0)
        {
            timer.timeLeft += 10;
            i++;
        }
        else
        {
            GameObject ob = GameObject.Find("Power");
            Destroy(ob);
        }
    }
}
