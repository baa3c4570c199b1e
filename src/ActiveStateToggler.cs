/*
 * Flips this GameObject between active and inactive on each ToggleActive call.
 */
using UnityEngine;

public class ActiveStateToggler : MonoBehaviour
{
	public void ToggleActive ()
	{
		gameObject.SetActive (!gameObject.activeSelf);
	}
}
