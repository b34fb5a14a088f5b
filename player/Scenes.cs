// The player's scenes: in place of Unity's scene files, each level's objects are built in code, in their start state.
using System ;
using System.Reflection ;
using System.Text.RegularExpressions ;
using UnityEngine ;

public static partial class Player {
	/// <summary>
	/// Order matters: LoadLevel(0) starts LogoScreen, and Build uses the same index into screens.
	/// </summary>
	static readonly string[] levels = { "LogoScreen", "LoadingScene", "SelectCarScene", "SelectChallenge", "Option", "GetCoinsScene", "Forest", "Desert", "GameOver", "CompleteScene", "Inventory" } ;
	/// <summary>
	/// Parallel to levels but one shorter; Inventory, the last level, has no script here, and Build
	/// returns before indexing for it.
	/// </summary>
	static readonly Type[] screens = { typeof(LogoScreenManager), typeof(LoadingScreenScript), typeof(SelectCarScreenManager), typeof(SelectChallengeManager), typeof(OptionScreenManager), typeof(GetCoinScreenManager), typeof(GameManager), typeof(GameManager), typeof(GameOverScreenManager), typeof(CompleteSceneManager) } ;
	// Car costs by group (6, 5, 3, 3, 3 and 3 cars); Car1 is free.
	static readonly int[] groupCosts = { 1000, 2000, 3000, 4000, 5000, 6000 } ;
	/// <summary>
	/// Exclusive end index of each cost group in the 23-car array: indices 0–5 cost 1000, 6–10 cost
	/// 2000, 11–13 cost 3000, on up to 20–22 at 6000.
	/// </summary>
	static readonly int[] groupEnds = { 6, 11, 14, 17, 20, 23 } ;

	static void Build (string scene) {
		// Application.LoadLevel passes on only names found in levels, so index is not -1 here.
		int index = Array.IndexOf(levels, scene) ;
		if (scene == "Inventory") {
			Inventory() ;
			return ;
		}
		// The object takes the script type's name, such as GameManager, which is what "send
		// GameManager …" finds.
		Component screen = New(screens[index].Name).AddComponent(screens[index]) ;
		if (scene == "SelectChallenge")
			foreach (string button in new[] { "Ring20", "Ring30", "Star20", "Star30", "Score3000", "Score5000" })
				New("Button_" + button).AddComponent<Collider>().enabled = false ;
		// Level runs before Fill so the car array and positions it sets are kept; Fill only
		// touches fields that are still null.
		if (screen is GameManager)
			Level((GameManager)screen) ;
		Fill(screen) ;
	}

	static GameObject New (string name) {
		return new GameObject(name) ;
	}

	// Takes the object and its children out of the scene, as a prefab.
	static GameObject Prefab (GameObject o) {
		// Off GameObject.all, the object is never found, framed, shown or destroyed on load; only
		// direct children are taken out, which covers every prefab built here, and Instantiate's
		// copy joins the scene.
		GameObject.all.Remove(o) ;
		foreach (Transform child in o.transform)
			GameObject.all.Remove(child.gameObject) ;
		return o ;
	}

	// Gives each unset public field of the script an object named after it.
	static void Fill (Component script) {
		// Value-typed fields are never null and are left alone; a type Make doesn't handle gives
		// null, so the field stays unset.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.GetValue(script) == null)
				f.SetValue(script, Make(f.Name, f.FieldType)) ;
	}

	static object Make (string name, Type type) {
		if (type == typeof(int[])) {
			int[] costs = new int[23] ;
			for (int i = 1 ; i < 23 ; i++)
				costs[i] = groupCosts[Array.FindIndex(groupEnds, end => i < end)] ;
			return costs ;
		}
		if (type == typeof(GameObject[])) {
			GameObject[] array = new GameObject[23] ;
			// Each entry is a separate scene object named like "carArray[4]", active from the
			// start.
			for (int i = 0 ; i < 23 ; i++)
				array[i] = New(name + "[" + i + "]") ;
			return array ;
		}
		if (type == typeof(GUIText) || type == typeof(UILabel))
			return New(name).AddComponent(type) ;
		if (type != typeof(GameObject))
			return null ;
		GameObject o = New(name) ;
		// First match wins: "soundOnCheckBox" gets UICheckbox, "Trophy2" UISprite,
		// "currentCoinLabel" UILabel and "levelTimeText" GUIText; a name matching none gets no
		// widget.
		Type widget = name.EndsWith("CheckBox") ? typeof(UICheckbox) : name.EndsWith("Slider") ? typeof(UISlider) : name.StartsWith("Trophy") ? typeof(UISprite)
			: Regex.IsMatch(name, "Label|^currentChallenge") ? typeof(UILabel) : Regex.IsMatch(name, "[Tt]ext") ? typeof(GUIText) : null ;
		if (widget != null)
			o.AddComponent(widget) ;
		if (widget == typeof(UISprite))
			o.GetComponent<UISprite>().color = new Color(0.3f, 0.3f, 0.3f) ;
		// Pop-up texts hide themselves after a while.
		if (Regex.IsMatch(name, "^(jumping|event)"))
			o.AddComponent<ForAutoDisapperText>() ;
		// Panels, names like Check1_1 and the pop-ups start inactive; the pop-up script is added
		// before this, so it receives the OnDisable that SetActive sends.
		if (Regex.IsMatch(name, "Panel|^Check\\d|^(jumping|event)"))
			o.SetActive(false) ;
		return o ;
	}

	// Forest and Desert: car prefabs, rings, stars, the ground and the ads.
	static void Level (GameManager game) {
		// Car1 to Car23 as prefabs, each with a body, a collider and a CarFront child tagged
		// MyCarFront, which the trigger command finds by tag once a copy is in the scene.
		game.carArray = new GameObject[23] ;
		for (int i = 0 ; i < 23 ; i++) {
			GameObject car = New("Car" + (i + 1)) ;
			car.tag = "MyCar" ;
			car.AddComponent<Rigidbody>() ;
			car.AddComponent<Collider>() ;
			GameObject front = New("CarFront") ;
			front.tag = "MyCarFront" ;
			front.AddComponent<Collider>() ;
			front.transform.parent = car.transform ;
			game.carArray[i] = Prefab(car) ;
		}
		Fill(game) ;
		// The spawn point: a spawned car appears at (10, 2, 10).
		game.carLoadingPosition.transform.position = new Vector3(10, 2, 10) ;
		// Check boxes and sliders become children of OptionPanel, so they are active in hierarchy
		// only while the panel is.
		foreach (GameObject o in GameObject.all.ToArray())
			if (Regex.IsMatch(o.name, "CheckBox|Slider"))
				o.transform.parent = game.OptionPanel.transform ;

		// One pop-up shared by all rings; Make gives it a GUIText and the hiding script, and
		// starts it inactive because its name begins with "event".
		GameObject eventText = (GameObject)Make("eventText", typeof(GameObject)) ;
		FireworksScript fireworks = New("FireworksManager").AddComponent<FireworksScript>() ;
		fireworks.fireworks = Prefab(New("Fireworks")) ;
		for (int i = 0 ; i < 32 ; i++) {
			// Indices 0–19 are plain rings, 20–25 rotating and 26–31 flashing; each is a frame
			// with a trigger child, 30 apart along z from 40, so ring 20 stands at z 640.
			string kind = i < 20 ? "Ring" : i < 26 ? "RotateRing" : "FlashRing" ;
			GameObject ring = New(kind + "Frame") ;
			ring.transform.position = new Vector3(10, 5, 40 + 30 * i) ;
			GameObject trigger = New(kind) ;
			trigger.transform.parent = ring.transform ;
			if (kind == "FlashRing")
				trigger.AddComponent<FlashRingScript>().eventText = eventText ;
			else {
				RingScript script = trigger.AddComponent<RingScript>() ;
				script.eventText = eventText ;
				if (kind == "RotateRing")
					script.fireworksManager = fireworks.gameObject ;
			}
		}
		// Thirty stars on a parallel line at x 20, spaced like the rings.
		for (int i = 0 ; i < 30 ; i++)
			New("Star").AddComponent<CoinScript>().transform.position = new Vector3(20, 2, 40 + 30 * i) ;
		MyJumpingController ground = New("Ground").AddComponent<MyJumpingController>() ;
		ground.GroudDust = Prefab(New("GroundDust")) ;
		Fill(ground) ;
		New("AdmobController").AddComponent<AdmobController>() ;
	}

	// The NGUI inventory example: a database, a character with sockets, a random-item button and item slots.
	static void Inventory () {
		InvDatabase database = New("InvDatabase").AddComponent<InvDatabase>() ;
		string[] names = { "Sword", "Shield", "Helmet", "Armor" } ;
		for (int i = 0 ; i < names.Length ; i++)
			database.items.Add(new InvBaseItem { id = i, name = names[i], slot = (InvBaseItem.Slot)i, minItemLevel = 1, maxItemLevel = 10, attachment = Prefab(New(names[i] + "Model")) }) ;
		GameObject character = New("Character") ;
		InvEquipment equipment = character.AddComponent<InvEquipment>() ;
		// ID 99 matches no item in the database.
		character.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 99 } ;
		New("EquipRandomItem").AddComponent<EquipRandomItem>().equipment = equipment ;
		UIItemStorage storage = New("UIItemStorage").AddComponent<UIItemStorage>() ;
		// Per slot: a socket under Character, an equipment slot named like WeaponSlot and a
		// storage cell named Cell0 to Cell3, the last two with labels to show their item.
		foreach (InvBaseItem.Slot slot in Enum.GetValues(typeof(InvBaseItem.Slot))) {
			GameObject socket = New(slot + "Socket") ;
			socket.AddComponent<InvAttachmentPoint>().slot = slot ;
			socket.transform.parent = character.transform ;
			UIEquipmentSlot equipmentSlot = New(slot + "Slot").AddComponent<UIEquipmentSlot>() ;
			equipmentSlot.equipment = equipment ;
			equipmentSlot.slot = slot ;
			equipmentSlot.gameObject.AddComponent<UILabel>() ;
			UIStorageSlot cell = New("Cell" + (int)slot).AddComponent<UIStorageSlot>() ;
			cell.storage = storage ;
			cell.slot = (int)slot ;
			cell.gameObject.AddComponent<UILabel>() ;
		}
	}
}
