/*
 * Ties a move indicator to the candidate board that clicking it applies.
 */
using UnityEngine;

public class blueSpehereInfo : MonoBehaviour
{
	public GameObject[][] bijbehorendBord;
	
}
