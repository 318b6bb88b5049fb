/*
 * While an object tagged Player stays inside this trigger and the dialogue counter has reached 2,
 * this shows a prompt, and a press of the "Ouvrir" button starts an async load of the scene named
 * by level. Before leaving any of the three corridor scenes, it writes the player and camera
 * positions to PlayerPrefs. When the load completes into one of those corridors, it reads them
 * back. Leaving the trigger hides the prompt again.
 */
using UnityEngine.SceneManagement;
 using UnityEngine.Events;
using System;
using UnityEngine;

public class OnTriggerLoadLevel : MonoBehaviour
{

    //Le niveau chargé
    public string level;
    
    public GameObject Enter_Gui;
    /// <summary>
    /// Holds the Time.frameCount of the last load started, so a second load cannot start in the
    /// same frame.
    /// </summary>
    private int lastOpenFrame;

    // Start is called before the first frame update
    void Start()
    {
        
        // The prompt stays hidden until the player stands in the trigger.
        Enter_Gui.SetActive(false);
    }

    //ecoute de la destination
    private void OnTriggerStay2D(Collider2D collision)
    {

         
        // The active scene is still the one being left here, so this name tells whether to save
        // before loading.
        String SceneActive = SceneManager.GetActiveScene().name;

        //si le joueur entre en collision avec le collider
        if (collision.tag == "Player"  &&  GameManager.Instance.dialogue >= 2)
     
        {
            Enter_Gui.SetActive(true);

            // GetButtonDown is true only on the frame of the press, so holding the key starts one
            // load, even in a frame with several physics steps.
            if(Enter_Gui.activeInHierarchy == true && Input.GetButtonDown("Ouvrir") == true && GameManager.Instance.dialogue >= 2 && Time.frameCount != lastOpenFrame){
                 lastOpenFrame = Time.frameCount;
                 // Saving happens before LoadSceneAsync, so the stored scene name and positions
                 // belong to the corridor being left.
                 if ( SceneActive== "Couloir 3ème étage")
                {
                    save();
                }
                 if (SceneActive == "Couloir 2ème étage")
                {
                    save();
                }
                 if (SceneActive == "Couloir 1er Etage")
                {
                    save();
                }
            
                //chargement de level
                AsyncOperation op = SceneManager.LoadSceneAsync(level);

                 // A null operation means the load could not start, so nothing is subscribed.
                 if(op == null ){
                 Debug.LogError("[GameManager] Unable to load level" + level);
                 return;
                }

                // The callback runs once the new scene is loaded, so its tag lookups find that
                // scene's player and camera.
                op.completed += OnLoadOperationComplete;
            }

        }
    }

    /// <summary>
    /// This tests the target level, not the scene left, so positions are restored only on arriving
    /// in a corridor.
    /// </summary>
    private void OnLoadOperationComplete(AsyncOperation asyncop)
    {
        
        Debug.Log("Load Complete");

        if (level == "Couloir 3ème étage")
        {

            LoadPlayerPos();

        }
        if (level == "Couloir 2ème étage")
        {

            LoadPlayerPos();

        }
         if (level == "Couloir 1er Etage")
        {

            LoadPlayerPos();

        }
        
    }

    /// <summary>
    /// No tag is checked, so any collider leaving hides the prompt.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision){
        Enter_Gui.SetActive(false);
    }
    

    /// <summary>
    /// This needs objects tagged Player and MainCamera in the active scene.
    /// </summary>
    public void save()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        PlayerPrefs.SetString("scene",SceneManager.GetActiveScene().name);
        PlayerPrefs.SetFloat("X",player.transform.position.x);
        PlayerPrefs.SetFloat("Y",player.transform.position.y);
        PlayerPrefs.SetFloat("Z",player.transform.position.z);

        PlayerPrefs.SetFloat("XC",camera.transform.position.x);
        PlayerPrefs.SetFloat("YC",camera.transform.position.y);
        PlayerPrefs.SetFloat("ZC",camera.transform.position.z);
    }

     /// <summary>
     /// PlayerPrefs.GetFloat returns 0 for a key never written, so with no earlier save both
     /// objects move to the origin.
     /// </summary>
     public void LoadPlayerPos(){
       

        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera"); 
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        float x;
        float y;
        float z;

        float xc;
        float yc;
        float zc;
        

         x = PlayerPrefs.GetFloat("X"); 
         y = PlayerPrefs.GetFloat("Y"); 
         z = PlayerPrefs.GetFloat("Z");

         xc = PlayerPrefs.GetFloat("XC"); 
         yc = PlayerPrefs.GetFloat("YC"); 
         zc = PlayerPrefs.GetFloat("ZC");
         

         player.transform.position = new Vector3(x,y,z);
         camera.transform.position = new Vector3(xc,yc,zc);
        

      }

}     
