using UnityEngine;
using UnityEngine.SceneManagement;


public class userplayerhealth : MonoBehaviour {
    public int heart = 2;
    public GameObject[] health;

	// Update is called once per frame
	void Update () {
        
	}




    public void OnCollisionEnter(Collision other)
    {
        print("Tag " + other.gameObject.tag+"    "+other.gameObject.name);
        // Hits with layers 9 and 10 or objects tagged Enemy or Player cost no life, nor do hits
        // after the last heart, before GameOver has loaded.
        if (heart >= 0 && other.gameObject.layer != 10 && other.gameObject.tag != "Enemy" && other.gameObject.tag != "Player" && other.gameObject.layer != 9)

        {
            // With heart at 2, health needs three icons. The third hit takes heart to -1 and ends
            // the game.
            health[heart].SetActive(false);
            heart--;



            if (heart < 0)
            {
                // Stored so the GameOver scene can read why the game ended.
                PlayerPrefs.SetString("GameOver", "Crashed");
                callGameOver();
            }
        }
    }

    public void callGameOver()
    {
        SceneManager.LoadScene("GameOver");
         
    }
    

  

}
