/*
 * Keeps a single game controller alive across scenes, holding the current level, lives and life
 * regeneration, and saving lives and the regeneration time to PlayerPrefs. Lives change through
 * the Life setter, which raises OnLoseLife or OnWinLife. Losing the first life starts a
 * regeneration clock through StartLifeRegen, and Update then adds one life per elapsed interval.
 * Update also maps the Escape key to a scene change. Display scripts read the static instance and
 * subscribe to its events.
 */
using UnityEngine;

public class MasterController : MonoBehaviour {
	
	void Start () {
		// Each load of the start scene brings another controller: the first one stays.
		if (instance != null && instance != this) {
			Destroy(this);
			return;
		}
		Screen.orientation = ScreenOrientation.Portrait;
		// Initialize the InApp Billing system
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY" );
		instance = this;
		DontDestroyOnLoad (this);
		OnLoseLife += StartLifeRegen;
		if (PlayerPrefs.HasKey("CurrentLevel")) {
			CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
			Debug.Log("Your current level is "+CurrentLevel);
		}
		if (PlayerPrefs.HasKey("Life")) {
			// Writes the field, not Life, so loading a saved value raises no events and saves
			// nothing.
			this.life = PlayerPrefs.GetInt("Life");
		}
		if (PlayerPrefs.HasKey("LifeRegenTime")) {
			TimeLifeMissing = PlayerPrefs.GetFloat("LifeRegenTime");
		}
	}
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape quits from the start scene, goes from the map to the start scene, and goes
			// from every other scene to the map.
			switch(Application.loadedLevel) {
			case (int)SceneMap.START:				
				Application.Quit();
			break;
			case (int)SceneMap.FAILED:
				Application.LoadLevelAsync((int)SceneMap.MAP);	
				break;
			case (int)SceneMap.ENDGAME:
				Application.LoadLevelAsync((int)SceneMap.MAP);	
				break;
			case (int)SceneMap.GAME:
				Application.LoadLevelAsync((int)SceneMap.MAP);
				break;
			case (int)SceneMap.MAP:				
				Application.LoadLevelAsync((int)SceneMap.START);
				break;
			case (int)SceneMap.OUTOFLIFE:
				Application.LoadLevelAsync((int)SceneMap.MAP);	
				break;
			default:
				Application.LoadLevelAsync((int)SceneMap.MAP);	
				break;
			}
			
		}
		
		// Grants at most one life per frame because the stamp steps forward one interval at a
		// time: a stamp T with the clock at T+2500 gives lives at T+1200 and T+2400, then waits
		// until T+3600.
		if (TimeLifeMissing != 0 && life < MaxLife) {
			Debug.Log("REGEN LIFE");
			System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
			if (TimeLifeMissing+LifeRegenInterval < (System.DateTime.UtcNow - epochStart).TotalSeconds ) {
				TimeLifeMissing = LifeRegenInterval + TimeLifeMissing;
				PlayerPrefs.SetFloat("LifeRegenTime",(float)TimeLifeMissing);
				Life++;
			}
		}
	}
	
	// The singleton
	public static MasterController instance;
	public bool UpdatedData = false;
	public int sublevel = 0;
	/// <summary>
	/// Seconds between regenerated lives, which is 20 minutes.
	/// </summary>
	public double LifeRegenInterval = 20 * 60;
	public int MaxLife = 10;
	// Times when for player life was missing
	public double TimeLifeMissing = 0;
	public QuestionManager lastquestion;

	public event System.Action OnLoseLife;
	public event System.Action OnWinLife;
	public event System.Action<int> OnLevelChange;

	private int currentLevel = 1;
	public int CurrentLevel{
		get {
			return currentLevel;
		}
		set {
			currentLevel = value;
			if (OnLevelChange != null) {
				OnLevelChange(currentLevel);
			}
		}
	}

	private int life = 10;
	public int Life {
		get {
			return life;
		}
		set {
			int last = life;
			life = value;
			// An unchanged value also counts as a gain and raises OnWinLife.
			if (last > life) {
				if (OnLoseLife != null) {
					OnLoseLife();
				}
			} else {
				if (OnWinLife != null) {
					OnWinLife();
				}
			}
			PlayerPrefs.SetInt("Life",life);
		}
	}

	void StartLifeRegen() {
		// Only the drop from MaxLife to MaxLife-1, such as 10 to 9, restarts the clock; later
		// losses keep the running stamp.
		if (life == MaxLife - 1) {
			System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
			TimeLifeMissing = (System.DateTime.UtcNow - epochStart).TotalSeconds;
			PlayerPrefs.SetFloat("LifeRegenTime",(float)TimeLifeMissing);
		}
	}
}
