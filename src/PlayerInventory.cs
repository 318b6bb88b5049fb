using System.Diagnostics.Tracing;
using UnityEngine;
using UnityEngine.UI;
public class PlayerInventory : MonoBehaviour
{

    //maximum vie
    public int MaxLife;
    //GUI, HUD
    public Image LifeHUD;
    public GameObject DamageSound;
    //afficher la valeur du compteur
    public Text CoronameHUD;
    
    

    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites the inspector value. The life bar in UIController also divides by 10,
        // so keep both values in step.
        MaxLife = 10;
    }


    public void Degats(int nbrDegats)
    {
        // Life has no lower bound here, so the check below uses <= 0 and not == 0.
        GameManager.Instance.player_life -=  nbrDegats;
        Debug.Log(GameManager.Instance.player_life);
        Instantiate(DamageSound,transform.position,Quaternion.identity);

        if(GameManager.Instance.player_life <= 0 ){
            GameManager.Instance.GetComponent<UIController>().MakeDead();

            
        }
    
    }

     public void GainVie(int nbrGain)
    {
        GameManager.Instance.player_life += nbrGain;

        // Healing never raises life above MaxLife.
        if (GameManager.Instance.player_life > MaxLife){
            GameManager.Instance.player_life = MaxLife;
        }
        Debug.Log(GameManager.Instance.player_life);
    }

    //fct pour augmenter compteur donc quand le joueur gagne des couronnes
    public void GainCoroname(int nbrGain){
        GameManager.Instance.coronames += nbrGain;
        
        Debug.Log(GameManager.Instance.coronames);
    }
    //fonction pour faire perdre des couronnes au joueur
    public void LoseCoroname(int nbrLose){

        Debug.Log("Lose Coroname debut:" + GameManager.Instance.coronames);
            GameManager.Instance.coronames -= nbrLose;

            // Crowns never drop below zero, e.g. 2 crowns minus 5 gives 0.
            if(GameManager.Instance.coronames < 0){
                GameManager.Instance.coronames = 0;
            }
        Debug.Log("Lose Coroname fin:" + GameManager.Instance.coronames);
           
        }
    
    

    public int GetCoroname(){
        Debug.Log("GetCoroname:" + GameManager.Instance.coronames);
        return GameManager.Instance.coronames;
    }
    


}
