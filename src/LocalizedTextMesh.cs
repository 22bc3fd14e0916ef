using UnityEngine;

/* 
 * Usage: Add this script as a component to your TextMesh Object, 
 * and set the keyValue of this component to the Language KeyValue.
 * Or alternatively call  "LocalizeTextMesh(string keyValue)" from code.
 */

[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour {

	// The Localization KeyValue
	public string keyValue;

	// Localize the textmesh when it appears
	public void Awake () {
		// Uses the inspector keyValue; an unset key only logs an error and leaves the text
		// unchanged.
		LocalizeTextMesh(keyValue);
	}
	
	// Set the Localized text to be used for this TextMesh
	public void LocalizeTextMesh(string keyValue)
	{
	   	// Only null is rejected; an empty key is still passed to Language.Get.
	   	if(keyValue == null)
	   	{
	   		Debug.LogError("Please set the KeyValue that should be used for this TextMesh ("+base.name +")");
	   		return;
	   	}
	   	
	   	TextMesh textMesh = base.gameObject.GetComponent<TextMesh>();
		textMesh.text = Language.Get(keyValue);
	}
}
