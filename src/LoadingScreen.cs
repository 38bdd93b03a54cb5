/*
 * Keeps one object alive across scene loads, resets the saved UI target index to zero, and
 * stretches a texture over the screen while a scene loads.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Texture loadingTexture;
	bool loading=true;

	void Awake () {
        PlayerPrefs.SetInt("UINumber", 0);
        DontDestroyOnLoad(gameObject);
    }

	// Update is called once per frame
	void Update () {
		if(Application.isLoadingLevel)
		{
			loading=true;
		}
		else
		{
			loading=false;
		}
	}

	void OnGUI ()
	{
		if(loading)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingTexture,ScaleMode.StretchToFill);
		}
	}
}
