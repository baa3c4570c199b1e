/*
 * Marks a scene object as a draughts piece with colour and king status.
 */
using UnityEngine;

public class Piece : MonoBehaviour
{
	public bool isWhite;
	public bool isKing;
	
}
