/*
 * Drives a challenge selection screen for the environment named in Global.loadingLevelName. Start
 * counts finished challenges across all 18 PlayerPrefs keys of both environments. For each of
 * three tracks (Ring, Star, Score) it then shows a check per finished tier, unlocks the next
 * tier's button and adds that tier to the pool used by random mode. The click handlers write the
 * chosen challenge name to Global.currentChallengeName and load LoadingScene.
 */
using UnityEngine;

public class SelectChallengeManager : MonoBehaviour {
	
	public GameObject Lock1_1;
	public GameObject Lock1_2;
	public GameObject Lock2_1;
	public GameObject Lock2_2;
	public GameObject Lock3_1;
	public GameObject Lock3_2;
	
	public GameObject Check1_1;
	public GameObject Check1_2;
	public GameObject Check1_3;
	
	public GameObject Check2_1;
	public GameObject Check2_2;
	public GameObject Check2_3;
	
	public GameObject Check3_1;
	public GameObject Check3_2;
	public GameObject Check3_3;
	
	public GameObject Trophy1;
	public GameObject Trophy2;
	public GameObject Trophy3;
	
	
	/// <summary>
	/// Number of challengeArray keys set to 1, shown as a count out of 18.
	/// </summary>
	int currentCompleteCount = 0;
	public GameObject currentChallengeCompleteCountText;
	
	
	/// <summary>
	/// Each key is environment name, challenge name and Complete. Start builds keys the same way,
	/// so if Global.loadingLevelName is Forest, the Ring10 key is ForestRing10Complete.
	/// </summary>
	string[] challengeArray = {	"ForestRing10Complete", "ForestRing20Complete", "ForestRing30Complete", 
		                    	"ForestStar10Complete", "ForestStar20Complete", "ForestStar30Complete",
		                    	"ForestScore2000Complete", "ForestScore3000Complete", "ForestScore5000Complete",
		                    	"DesertRing10Complete", "DesertRing20Complete", "DesertRing30Complete", 
		                    	"DesertStar10Complete", "DesertStar20Complete", "DesertStar30Complete",
		                    	"DesertScore2000Complete", "DesertScore3000Complete", "DesertScore5000Complete"
							};
	
	/// <summary>
	/// Pool for random mode. Slots 0 to 2 hold the first tier of each track and are always
	/// available, and each unlocked tier is appended after them; three base entries plus at most
	/// six unlocks fill all nine slots.
	/// </summary>
	string[] currentEnabledArray = new string[9];
	/// <summary>
	/// Number of valid entries at the front of currentEnabledArray.
	/// </summary>
	int currentEnabledCount = 3;
	
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < challengeArray.Length; i++){
			if(PlayerPrefs.GetInt(challengeArray[i], 0)==1){
				currentCompleteCount++;
			}
		}
		// The bracketed color tags render the count in red and the rest in white.
		currentChallengeCompleteCountText.GetComponent<UILabel>().text = "Completed Challenge : [FF0000]" + currentCompleteCount + "[FFFFFF]/18" ;
		
		currentEnabledArray[0] = "Ring10"; currentEnabledArray[1] = "Star10"; currentEnabledArray[2] = "Score2000";
		
		string selectedEnvironment = Global.loadingLevelName;
		
		// Finishing a tier enables the collider of the next tier's button, found by name, so that
		// button must exist and be active in the scene. The tests are independent: a saved later
		// tier shows its check even if the earlier one is unset.
		if(PlayerPrefs.GetInt(selectedEnvironment + "Ring10Complete", 0) == 1){
			Check1_1.SetActive(true);
			Lock1_1.SetActive(false);
			GameObject.Find("Button_Ring20").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Ring20";
		}
		if(PlayerPrefs.GetInt(selectedEnvironment + "Ring20Complete", 0) == 1){
			Check1_2.SetActive(true);
			Lock1_2.SetActive(false);
			GameObject.Find("Button_Ring30").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Ring30";
		}
		// The last tier has no next button to unlock; it tints the track's trophy sprite instead.
		if(PlayerPrefs.GetInt(selectedEnvironment + "Ring30Complete", 0) == 1){
			Check1_3.SetActive(true);
			Trophy1.GetComponent<UISprite>().color = new Color(255f, 255f, 255f);
		}
		
		
		
		
		if(PlayerPrefs.GetInt(selectedEnvironment + "Star10Complete", 0) == 1){
			Check2_1.SetActive(true);
			Lock2_1.SetActive(false);
			GameObject.Find("Button_Star20").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Star20";
		}
		if(PlayerPrefs.GetInt(selectedEnvironment + "Star20Complete", 0) == 1){
			Check2_2.SetActive(true);
			Lock2_2.SetActive(false);
			GameObject.Find("Button_Star30").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Star30";
		}
		if(PlayerPrefs.GetInt(selectedEnvironment + "Star30Complete", 0) == 1){
			Check2_3.SetActive(true);
			Trophy2.GetComponent<UISprite>().color = new Color(255f, 255f, 255f);
		}
		
		
		
		
		if(PlayerPrefs.GetInt(selectedEnvironment + "Score2000Complete", 0) == 1){
			Check3_1.SetActive(true);
			Lock3_1.SetActive(false);
			GameObject.Find("Button_Score3000").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Score3000";
		}
		if(PlayerPrefs.GetInt(selectedEnvironment + "Score3000Complete", 0) == 1){
			Check3_2.SetActive(true);
			Lock3_2.SetActive(false);
			GameObject.Find("Button_Score5000").collider.enabled = true;
			currentEnabledCount++;
			currentEnabledArray[currentEnabledCount - 1] = "Score5000";
		}
		if(PlayerPrefs.GetInt(selectedEnvironment + "Score5000Complete", 0) == 1){
			Check3_3.SetActive(true);
			Trophy3.GetComponent<UISprite>().color = new Color(255f, 255f, 255f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnFreeModeClick(){
		Global.currentChallengeName = "FreeMode";
		Application.LoadLevel("LoadingScene");
	}
	
	void OnRandomModeClick(){
		// Random.Range with ints excludes the upper bound, so the pick falls among the filled
		// entries. With Ring10 and Star10 done, the pool is Ring10, Star10, Score2000, Ring20,
		// Star20 and the index falls in 0 to 4.
		Global.currentChallengeName = currentEnabledArray[Random.Range(0, currentEnabledCount)];
		
		Application.LoadLevel("LoadingScene");
	}
	
	/// <summary>
	/// Each fixed button names its challenge and loads the same scene.
	/// </summary>
	void OnRing10Click(){
		Global.currentChallengeName = "Ring10";
		Application.LoadLevel("LoadingScene");
	}
	void OnRing20Click(){
		Global.currentChallengeName = "Ring20";
		Application.LoadLevel("LoadingScene");
	}
	void OnRing30Click(){
		Global.currentChallengeName = "Ring30";
		Application.LoadLevel("LoadingScene");
	}
	
	void OnScore2000Click(){
		Global.currentChallengeName = "Score2000";
		Application.LoadLevel("LoadingScene");
	}
	void OnScore3000Click(){
		Global.currentChallengeName = "Score3000";
		Application.LoadLevel("LoadingScene");
	}
	void OnScore5000Click(){
		Global.currentChallengeName = "Score5000";
		Application.LoadLevel("LoadingScene");
	}
	
	void OnStar10Click(){
		Global.currentChallengeName = "Star10";
		Application.LoadLevel("LoadingScene");
	}
	void OnStar20Click(){
		Global.currentChallengeName = "Star20";
		Application.LoadLevel("LoadingScene");
	}
	void OnStar30Click(){
		Global.currentChallengeName = "Star30";
		Application.LoadLevel("LoadingScene");
	}
	
}
