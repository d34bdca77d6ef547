/*
 * Marks the static game-over flag false on start, then true two seconds later.
 */
using UnityEngine;

public class GameScript : MonoBehaviour 
{
	public static bool isGameOver;

	void Start()
	{
		isGameOver = false;

		Invoke ("GameOver",2f);
	}

	void GameOver()
	{

		isGameOver = true;
		Debug.Log ("GAME OVER");
	}
		
	void Update()
	{

	}
}
