/*
 * Runs an upgrade shop: each public handler spends points from GameManager.totalPointsSetGet to
 * buy the next tier of one stat, records the purchase and rewrites the price label on that stat's
 * button. Four stats have five tiers each, priced 20000, 50000, 100000, 175000 and 250000, with
 * purchases stored as PlayerPrefs flags; super dash has a single 100000 tier tracked in
 * GameManager.superDash. Start calls SetItems once so the labels match the saved flags, and later
 * label changes come from the purchase handlers. Each itemObjs slot maps to one stat: 0 agility, 1
 * health, 2 quick evade, 3 bomb drop, 4 super dash.
 */
using UnityEngine;

public class upgradeScript : MonoBehaviour {
	
	/// <summary>
	/// Shop buttons indexed as in the handlers; child 0 of each carries the UILabel showing the
	/// next price or "Maxed", so at least five entries must be assigned.
	/// </summary>
	public GameObject[] itemObjs;

	/// <summary>
	/// Played at the main camera's position after every successful purchase, but only when
	/// GameManager.isSound() returns true.
	/// </summary>
	public AudioClip upGradeSound;

	/// <summary>
	/// Final values queued by the fourth purchase of health and agility; the other stats use
	/// literal values at that step.
	/// </summary>
	float highestHealth=8;
	float highestAgility=0.3f;

	// Use this for initialization
	void Start () {
		SetItems();
	}

	/// <summary>
	/// Syncs every button label with saved progress; it reads flags and writes labels only,
	/// spending nothing.
	/// </summary>
	void SetItems(){

		setAgilityBtn();
		setHealthBtn();
		setQuickEvadeBtn();
		setBombDropIntervalBtn();
		setSuperDashBtn();
		
	}

	public void onClose () {
		// Rewinds this object's TweenAlpha to its start; the tween is not played from here.
		transform.GetComponent<TweenAlpha>().ResetToBeginning();
	
	}
	/// <summary>
	/// Buys the next health tier. Each branch checks its cost and its unset flag; since costs rise
	/// by tier and earlier flags are already set, only the first unbought tier can match. Example:
	/// with tier 1 bought and 30000 points, tier 1 fails on its flag and tiers 2 to 5 fail on cost,
	/// so the not-enough-points branch runs.
	/// </summary>
	public void onHealthUpgrade () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts every tier as
		// unbought.
		if(GameManager.totalPointsSetGet>= 20000 && PlayerPrefs.GetInt("helathUpgrade1")==0){
			// Order within a purchase: deduct, set the flag, promote the pending value into the
			// current one, queue the next tier's value, then show that tier's price.
			GameManager.totalPointsSetGet -= 20000;
			PlayerPrefs.SetInt("helathUpgrade1", 1);
			// The value bought now is the one queued by the previous tier; the first purchase
			// promotes whatever GameManager starts nextBirdHealth at.
			GameManager.curBirdHealth = GameManager.nextBirdHealth;
			GameManager.nextBirdHealth = 5f;
			// Shows the price of tier 2, the next one this button will buy.
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "50000";
			if(GameManager.isSound()){
				// PlayClipAtPoint spawns a temporary audio object at the camera, so no AudioSource
				// is needed on this object.
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 50000 && PlayerPrefs.GetInt("helathUpgrade2")==0){
			GameManager.totalPointsSetGet -= 50000;
			PlayerPrefs.SetInt("helathUpgrade2", 1);
			GameManager.curBirdHealth = GameManager.nextBirdHealth;
			GameManager.nextBirdHealth = 6f;
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "100000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}

		else if(GameManager.totalPointsSetGet>= 100000 && PlayerPrefs.GetInt("helathUpgrade3")==0){
			GameManager.totalPointsSetGet -= 100000;
			PlayerPrefs.SetInt("helathUpgrade3", 1);
			GameManager.curBirdHealth = GameManager.nextBirdHealth;
			GameManager.nextBirdHealth =7f;	
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "175000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 175000 && PlayerPrefs.GetInt("helathUpgrade4")==0){
			GameManager.totalPointsSetGet -= 175000;
			PlayerPrefs.SetInt("helathUpgrade4", 1);
			GameManager.curBirdHealth = GameManager.nextBirdHealth;
			// Fourth tier queues the 8 from highestHealth, which the fifth purchase promotes.
			GameManager.nextBirdHealth = highestHealth;
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "250000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 250000 && PlayerPrefs.GetInt("helathUpgrade5")==0){
			// Last tier promotes the queued value and queues nothing, so nextBirdHealth keeps its
			// final value.
			GameManager.totalPointsSetGet -= 250000;
			PlayerPrefs.SetInt("helathUpgrade5", 1);
			GameManager.curBirdHealth = GameManager.nextBirdHealth;
			// Label becomes Maxed, which setHealthBtn also shows on later loads because all five
			// flags are then set.
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(PlayerPrefs.GetInt("helathUpgrade5")==0){
			print("No Enough Points");
			GameObject.Find("noPointsPop").GetComponent<TweenScale>().PlayForward();
		}
		else{
			// Only reached once helathUpgrade5 is set, so a fully upgraded stat just logs.
			print("No new Upgrade");
		}
	}
	/// <summary>
	/// Same tier chain as health, driving curBirdAgi and nextBirdAgi: queued values fall 0.55, 0.5,
	/// 0.4, then highestAgility 0.3, and the label on itemObjs[0] advances with each purchase.
	/// </summary>
	public void onAgilityUpgrade () {
		if(GameManager.totalPointsSetGet>= 20000 && PlayerPrefs.GetInt("agilityUpgrade1")==0){
			GameManager.totalPointsSetGet -= 20000;
			PlayerPrefs.SetInt("agilityUpgrade1", 1);
			GameManager.curBirdAgi = GameManager.nextBirdAgi;
			GameManager.nextBirdAgi = .55f;
			itemObjs[0].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "50000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 50000 && PlayerPrefs.GetInt("agilityUpgrade2")==0){
			GameManager.totalPointsSetGet -= 50000;
			PlayerPrefs.SetInt("agilityUpgrade2", 1);
			GameManager.curBirdAgi = GameManager.nextBirdAgi;
			GameManager.nextBirdAgi = .5f;
			itemObjs[0].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "100000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}

		else if(GameManager.totalPointsSetGet>= 100000 && PlayerPrefs.GetInt("agilityUpgrade3")==0){
			GameManager.totalPointsSetGet -= 100000;
			PlayerPrefs.SetInt("agilityUpgrade3", 1);
			GameManager.curBirdAgi = GameManager.nextBirdAgi;
			GameManager.nextBirdAgi = .4f;
			itemObjs[0].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "175000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 175000 && PlayerPrefs.GetInt("agilityUpgrade4")==0){
			GameManager.totalPointsSetGet -= 175000;
			PlayerPrefs.SetInt("agilityUpgrade4", 1);
			GameManager.curBirdAgi = GameManager.nextBirdAgi;
			GameManager.nextBirdAgi = highestAgility;
			itemObjs[0].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "250000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 250000 && PlayerPrefs.GetInt("agilityUpgrade5")==0){
			// Final tier promotes the value queued by tier 4 and marks the button Maxed.
			GameManager.totalPointsSetGet -= 250000;
			PlayerPrefs.SetInt("agilityUpgrade5", 1);
			GameManager.curBirdAgi = GameManager.nextBirdAgi;
			itemObjs[0].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(PlayerPrefs.GetInt("agilityUpgrade5")==0){
			print("No Enough Points");
			GameObject.Find("noPointsPop").GetComponent<TweenScale>().PlayForward();
		}
		else{
			print("No new Upgrade");
		}
		
	}
	
	/// <summary>
	/// Tier chain for the quick-evade interval on itemObjs[2]; queued values shrink 0.35, 0.3,
	/// 0.25, 0.2, each promoted into curquickEvadeInterval by the following purchase.
	/// </summary>
	public void onQuickEvadeUpgrade () {


		if(GameManager.totalPointsSetGet>= 20000 && PlayerPrefs.GetInt("quickEvadeIntervalUpgrade1")==0){
			GameManager.totalPointsSetGet -= 20000;
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade1", 1);
			GameManager.curquickEvadeInterval = GameManager.nextquickEvadeInterval;
			GameManager.nextquickEvadeInterval = 0.35f;
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "50000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 50000 && PlayerPrefs.GetInt("quickEvadeIntervalUpgrade2")==0){
			GameManager.totalPointsSetGet -= 50000;
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade2", 1);
			GameManager.curquickEvadeInterval = GameManager.nextquickEvadeInterval;
			GameManager.nextquickEvadeInterval = 0.3f;
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "100000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 100000 && PlayerPrefs.GetInt("quickEvadeIntervalUpgrade3")==0){
			GameManager.totalPointsSetGet -= 100000;
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade3",1);
			GameManager.curquickEvadeInterval = GameManager.nextquickEvadeInterval;
			GameManager.nextquickEvadeInterval = 0.25f;
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "175000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 175000 && PlayerPrefs.GetInt("quickEvadeIntervalUpgrade4")==0){
			GameManager.totalPointsSetGet -= 175000;
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade4",1);
			GameManager.curquickEvadeInterval = GameManager.nextquickEvadeInterval;
			GameManager.nextquickEvadeInterval = 0.2f;
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "250000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 250000 && PlayerPrefs.GetInt("quickEvadeIntervalUpgrade5")==0){
			// Final purchase promotes the 0.2 queued by tier 4 and stops queueing.
			GameManager.totalPointsSetGet -= 250000;
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade5",1);
			GameManager.curquickEvadeInterval = GameManager.nextquickEvadeInterval;
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade5")==0){
			print("No Enough Points");
			GameObject.Find("noPointsPop").GetComponent<TweenScale>().PlayForward();
		}
		else{
			print("No new Upgrade");
		}
		
	}
	
	/// <summary>
	/// Tier chain for the bomb drop interval on itemObjs[3]; queued values go 0.12, 0.1, 0.08,
	/// 0.05, each promoted into curbombDropInterval by the next purchase.
	/// </summary>
	public void onBombDropIntervalUpgrade () {
		
		
		if(GameManager.totalPointsSetGet>= 20000 && PlayerPrefs.GetInt("bombDropIntervalUpgrade1")==0){
			GameManager.totalPointsSetGet -= 20000;
			PlayerPrefs.SetInt("bombDropIntervalUpgrade1",1);
			GameManager.curbombDropInterval = GameManager.nextbombDropInterval;
			GameManager.nextbombDropInterval = 0.12f;
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "50000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 50000 && PlayerPrefs.GetInt("bombDropIntervalUpgrade2")==0){
			GameManager.totalPointsSetGet -= 50000;
			PlayerPrefs.SetInt("bombDropIntervalUpgrade2",1);
			GameManager.curbombDropInterval = GameManager.nextbombDropInterval;
			GameManager.nextbombDropInterval = 0.1f;
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "100000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 100000 && PlayerPrefs.GetInt("bombDropIntervalUpgrade3")==0){
			GameManager.totalPointsSetGet -= 100000;
			PlayerPrefs.SetInt("bombDropIntervalUpgrade3",1);
			GameManager.curbombDropInterval = GameManager.nextbombDropInterval;
			GameManager.nextbombDropInterval = 0.08f;
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "175000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 175000 && PlayerPrefs.GetInt("bombDropIntervalUpgrade4")==0){
			GameManager.totalPointsSetGet -= 175000;
			PlayerPrefs.SetInt("bombDropIntervalUpgrade4", 1);
			GameManager.curbombDropInterval = GameManager.nextbombDropInterval;
			GameManager.nextbombDropInterval = 0.05f;
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "250000";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.totalPointsSetGet>= 250000 && PlayerPrefs.GetInt("bombDropIntervalUpgrade5")==0){
			GameManager.totalPointsSetGet -= 250000;
			PlayerPrefs.SetInt("bombDropIntervalUpgrade5",1);
			GameManager.curbombDropInterval = GameManager.nextbombDropInterval;
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(PlayerPrefs.GetInt("bombDropIntervalUpgrade5")==0){
			print("No Enough Points");
			GameObject.Find("noPointsPop").GetComponent<TweenScale>().PlayForward();
		}
		else{
			print("No new Upgrade");
		}
		
	}
	
	/// <summary>
	/// Single-tier purchase costing 100000; ownership is read from and written to
	/// GameManager.superDash instead of PlayerPrefs, so its label depends on that field.
	/// </summary>
	public void onSuperDashUpgrade () {

		
		if(GameManager.totalPointsSetGet>= 100000 && GameManager.superDash==0){
			GameManager.totalPointsSetGet -= 100000;
			GameManager.superDash = 1;
			itemObjs[4].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
			if(GameManager.isSound()){
				AudioSource.PlayClipAtPoint(upGradeSound, Camera.main.transform.position);
			}
		}
		else if(GameManager.superDash==0){
			print("No Enough Points");
			GameObject.Find("noPointsPop").GetComponent<TweenScale>().PlayForward();
		}
		else{
			print("No new Upgrade");
		}
		
	}
	
	/// <summary>
	/// Picks the label from the first unset agility flag: flags 1 and 2 set and 3 unset gives
	/// 100000, and all five set gives Maxed. Prices here must match the handler's costs.
	/// </summary>
	void setAgilityBtn(){
		if(PlayerPrefs.GetInt("agilityUpgrade1")==0){
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "20000";
		}
		else if(PlayerPrefs.GetInt("agilityUpgrade2")==0){
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "50000";
		}
		else if(PlayerPrefs.GetInt("agilityUpgrade3")==0){
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "100000";
		}
		else if(PlayerPrefs.GetInt("agilityUpgrade4")==0){
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "175000";
		}
		else if(PlayerPrefs.GetInt("agilityUpgrade5")==0){
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "250000";
		}
		else
			itemObjs[0].transform.GetChild(0).GetComponent<UILabel>().text = "Maxed";
	}
	
	/// <summary>
	/// Health counterpart reading the helathUpgrade keys, which must match the keys onHealthUpgrade
	/// writes.
	/// </summary>
	void setHealthBtn(){
		if(PlayerPrefs.GetInt("helathUpgrade1")==0){
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "20000";	
		}
		else if(PlayerPrefs.GetInt("helathUpgrade2")==0){
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "50000";
		}
		else if(PlayerPrefs.GetInt("helathUpgrade3")==0){
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "100000";
		}
		else if(PlayerPrefs.GetInt("helathUpgrade4")==0){
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "175000";
		}
		else if(PlayerPrefs.GetInt("helathUpgrade5")==0){
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "250000";
		}
		else
			itemObjs[1].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
	}

	/// <summary>
	/// Quick-evade counterpart for itemObjs[2], walking the same five price steps.
	/// </summary>
	void setQuickEvadeBtn(){
		if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade1")==0){
			itemObjs[2].transform.GetChild(0).GetComponent<UILabel>().text = "20000";
		}
		else if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade2")==0){
			itemObjs[2].transform.GetChild(0).GetComponent<UILabel>().text = "50000";
		}
		else if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade3")==0){
			itemObjs[2].transform.GetChild(0).GetComponent<UILabel>().text = "100000";
		}
		else if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade4")==0){
			itemObjs[2].transform.GetChild(0).GetComponent<UILabel>().text = "175000";
		}
		else if(PlayerPrefs.GetInt("quickEvadeIntervalUpgrade5")==0){
			itemObjs[2].transform.GetChild(0).GetComponent<UILabel>().text = "250000";
		}
		else
			itemObjs[2].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
	}

	/// <summary>
	/// Bomb-drop counterpart for itemObjs[3], same five price steps.
	/// </summary>
	void setBombDropIntervalBtn(){
		if(PlayerPrefs.GetInt("bombDropIntervalUpgrade1")==0){
			itemObjs[3].transform.GetChild(0).GetComponent<UILabel>().text = "20000";
		}
		else if(PlayerPrefs.GetInt("bombDropIntervalUpgrade2")==0){
			itemObjs[3].transform.GetChild(0).GetComponent<UILabel>().text = "50000";
		}
		else if(PlayerPrefs.GetInt("bombDropIntervalUpgrade3")==0){
			itemObjs[3].transform.GetChild(0).GetComponent<UILabel>().text = "100000";
		}
		else if(PlayerPrefs.GetInt("bombDropIntervalUpgrade4")==0){
			itemObjs[3].transform.GetChild(0).GetComponent<UILabel>().text = "175000";
		}
		else if(PlayerPrefs.GetInt("bombDropIntervalUpgrade5")==0){
			itemObjs[3].transform.GetChild(0).GetComponent<UILabel>().text = "250000";
		}
		else
			itemObjs[3].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";
	}

	/// <summary>
	/// Super dash has one tier, so the label is either its 100000 price or Maxed.
	/// </summary>
	void setSuperDashBtn(){
		if(GameManager.superDash==0){
			itemObjs[4].transform.GetChild(0).GetComponent<UILabel>().text = "100000";
		}
		else
			itemObjs[4].transform.GetChild(0).GetComponentInChildren<UILabel>().text = "Maxed";

	}
}
