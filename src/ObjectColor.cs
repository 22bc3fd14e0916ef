/*
 * Color-picker callbacks: OnSetColor tints the material at the shared static index x, while
 * OnGetColor reports the first material's color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectColor : MonoBehaviour {
	
	public static  int x;
	private void OnSetColor(Color color){
		Material[] objMaterials = GetComponent<Renderer>().materials;
		objMaterials[x].color= color;
		GetComponent<Renderer>().materials=objMaterials;
	}
	private void OnGetColor(ColorPicker picker){
		picker.NotifyColor(GetComponent<Renderer>().material.color);
	}
}
