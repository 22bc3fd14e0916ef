/*
 * Color-picker callbacks that set and report the particle renderer's _TintColor shader property
 * instead of its main color.
 */
using UnityEngine;

public class PSColor : MonoBehaviour {

	private void OnSetColor(Color color){
		GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_TintColor",color);
	}

	private void OnGetColor(ColorPicker picker){
		picker.NotifyColor (GetComponent<ParticleSystem>().GetComponent<Renderer>().material.GetColor ("_TintColor"));
	}
}
