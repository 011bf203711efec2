/*
 * Declares Orpit, an empty MonoBehaviour with nothing to run or set.
 */
using UnityEngine;

public class Orpit : MonoBehaviour {
}
