/*
 * At startup, turns off shadows on the Light on the same GameObject when androidShadows is false;
 * without a Light it only logs a warning.
 */
using UnityEngine;

public class ShadowsDeactivatorByDevice : MonoBehaviour {


	[Header("Global Deactivation")]
	public bool iPadShadows = true;
	public bool iPhoneShadows = true;
	public bool androidShadows;

	[Header("iPad Specific")]
	public bool iPad1Gen = true;
	public bool iPad2Gen = true;
	public bool iPad3Gen = true;
	public bool iPad4Gen = true;
	public bool iPad5Gen = true;

	public bool iPadMini1Gen = true;
	public bool iPadMini2Gen = true;
	public bool iPadMini3Gen = true;

	public bool iPadAir2 = true;

	[Header("iPhone Specific")]
	public bool iPhone4 = true;
	public bool iPhone4S = true;
	public bool iPhone5 = true;
	public bool iPhone5C = true;
	public bool iPhone5S = true;
	public bool iPhone6 = true;
	public bool iPhone6Plus = true;


	/// <summary>
	/// Set once in Start, and null when the GameObject has no Light component.
	/// </summary>
	private Light myLight;


	void Start () {
	
		myLight = gameObject.GetComponent<Light>();			// Store a local reference to the light component

		if( ! myLight )										// If there's no light, abort. Also: Debugging!
		{
			Debug.LogWarning("Put this script on a light!");
			return;
		}


		// The field defaults to false, so shadows are set to None unless androidShadows is ticked
		// in the Inspector.
		if ( androidShadows == false)
		{
			GetComponent<Light>().shadows = LightShadows.None;
		}


	
	}
	
}
