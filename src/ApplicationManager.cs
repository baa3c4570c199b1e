/*
 * Quits the running application when Quit is called.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
	public void Quit ()
	{
		Application.Quit ();
	}
}
