/*
 * Floor buttons each spawn ElevatorSound, store a destination scene name, deactivate
 * eventcontroller and start waitload. After 14 seconds, waitload loads that scene in Single mode,
 * unloading the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElevatorControler : MonoBehaviour
{
    public GameObject ElevatorSound;
    public GameObject eventcontroller;

    /// <summary>
    /// Read only when the timer ends, so a later floor call before then changes the destination
    /// while both timers still run.
    /// </summary>
    string scene;

    public void etage1()
    {
        Instantiate(ElevatorSound,transform.position,Quaternion.identity);
        scene = "Couloir 1er Etage";
        eventcontroller.SetActive(false);
        StartCoroutine(waitload());

    }

    public void etage2()
    {
        Instantiate(ElevatorSound, transform.position, Quaternion.identity);
        scene = "Couloir 2ème étage";
        eventcontroller.SetActive(false);
        StartCoroutine(waitload());

    }

    public void etage3()
    {
        Instantiate(ElevatorSound, transform.position, Quaternion.identity);
        scene = "Couloir 3ème étage";
        eventcontroller.SetActive(false);
        StartCoroutine(waitload());
    }


    public void loadscene()
    {
        // Single mode unloads the open scenes. Only objects marked DontDestroyOnLoad, such as
        // GameManager, survive.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene, UnityEngine.SceneManagement.LoadSceneMode.Single);

    }

    IEnumerator waitload()
    {
        
        Debug.Log("debut timer");
        // Real-time seconds scaled by Time.timeScale; the load waits this long after the sound
        // starts.
        yield return new WaitForSeconds(14);
        Debug.Log("fin timer");
        loadscene();
    }   
}
