/*
 * Sets the colour of this object's Renderer material, or of its Light when there is no Renderer,
 * either one channel at a time through the Set methods or randomly on a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
	void OnEnable ()
	{

	}

	public void SetRed (float value)
	{
		OnValueChanged (value, 0);
	}

	public void SetGreen (float value)
	{
		OnValueChanged (value, 1);
	}

	public void SetBlue (float value)
	{
		OnValueChanged (value, 2);
	}

	/// <summary>
	/// Reads the current colour, replaces one channel by index (0 red, 1 green, 2 blue) and writes
	/// it back, keeping the others; with neither component the change is dropped.
	/// </summary>
	public void OnValueChanged (float value, int channel)
	{
		Color color = Color.white;

		if (GetComponent<Renderer> () != null)
			 color = GetComponent<Renderer> ().material.color;
		else if (GetComponent<Light> () != null)
			 color = GetComponent<Light> ().color;

		color [channel] = value;
		
		if (GetComponent<Renderer> () != null)
			GetComponent<Renderer> ().material.color = color;
		else if (GetComponent<Light>() != null)
			GetComponent<Light> ().color = color;

	}

	public void OnPointerClick (PointerEventData data)
	{
		if (GetComponent<Renderer> () != null)
			GetComponent<Renderer> ().material.color = new Color (Random.value, Random.value, Random.value, 1f);
		else if (GetComponent<Light> () != null)
			GetComponent<Light> ().color = new Color (Random.value, Random.value, Random.value, 1f);
	}
}
