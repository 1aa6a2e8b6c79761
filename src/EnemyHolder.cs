/*
 * Holds a reference to one enemy object, assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHolder : MonoBehaviour {

	public GameObject Enemy;
}
