/*
 * Holds a board space's adjacent spaces in eight compass directions; null means no space there.
 */
using UnityEngine;

public class NeighborIdentification : MonoBehaviour
{
	public GameObject N;
	public GameObject NE;
	public GameObject E;
	public GameObject SE;
	public GameObject S;
	public GameObject SW;
	public GameObject W;
	public GameObject NW;
}
