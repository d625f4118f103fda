/*
 * Drives one glass as it moves through the layout, with each Update running three independent
 * checks on its local position. In the upper left it counts a finished pass in PlayerPrefs, raises
 * GAME_SPEED at fixed counts and starts a rotation timed from that speed. In the upper right it
 * applies pending level-up and revive requests left in PlayerPrefs and shows its parts the first
 * time. In the lower left, once started, an empty glass is sent off and reported to the parent
 * GameScript. Setting level recolors the frame and surface sprites.
 */
using UnityEngine;

public class GlassScript : MonoBehaviour {

	/// <summary>
	/// Set when the upper-left pass is counted and cleared at the upper right, so a glass lingering
	/// in the upper-left region counts and rotates once per pass.
	/// </summary>
	private bool isTurned;
	public bool isGone;
	public bool isStart;
	public AudioClip upgradeSound;
	public AudioClip emptySound;

	/// <summary>
	/// Backing value for level: 0 is the base tint and 1 to 6 are upgrades; any other value keeps
	/// the current colors.
	/// </summary>
	private int mLevel;
	
	// Use this for initialization
	void Start () {
		isTurned = false;
		isGone = false;
		isStart = false;
		// Assigning through the property sets the base tint; with 0 no upgrade sound plays.
		level = 0;
	}

	public int level {
		get {
			return mLevel;
		}
		
		set {
			mLevel = value;

			//update color
			GameObject go1 = transform.FindChild("GlassFrame").gameObject;
			GameObject go2 = transform.FindChild("GlassSurface").gameObject;
			if (mLevel == 0) {
				go1.GetComponent<SpriteRenderer>().color = new Color(255/255f, 255/255f, 255/255f);
				// The surface uses the frame's RGB at alpha 128/255 at every level.
				go2.GetComponent<SpriteRenderer>().color = new Color(255/255f, 255/255f, 255/255f, 128/255f);

			}
			else if (mLevel == 1) {
				go1.GetComponent<SpriteRenderer>().color = new Color(255/255f, 255/255f, 0/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(255/255f, 255/255f, 0/255f, 128/255f);
				
			}
			else if (mLevel == 2) {
				go1.GetComponent<SpriteRenderer>().color = new Color(0/255f, 255/255f, 0/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(0/255f, 255/255f, 0/255f, 128/255f);
				
			}
			else if (mLevel == 3) {
				go1.GetComponent<SpriteRenderer>().color = new Color(0/255f, 0/255f, 255/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(0/255f, 0/255f, 255/255f, 128/255f);
				
			}
			else if (mLevel == 4) {
				go1.GetComponent<SpriteRenderer>().color = new Color(160/255f, 32/255f, 240/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(160/255f, 32/255f, 240/255f, 128/255f);
				
			}
			else if (mLevel == 5) {
				go1.GetComponent<SpriteRenderer>().color = new Color(255/255f, 97/255f, 0/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(255/255f, 97/255f, 0/255f, 128/255f);
				
			}
			else if (mLevel == 6) {
				go1.GetComponent<SpriteRenderer>().color = new Color(255/255f, 0/255f, 0/255f);
				go2.GetComponent<SpriteRenderer>().color = new Color(255/255f, 0/255f, 0/255f, 128/255f);
				
			}

			if (mLevel > 0) {
				GetComponent<AudioSource>().PlayOneShot(upgradeSound, 1f);
			}

		}
	}

	// Update is called once per frame
	void Update () {
		if (!isTurned) {
			if (transform.localPosition.x < -500f){
				if (transform.localPosition.y > 700f){
					isTurned = true;

					int i = PlayerPrefs.GetInt("GLASS_COUNT");
					i++;
					PlayerPrefs.SetInt("GLASS_COUNT", i);

					Debug.Log ("glassCount=" + i);

					// Speed changes only at these exact counts; e.g. the 20th pass sets 0.45,
					// which holds until the 40th.
					if (i == 10) {
						PlayerPrefs.SetFloat("GAME_SPEED", .4f);
					}
					else if (i == 20) {
						PlayerPrefs.SetFloat("GAME_SPEED", .45f);
					}
					else if (i == 40) {
						PlayerPrefs.SetFloat("GAME_SPEED", .5f);
					}
					else if (i == 80) {
						PlayerPrefs.SetFloat("GAME_SPEED", .55f);
					}
					else if (i == 120) {
						PlayerPrefs.SetFloat("GAME_SPEED", .6f);
					}
					else if (i == 180) {
						PlayerPrefs.SetFloat("GAME_SPEED", .65f);
					}
					else if (i == 260) {
						PlayerPrefs.SetFloat("GAME_SPEED", .7f);
					}
					else if (i == 400) {
						PlayerPrefs.SetFloat("GAME_SPEED", .75f);
					}
					else if (i == 600) {
						PlayerPrefs.SetFloat("GAME_SPEED", .8f);
					}

					
					float speed = PlayerPrefs.GetFloat("GAME_SPEED");
					// Duration is the inverse of speed: 0.5 gives a 2-second turn. RotateBy counts
					// z in full turns.
					float time = 1 / speed;
					
					iTween.RotateBy(gameObject, iTween.Hash(
						"z", -1, "time", time, "easetype", iTween.EaseType.linear));

				}
			}
		}
		
		
		if (transform.localPosition.x > 500f) {
			if (transform.localPosition.y > 700f) {
				isTurned = false;

				//level
				if (PlayerPrefs.GetInt("IS_LEVEL_UP") == 1 && level == 0) {
					PlayerPrefs.SetInt("IS_LEVEL_UP", 0);
					
					int currentLevel = PlayerPrefs.GetInt("GAME_LEVEL");
					if (currentLevel >= 1 && currentLevel <= 6) {
						level = currentLevel - 1;
					}
				}
				//revive
				if (PlayerPrefs.GetInt("IS_REBIRTH_BALLS") == 1) {
					PlayerPrefs.SetInt("IS_REBIRTH_BALLS", 0);
					transform.parent.GetComponent<GameScript>().rebirthLossBalls();
				} 

				// Until this first upper-right arrival, the lower-left check returns early.
				if (!isStart) {
					isStart = true;
					
					GameObject go1 = transform.FindChild("GlassFrame").gameObject;
					go1.SetActive(true);
					
					GameObject go2 = transform.FindChild("GlassSurface").gameObject;
					go2.SetActive(true);
					
					GameObject go3 = transform.FindChild("GlassTrigger").gameObject;
					go3.SetActive(true);
				}
			}
		} 
		
		if (transform.localPosition.x < -500f){
			if (transform.localPosition.y < -700){
				
				if (!isStart) {
					return;
				}

				//check balls
				if (transform.childCount <= 3 && !isGone) {
					iTween.MoveTo(gameObject, new Vector3(-1, transform.position.y, transform.position.z), 4.0f);
					isGone = true;
					gameObject.transform.parent.GetComponent<GameScript>().addLossGlass(gameObject);

					//play sound
					GetComponent<AudioSource>().PlayOneShot(emptySound, 1f);
				} 

			}
		}
	}
}
