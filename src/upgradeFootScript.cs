/*
 * An empty component whose OnEnable does nothing when the object is enabled.
 */
using UnityEngine;

public class upgradeFootScript : MonoBehaviour {

	void OnEnable () {
	
	}

}
