/*
 * Passes the given string straight to Application.OpenURL to open it.
 */
using UnityEngine;

public class GameOpenURL : MonoBehaviour  {

	public void OpenURL (string URL){
		Application.OpenURL (URL);
	}
}
