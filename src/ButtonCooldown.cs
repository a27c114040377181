/*
 * Runs a UI button whose radial fill and alpha show a cooldown. With bulletButton set it handles
 * firing; otherwise it handles a support whose remaining count is kept in PlayerPrefs under
 * supportName. Cooldown, called by the button or when keyButton is released, sets currentCooldown
 * to 1 and uses Invoke to call CooldownEnd after cooldownTime. Meanwhile Update drains
 * currentCooldown to 0 and eases the fill toward it. Using a support lowers the stored count and
 * passes supportTransform and airplane to the player. For fire buttons, cooldownTime comes from
 * the FireRate preference, and the button is disabled when ammo runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCooldown : MonoBehaviour {
	public string supportName = "AirplaneAmount";
	public string keyButton;
	public t_34 player;
	public GameObject airplane;
	public Transform supportTransform;
	public Text amountText;
	public bool bulletButton;
	public float cooldownTime;
	public bool cooldown;
	public Button currentButton;
	private float currentCooldown;
	private float startAlpha;

	void Start()
	{
		// A support button with no uses left is hidden from the start.
		if (!bulletButton && PlayerPrefs.GetFloat (supportName) == 0) {
			currentButton.gameObject.SetActive(false);
		}
		cooldown = false;
		// Keeps the image's starting alpha so the image can fade back to it during a cooldown.
		startAlpha = GetComponent<Image> ().color.a;
	}
	
	void Update()
	{
		if (Input.GetKeyUp(keyButton))
		{
			Cooldown();
		}
		// Searches each frame until player is set, and needs an object tagged Player to exist.
		if (player == null && GameObject.FindGameObjectWithTag ("Player").GetComponent<t_34> ())
		{
			player = GameObject.FindGameObjectWithTag ("Player").GetComponent<t_34> ();
		}
		if (bulletButton) {
			if (cooldown) {
				// currentCooldown drops by 1/cooldownTime per second; with cooldownTime 2 it loses
				// 0.5 a second and reaches 0 when CooldownEnd fires.
				currentCooldown -= Time.deltaTime / cooldownTime;
				// The fill eases toward the drained value at a rate of 15 per second instead of
				// jumping to it.
				GetComponent<Image> ().fillAmount = Mathf.Lerp (GetComponent<Image> ().fillAmount, currentCooldown, Time.deltaTime * 15);
				GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, new Color (GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, startAlpha), Time.deltaTime * 15);
			} else {
				GetComponent<Image> ().fillAmount = Mathf.Lerp (GetComponent<Image> ().fillAmount, 0, Time.deltaTime * 15);
				GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, new Color (GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, 0f), Time.deltaTime * 15);
			}
			if (player.currentAmmo > 0) {
				// cooldownTime is read from FireRate every frame while there is ammo, so the next
				// Cooldown call uses the current rate.
				cooldownTime = PlayerPrefs.GetFloat ("FireRate");
				currentButton.interactable = !cooldown;
			} else {
				currentButton.interactable = false;
			}
		} else {
			// The remaining count is shown as a float written as text.
			amountText.text = string.Empty + PlayerPrefs.GetFloat(supportName);
			if (PlayerPrefs.GetFloat (supportName) > 0) {
				if (cooldown) {
					currentCooldown -= Time.deltaTime / cooldownTime;
					// The support fill eases more slowly than the fire button's, 10 per second
					// against 15.
					GetComponent<Image> ().fillAmount = Mathf.Lerp (GetComponent<Image> ().fillAmount, currentCooldown, Time.deltaTime * 10);
					GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, new Color (GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, startAlpha), Time.deltaTime * 15);
				} else {
					GetComponent<Image> ().fillAmount = Mathf.Lerp (GetComponent<Image> ().fillAmount, 0, Time.deltaTime * 10);
					GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, new Color (GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, 0f), Time.deltaTime * 15);
				}
			} else {
				// With no uses left, the button is disabled, and its image, its parent's image,
				// this image and the count text fade to transparent.
				currentButton.interactable = false;
				currentButton.GetComponent<Image> ().color = Color.Lerp (currentButton.GetComponent<Image> ().color, new Color (currentButton.GetComponent<Image> ().color.r, currentButton.GetComponent<Image> ().color.g, currentButton.GetComponent<Image> ().color.b, 0f), Time.deltaTime * 15);
				GetComponentInParent<Image> ().color = Color.Lerp (GetComponentInParent<Image> ().color, new Color (GetComponentInParent<Image> ().color.r, GetComponentInParent<Image> ().color.g, GetComponentInParent<Image> ().color.b, 0f), Time.deltaTime * 15);
				GetComponent<Image> ().color = Color.Lerp (GetComponent<Image> ().color, new Color (GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, 0f), Time.deltaTime * 15);
				amountText.color = Color.Lerp (amountText.color, new Color (amountText.color.r, amountText.color.g, amountText.color.b, 0f), Time.deltaTime * 15);
			}
		}
	}

	public void Cooldown()
	{
		// Calls made during a cooldown are ignored.
		if (!cooldown) {
			if (!bulletButton && PlayerPrefs.GetFloat (supportName) > 0) {
				PlayerPrefs.SetFloat (supportName, PlayerPrefs.GetFloat (supportName) - 1);
				// Reports 100 percent progress through Unity's Social API and logs whether it
				// succeeded.
				Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100, (success) =>
				{
					if (success)
						Debug.Log("You've successfully logged in");
					else
						Debug.Log("Login failed for some reason");
				}
				);
				player.ChangeTransform (supportTransform);
				player.Airplane (airplane);
			}
			// The fill starts full and Update drains it over cooldownTime.
			currentCooldown = 1;
			currentButton.interactable = false;
			GetComponent<Image>().fillAmount = 1;
			// Uses the cooldownTime value in effect at this call.
			Invoke("CooldownEnd", cooldownTime);
			cooldown = true;
		}
	}

	private void CooldownEnd()
	{
		// With currentCooldown at 0 and cooldown false, Update eases the fill back to 0 and fades
		// the image out.
		currentCooldown = 0;
		currentButton.interactable = true;
		cooldown = false;
	}
}
