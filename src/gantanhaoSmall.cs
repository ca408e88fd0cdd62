/*
 * Stays active at Start only when BigClass and SmallClass both match GlobalVar's jiesuo pair.
 * Otherwise it deactivates itself.
 */
using UnityEngine;

public class gantanhaoSmall : MonoBehaviour {
    public int BigClass;
    public int SmallClass;

    void Start()
    {
        if (BigClass != GlobalVar.jiesuoBigClass)
        {
            gameObject.SetActive(false);
        }
        else if (SmallClass != GlobalVar.jiesuoSmallClass)
        {
            gameObject.SetActive(false);
        }
    }
}
