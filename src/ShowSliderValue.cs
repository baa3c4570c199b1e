/*
 * Shows a float as a rounded percentage in this object's Text, e.g. 0.456 as 46%.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
		public void UpdateLabel (float value)
		{
				Text textMesh = GetComponent<Text> ();
				if (textMesh != null)
						textMesh.text = (Mathf.RoundToInt (value * 100f)) + "%";
		}
}
