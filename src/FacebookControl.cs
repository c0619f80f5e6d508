using UnityEngine;
using Facebook.Unity;

/// <summary>
/// The game's link to Facebook: signs the player in and keeps whether that worked.
/// </summary>
public class FacebookControl : MonoBehaviour {
	public static FacebookControl instance;
	public bool isLoggedIn;

	void Awake(){
		instance = this;
	}

	public void CallFBLogin(){
		FB.LogIn (loginCallback);
	}

	void loginCallback(string user){
		isLoggedIn = user != null;
	}
}
