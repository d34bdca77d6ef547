/*
 * Fails the level once when the Player enters this trigger and hands the game-over display to
 * GamePlayScript. It also handles the Home and Restart buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

    bool isFail;
    public Text Reward;
	void Start () 
	{
        // Failing pays no reward, so the text is always 0.
        Reward.text = string.Empty + 0;
            isFail = true;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player" && isFail == true)
		{
			isFail = false;
            FindObjectOfType<GamePlayScript>().ShowGameOver();
		}
	    }
	public void HomeButtonClicked()
	{
        Application.LoadLevel("MainMenu");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
       else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
    }
	public void RestartButtonClicked()
	{
		// Reloads the current scene by index, which restarts the level.
		Application.LoadLevel(Application.loadedLevel);
	}
    void showGameFail()
    {
        FindObjectOfType<GamePlayScript>().ShowGameOver();
    }
   public void GameOverAD()
    {
        // Shows the game-over display 0.7 seconds later.
        Invoke("showGameFail",0.7f);
    }
}
