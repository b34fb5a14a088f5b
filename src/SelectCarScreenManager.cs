/*
 * Runs a car selection and purchase screen backed by PlayerPrefs. Start loads the coin balance,
 * marks the first car owned, hides lock overlays of owned cars and restores the last chosen car
 * with its brand panel. Brand buttons switch which of six panels is visible. Per-car buttons show
 * one of 23 car models and record its index in selectedCar. The select button then starts play
 * with that car, buys it when coins suffice, or opens the coin purchase panel; carArray,
 * carLockArray, carCost and carNameArray are all indexed by the same car number.
 */
using UnityEngine;

public class SelectCarScreenManager : MonoBehaviour {
	public GameObject carPosition;
	public GameObject[] carArray;
	public GameObject[] carLockArray;
	/// <summary>
	/// Index of the car currently shown, 0 to 22; it stays 0 until Start or a car button sets it,
	/// and it is what the select button buys or loads.
	/// </summary>
	int selectedCar;
	/// <summary>
	/// Price per car index, read by the select button only when that car is not yet owned.
	/// </summary>
	public int[] carCost;
	
	
	public GameObject lockLabel;
	public GameObject labelSelect;
	public GUIText currentCoin;
	public UILabel currentCarCost;
	
	public GameObject inappPanel;
	
	/// <summary>
	/// In-memory copy of the saved coin balance; each purchase lowers it and writes it back under
	/// CurrentCoinCount.
	/// </summary>
	int currentCoinCount;
	
	/// <summary>
	/// PlayerPrefs keys, one per car index; a stored 1 marks that car as owned and the default 0 as
	/// locked. The 23 entries set the range of valid car indices.
	/// </summary>
	string[] carNameArray = {"Car1",
		                     "Car2_Blue", "Car2_Gray", "Car2_Red", "Car2_White", "Car2_Yellow",
		                     "Car3_Blue", "Car3_Gray", "Car3_Red", "Car3_White", "Car3_Yellow",
		                     "ferrociari_orange", "ferrociari-green", "ferrociari_red",
		                     "houdu_gt_red", "houdu_gt_voilet", "houdu_gt_white",
		                     "roadStream_skyblue", "roadStream_voilet", "roadStream_white",
		                     "skyover_blue", "skyover_orange", "skyover_yellow"
							}; 
	
	/// <summary>
	/// Six brand panels; each brand button leaves exactly one of them active, and so does
	/// SetCarOnStart for any index below 23.
	/// </summary>
	public GameObject FordPanel;
	public GameObject RacerPanel;
	public GameObject FerrociariPanel;
	public GameObject HouduPanel;
	public GameObject RoadStreamPanel;
	public GameObject SkyOverPanel;
	
	// Use this for initialization
	void Start () {
		currentCoinCount = PlayerPrefs.GetInt("CurrentCoinCount", 0);
		currentCoin.text = "$" + currentCoinCount.ToString();
		
		// Written on every start so car 0 is always owned, which keeps the default LastSelectedCar
		// of 0 selectable when nothing is saved yet.
		PlayerPrefs.SetInt("Car1", 1);
		// Hides the lock overlay of every unlocked car.
		for(int i=0;i<carNameArray.Length;i++){
			if(PlayerPrefs.GetInt(carNameArray[i], 0) == 1){
				carLockArray[i].SetActive(false);
			}
		}
		
		// Restores the last car that was played; with no saved value this is car 0.
		SetCarOnStart(PlayerPrefs.GetInt("LastSelectedCar", 0));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Takes one of three branches. An owned car is stored in Global.loadingCarNumber and
	/// LastSelectedCar before scene 0 loads. An unowned car the player can afford is bought and its
	/// cost deducted, so 5000 coins and a cost of 3000 leave 2000, but the screen stays open and a
	/// second press takes the owned branch. Otherwise the coin purchase panel opens.
	/// </summary>
	void OnSelectCarButton(){
		if(PlayerPrefs.GetInt(carNameArray[selectedCar], 0)==1){
			Global.loadingCarNumber =  selectedCar;
			PlayerPrefs.SetInt("LastSelectedCar", selectedCar);
			Application.LoadLevel(0);
		}else if(carCost[selectedCar] <= currentCoinCount){
			
			PlayerPrefs.SetInt(carNameArray[selectedCar], 1);
			currentCoinCount -= carCost[selectedCar];
			PlayerPrefs.SetInt("CurrentCoinCount", currentCoinCount);
			currentCoin.text = "$" + currentCoinCount.ToString();
			
		}else{
			inappPanel.SetActive(true);
		}
	}
	
	/// <summary>
	/// Leaves for scene 0 without saving the car currently shown.
	/// </summary>
	void OnCancelButton(){
		Application.LoadLevel(0);
	}
	
	void InappCancelButtonClick(){
		inappPanel.SetActive(false);
	}
	
	/// <summary>
	/// Reached from the panel shown when coins run short; loads the scene that sells coins.
	/// </summary>
	void InappOkButtonClick(){
		Application.LoadLevel("GetCoinsScene");
	}
	
	/// <summary>
	/// Each brand button activates its own panel and deactivates the other five.
	/// </summary>
	void OnFordButton(){
		FordPanel.SetActive(true);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(false);
	}
	void OnRacerButton(){
		FordPanel.SetActive(false);
		RacerPanel.SetActive(true);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(false);
	}
	void OnFerrociariButton(){
		FordPanel.SetActive(false);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(true);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(false);
	}
	void OnHouduButton(){
		FordPanel.SetActive(false);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(true);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(false);
	}
	void OnRoadStreamButton(){
		FordPanel.SetActive(false);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(true);
		SkyOverPanel.SetActive(false);
	}
	void OnSkyOverButton(){
		FordPanel.SetActive(false);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(true);
	}
	
	
	/// <summary>
	/// Each car button hides all 23 models, shows the one at its fixed index and stores that index,
	/// so the select button acts on the model on screen; the loop needs carArray to hold at least
	/// 23 entries.
	/// </summary>
	void OnFordMainButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[0].SetActive(true);
		
		
		selectedCar = 0;
		
	}
	
	void OnFordBlueButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[1].SetActive(true);
		
		selectedCar = 1;
		
	}
	void OnFordYellowButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[2].SetActive(true);
		
		selectedCar = 2;
		
	}
	void OnFordGrayButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[3].SetActive(true);
		
		selectedCar = 3;
		
	}
	void OnFordRedButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[4].SetActive(true);
		
		selectedCar = 4;
		
	}
	void OnFordWhiteButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[5].SetActive(true);
		
		selectedCar = 5;
		
	}
	void OnRacerBlueButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[6].SetActive(true);
		
		selectedCar = 6;
		
	}
	void OnRacerYellowButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[7].SetActive(true);
		
		selectedCar = 7;
		
	}
	void OnRacerGrayButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[8].SetActive(true);
		
		selectedCar = 8;
		
	}
	void OnRacerRedButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[9].SetActive(true);
		
		selectedCar = 9;
		
	}
	void OnRacerWhiteButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[10].SetActive(true);
		
		selectedCar = 10;
		
	}
	void OnFerrociariYellowButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[11].SetActive(true);
		
		selectedCar = 11;
		
	}
	void OnFerrociariGreenButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[12].SetActive(true);
		
		selectedCar = 12;
		
	}
	void OnFerrociariRedButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[13].SetActive(true);
		
		selectedCar = 13;
		
	}
	void OnHouduRedButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[14].SetActive(true);
		
		selectedCar = 14;
		
	}
	void OnHouduBlueButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[15].SetActive(true);
		
		selectedCar = 15;
		
	}
	void OnHouduWhiteButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[16].SetActive(true);
		
		selectedCar = 16;
		
	}
	void OnRoadStreamBlueButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[17].SetActive(true);
		
		selectedCar = 17;
		
	}
	void OnRoadStreamMagentaButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[18].SetActive(true);
		
		selectedCar = 18;
		
	}
	void OnRoadStreamWhiteButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[19].SetActive(true);
		
		selectedCar = 19;
		
	}
	void OnSkyOverBlueButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[20].SetActive(true);
		
		selectedCar = 20;
		
	}
	void OnSkyOverYellowButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[21].SetActive(true);
		
		selectedCar = 21;
		
	}
	void OnSkyOverGreenButton(){
		
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[22].SetActive(true);
		
		selectedCar = 22;
		
	}
	
	void CheckForUnlockedCarAtFirstTime(){
		
	}
	
	/// <summary>
	/// Shows the brand panel whose index range holds carNumber, then shows only that car's model.
	/// </summary>
	void SetCarOnStart(int carNumber){
		
		FordPanel.SetActive(false);
		RacerPanel.SetActive(false);
		FerrociariPanel.SetActive(false);
		HouduPanel.SetActive(false);
		RoadStreamPanel.SetActive(false);
		SkyOverPanel.SetActive(false);
		
		// Ranges are 0–5, 6–10, 11–13, 14–16, 17–19 and 20–22. For a saved value of 15 the first
		// three tests fail and 15 < 17 picks the Houdu panel.
		if(carNumber < 6){
			FordPanel.SetActive(true);
		}else if(carNumber < 11){
			RacerPanel.SetActive(true);
		}else if(carNumber < 14){
			FerrociariPanel.SetActive(true);
		}else if(carNumber < 17){
			HouduPanel.SetActive(true);
		}else if(carNumber < 20){
			RoadStreamPanel.SetActive(true);
		}else if(carNumber < 23){
			SkyOverPanel.SetActive(true);
		}
		
		
		
		// Same reset as the car buttons, so only the restored model stays visible.
		for(int i = 0;i <= 22; i++){
			carArray[i].SetActive(false);
		}
		carArray[carNumber].SetActive(true);
		selectedCar = carNumber;
	}
}
