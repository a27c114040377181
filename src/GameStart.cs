/*
 * Runs a first-run training flow keyed on the saved "GameStart" value. A value of 0 triggers the
 * first-run setup and is replaced by 2. A value of 2 keeps the training layout. A value of 1,
 * written by EndTraining, unlocks every button. Awake reads the value to set button
 * interactability and the splash and shadow. On the hangar instance it instead sets a shadow fade
 * flag and a coin grant. Update then fades UI colours each frame toward targets chosen by
 * interactiveTime and fadeShadow.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameStart : MonoBehaviour {
	public float shadowTime = 0.5f;
	public bool gameStartOnAwake;
	public GameObject trainingSplash;
	public Button[] uninteractiveButtons;
	public Button[] interactiveButtons;
	public Vector3 buttonScale;
	public Image shadow;
	public bool hangarTraining;
	public GameObject trainingCanvas;
	public GameObject gameCanvas;
	public Image hangarShadow;
	public Color normalColor;
	public Color fadeColor;
	/// <summary>
	/// This array is separate from uninteractiveButtons above, despite the similar name. Only
	/// EndTraining and the hangar branch of Update use it.
	/// </summary>
	public Button[] UninteractiveButtons;
	private bool interactiveTime;
	private bool fadeShadow;

	void Awake() {
		if(!hangarTraining){
			// Resets the saved value to 0 on every load, which forces the first-run path.
			if(gameStartOnAwake){
				PlayerPrefs.SetInt("GameStart", 0);
			}

			if(PlayerPrefs.GetInt("GameStart") == 0){
				// Writing 2 here means the == 2 check below also passes in this same Awake, so the
				// shadow is shown on first run too.
				PlayerPrefs.SetInt("GameStart", 2);

				GooglePlayGames.PlayGamesPlatform.Activate();
				Social.localUser.Authenticate((bool success) => {
					if (success) {
						Debug.Log("You've successfully logged in");
					} else {
						Debug.Log("Login failed for some reason");
					}
				});
				
				trainingSplash.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				
				foreach(Button button in uninteractiveButtons){
					button.interactable = false;
				}
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
			}
			
			if(PlayerPrefs.GetInt("GameStart") == 2){
				foreach(Button button in uninteractiveButtons){
					button.interactable = false;
				}
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
				
				shadow.gameObject.active = true;
			}
			
			// In state 1 the splash collapses to zero scale and every button is enabled.
			if(PlayerPrefs.GetInt("GameStart") == 1){
				trainingSplash.GetComponent<RectTransform>().localScale = new Vector3(0,0,1);
				
				foreach(Button button in uninteractiveButtons){
					button.interactable = true;
				}
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
				
				shadow.gameObject.active = false;
			}
		} else {
			if(PlayerPrefs.GetInt("GameStart") == 2){
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
				foreach(Button button in uninteractiveButtons){
					button.interactable = false;
				}
				
				fadeShadow = false;
				
				// Each hangar load while the value is 2 overwrites the coin total with 1500; it
				// does not add to it.
				PlayerPrefs.SetFloat("CollectedCoins", 1500);
			}
			
			if(PlayerPrefs.GetInt("GameStart") == 1){
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
				foreach(Button button in uninteractiveButtons){
					button.interactable = true;
				}
				
				fadeShadow = true;
			}
		}
	}
	
	/// <summary>
	/// Sets the flag that makes Update fade the training splash. Nothing in this class resets the
	/// flag.
	/// </summary>
	public void InteractiveTime() {
		interactiveTime = true;
	}
	
	/// <summary>
	/// Saves state 1 so later loads take the unlocked path. fadeShadow must become true here;
	/// otherwise the hangar Update would disable UninteractiveButtons again on the next frame.
	/// </summary>
	public void EndTraining(){
		PlayerPrefs.SetInt("GameStart", 1);
		
		fadeShadow = true;
		
		foreach(Button button in UninteractiveButtons){
			button.interactable = true;
		} 
	}

	void Update(){
		if(!hangarTraining){
			if(interactiveTime){
				foreach(Image image in trainingSplash.GetComponentsInChildren<Image>()){
					// Each frame moves the colour toward the UIColor startFade colour by
					// deltaTime*10 of the remaining gap, about 17% at 60 fps. Every Image under
					// the splash needs a UIColor component.
					image.GetComponent<Image>().color = Color.Lerp(image.GetComponent<Image>().color, image.gameObject.GetComponent<UIColor>().startFade, Time.deltaTime * 10);
				}
				
				foreach(Text text in trainingSplash.GetComponentsInChildren<Text>()){
					text.GetComponent<Text>().color = Color.Lerp(text.GetComponent<Text>().color, text.gameObject.GetComponent<UIColor>().startFade, Time.deltaTime * 10);
				}
				
				// Button states are reapplied on every frame while interactiveTime is set.
				foreach(Button button in interactiveButtons){
					button.interactable = true;
				}
				
				foreach(Button button in uninteractiveButtons){
					button.interactable = false;
				}
			}
		} else {
			if(!fadeShadow){
				// Eases the shadow toward normalColor by deltaTime*15, about 25% of the gap per
				// frame at 60 fps.
				hangarShadow.color = Color.Lerp(hangarShadow.color, normalColor, Time.deltaTime * 15);
				
				foreach(Button button in UninteractiveButtons){
					button.interactable = false;
				} 
			} else {
				hangarShadow.color = Color.Lerp(hangarShadow.color, fadeColor, Time.deltaTime * 15);
			}
		}
	}
}
