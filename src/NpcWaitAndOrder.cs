/*
 * Runs a customer's wait timer and changes how the customer looks as patience runs out. Start
 * caches the child bar and image and splits NpcWaitTotalTime into four thresholds. Update then
 * adds frame time, applies the addTime bonus, drains the bar and switches the animator state at
 * each quarter. At the last quarter the script adds NpcBack, bumps both NpcNumber counters and
 * disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcWaitAndOrder : NpcMove2 {

	public float NpcWaitTotalTime = 40f;

	public float NpcWaitTime;
	private float NpcLaughTime;
	private float NpcEyesAniTime;
	private float NpcEyesAniNextTime;
	private float NpcAngryTime;

	public bool getFood;
	public bool addTime;

	private Animator ani;
	private Image LastImage;

	private MainManager2 main;

	private Image TimeDecrese;
	private Transform OrderPanelPos2;
	private Transform TimeManagerPos;


	// Use this for initialization
	void Start () {
		main = GameObject.Find ("GameManager").GetComponent<MainManager2> ();
		TimeManagerPos = this.transform.Find("TimeManager");
		OrderPanelPos2 = this.transform.Find("LastImage");

		// With the default 40 seconds, the stages fall at 10, 20, 30 and 40 seconds.
		NpcLaughTime = NpcWaitTotalTime / 4;
		NpcEyesAniTime = 2 * NpcWaitTotalTime / 4;
		NpcEyesAniNextTime = 3 * NpcWaitTotalTime / 4;
		NpcAngryTime = 4 * NpcWaitTotalTime / 4;

		ani = GetComponent<Animator> ();

		LastImage = transform.Find ("LastImage").GetComponent<Image>();

		TimeDecrese = this.transform.Find ("TimeManager/TimeDecrese").GetComponent<Image> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Top.PuaseGame) {
			return;
		}
		// The timer stays frozen while the NPC is still parented to either appear position.
		if (transform.parent.name != "NpcAppearPosition1" && transform.parent.name != "NpcAppearPosition2") {
			NpcWaitTime += Time.deltaTime;

			if (addTime) {
				// Gives back a quarter of the total, e.g. 10 of 40 seconds, clamped so the wait
				// never goes negative.
				NpcWaitTime = NpcWaitTime - NpcWaitTotalTime * 0.25f;
				addTime = false;
				if (NpcWaitTime < 0) {
					NpcWaitTime = 0;
				}
			}

			if(getFood)
			{
				TimeManagerPos.gameObject.SetActive(false);
				OrderPanelPos2.gameObject.SetActive(false);
			}

			// The bar is full at zero wait and empty at the total; at 10 of 40 seconds it shows
			// 0.75.
			TimeDecrese.fillAmount = 1 - NpcWaitTime / NpcWaitTotalTime;

			if (NpcWaitTime > NpcLaughTime && NpcWaitTime < NpcEyesAniTime) {
				ani.enabled = true;
			}
			if (NpcWaitTime > NpcEyesAniTime && NpcWaitTime < NpcEyesAniNextTime) {
				ani.SetBool("next",true);
			}
			if(NpcWaitTime > NpcEyesAniNextTime && NpcWaitTime < NpcAngryTime)
			{
				ani.enabled = false;
				LastImage.enabled = true;
			}
			if(NpcWaitTime > NpcAngryTime)
			{
				// Time is up: the customer leaves unserved and this script stops, so this runs
				// once. Both kitchens count it as done.
				this.gameObject.AddComponent<NpcBack>();
				MainManager2.NpcNumber++;
				MainManager.NpcNumber++;
				TimeManagerPos.gameObject.SetActive(false);
				OrderPanelPos2.gameObject.SetActive(false);
				this.enabled = false;
			}

		}
	
	}
}
