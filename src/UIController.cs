/*
 * Each frame, this mirrors GameManager's coroname count and life onto the HUD, and hides the
 * player UI while cinematique is true. MakeDead and EndGame show the end panel with the loss or
 * win text. Restart hides that panel and hands off to GameManager.Instance.replay().
 */
using System.Dynamic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{   
    //objet qui contient le gui de fin
    public GameObject endCG;
    //texte qui affiche le message de fin 
    public TextMeshProUGUI endGameUIText;
    public TextMeshProUGUI coronamesnbr;
    public string endText;
    public string endTextLoose;
    public GameObject DeathSound;

    public GameObject textUI;

    public GameObject PlayerUI;

    public GameObject countCoronames;

    public Image imglife;

    // Start is called before the first frame update
    void Start()
    {
        endGameUIText = textUI.GetComponent<TextMeshProUGUI>();
        endCG.SetActive(false);

        coronamesnbr = countCoronames.GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        coronamesnbr.text = GameManager.Instance.coronames.ToString();

        // Dividing by the float 10f avoids integer truncation, so a life of 7 gives a fill of 0.7.
        imglife.fillAmount = GameManager.Instance.player_life / 10f ;

        // Update rewrites PlayerUI's state every frame, so the hides in MakeDead and EndGame only
        // last because they also set cinematique.
        if(GameManager.Instance.cinematique == true){
           PlayerUI.SetActive(false);
        }
        else{
           PlayerUI.SetActive(true);
        }

        
    }

    public void MakeDead(){


        // The player is looked up before Destroy, which removes it at the end of the frame.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        
         
        
        endGameUIText.text = endTextLoose;
        Instantiate(DeathSound,transform.position,Quaternion.identity);

        PlayerUI.SetActive(false);
        endCG.SetActive(true);

        GameManager.Instance.cinematique = true;

        PlayerUI.SetActive(false);

        Destroy(player);
    }
    
    public void EndGame(){
        PlayerUI.SetActive(false);
        endGameUIText.text = endText;
        endCG.SetActive(true);

        GameManager.Instance.cinematique = true;

        PlayerUI.SetActive(false);

        
        
    }

    public void Restart()
    {
        PlayerUI.SetActive(true);
        endCG.SetActive(false);
        
        GameManager.Instance.replay();
    }
}
