/*
 * Shows a coin goal on a child Text, eases toward the world origin for 1.5 seconds, then falls
 * under gravity, and is destroyed after four seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartCoinsGoals : Top
{

	Transform CoinsGoal;

	private Vector3 toPos = Vector3.zero;
	private float StayTime;
	// Use this for initialization
	void Start ()
	{

		CoinsGoal = this.transform.Find ("CoinsGoal");

		int level = PlayerPrefs.GetInt ("NowLevel") + 1;
		// Twenty coins per level, except level 1, which gets 10; NowLevel 2 gives level 3 and goal
		// 60.
		int goal = level * 20;
		if (level == 1) 
		{
			goal = 10;
		}
		CoinsGoal.gameObject.GetComponent<Text> ().text = "" + goal;


		Destroy (this.gameObject, 4f);
	
	}

	// Update is called once per frame
	void Update ()
	{
		StayTime += Time.deltaTime;
		if (StayTime > 1.5f) 
		{
			GetComponent<Rigidbody2D>().gravityScale = 10;
		}
		else
		{
			transform.position = Vector3.Lerp (transform.position, toPos, Time.deltaTime * 5);
		}
	}
}
