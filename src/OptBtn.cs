/*
 * Each click makes a new copy of op, such as the options popup.
 */
using UnityEngine;

public class OptBtn : MonoBehaviour {
public GameObject op;

void Start () {

				
}

void OnClick()
{
	Instantiate(op);
}

}
